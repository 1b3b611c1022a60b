/*
 * Drives the Game scene the way a player does, through Host commands that click, tap and toggle
 * named objects and through frame waits, then reads the texts, music, save file, prefs and
 * captured console output the game leaves. NewGame passes the intro and reseeds UnityEngine.Random
 * afterwards, so the seed decides whether an action draws a random event: NoEventSeed gives none,
 * ColdEventSeed one. Manager and Music are looked up on each use, so they follow whatever the
 * scene holds at that moment.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Game scene as the start loads it, driven as a user drives it.
/// </summary>
public class GameSceneTests : EngineTest
{
    static GamingManager Manager => GamingManager.Instance;
    static AudioSource Music => Host.Find("AudioManager/BGM").GetComponent<AudioSource>();

    static void NewGame(int seed)
    {
        Host.Load("Game");
        Play("click BeginGameButton", "tap PlotPanel", "tap PlotPanel", "tap PlotPanel", "click BeginButton");
        // Seeded after the intro, so only the draws made by the actions that follow depend on the
        // seed.
        UnityEngine.Random.InitState(seed);
    }

    [Fact]
    public void LaunchShowsTheTitleWithItsMusicAndTheLogoInPlace()
    {
        Host.Load("Game");
        Wait(1.5f);
        Assert.Equal("0", Music.clip.name);
        Assert.True(Music.isPlaying && Music.loop && !Music.mute);
        Assert.Equal(new Vector2(0, -649), ((RectTransform)Host.Find("MainPanel/LogoRect").transform).anchoredPosition);
        Assert.Equal(new Vector2(0, 260), ((RectTransform)Host.Find("BeginGameButton").transform).anchoredPosition);
        Assert.False(Shown("GamingPanel"));
    }

    [Fact]
    public void NewGameTapsThroughTheIntroToTheGamingScreen()
    {
        Host.Load("Game");
        Play("click BeginGameButton");
        Assert.Equal("还有30天就要相亲了。", Text("PlotPanel/ContentText"));
        Play("tap PlotPanel", "tap PlotPanel");
        Assert.Equal("不行！我一定要改变！", Text("PlotPanel/ContentText"));
        // The begin button stays hidden until the last intro line has been tapped through.
        Assert.False(Shown("PlotPanel/BeginButton"));

        Play("tap PlotPanel", "click BeginButton");
        Assert.False(Shown("MainPanel"));
        Assert.Equal("距离相亲还有30天", Text("DayText"));
        Assert.Equal(("体质:50", "金钱:100"), (Text("HealthText"), Text("MoneyText")));
        Assert.Equal("锻炼", Text("OptionButtons0/OptionText"));
        Assert.Equal("1", Music.clip.name);
        // Output holds the captured console text, where the ad's load is logged once the gaming
        // screen opens.
        Assert.Contains("GDT_UNITY_LOG: OnAdLoaded", Output.ToString());
        Assert.True(File.Exists(ConstData.SAVE_FILE_PATH));
    }

    [Fact]
    public void BeginWithASaveFileContinuesIt()
    {
        File.WriteAllText(ConstData.SAVE_FILE_PATH, "{\"Health\":70,\"Mental\":20,\"Hair\":40,\"Money\":5,\"Day\":12,\"ItemSaveDatas\":[{\"ItemID\":201,\"Count\":2}]}");
        Host.Load("Game");
        Play("click BeginGameButton");
        // With a save present the intro is skipped and the saved values show at once.
        Assert.False(Shown("PlotPanel"));
        Assert.Equal(("体质:70", "心理:20", "发量:40", "金钱:5"), (Text("HealthText"), Text("MentalText"), Text("HairText"), Text("MoneyText")));
        Assert.Equal("距离相亲还有12天", Text("DayText"));
        Assert.Equal(2, Manager.ItemSaveDatas.Single().Count);
    }

    [Fact]
    public void AnActionRunsTheWaitingBarThenChangesTheAttributesAndTheDayAndSaves()
    {
        NewGame(NoEventSeed);
        Play("click OptionButtons0");
        Assert.Equal("锻炼中...", Text("WaitingPanel/StatusText"));
        // The day stays at 30 while the waiting bar runs; it changes only when the wait ends.
        Assert.Equal("距离相亲还有30天", Text("DayText"));

        Wait(2);
        Assert.Equal(("体质:58", "心理:48"), (Text("HealthText"), Text("MentalText")));
        Assert.Equal("距离相亲还有29天", Text("DayText"));
        // The save is rewritten when the day ticks, already holding Day 29 before the waiting
        // panel closes 0.3 s later.
        Assert.Contains("\"Day\":29", File.ReadAllText(ConstData.SAVE_FILE_PATH));
        Wait(0.3f);
        Assert.False(Shown("WaitingPanel"));
        Assert.False(Shown("RandomEventPanel"));
    }

    [Fact]
    public void ARandomEventAppliesWhenConfirmed()
    {
        NewGame(ColdEventSeed);
        Play("click OptionButtons2");
        Wait(1.5f);
        Assert.Equal("感冒了", Text("RandomEventPanel/Title"));
        // The event shows before the day moves; confirming applies it, and only then does the day
        // drop to 29.
        Assert.Equal("距离相亲还有30天", Text("DayText"));

        Play("click RandomEventPanel/ConfirmButton");
        Assert.Equal(("体质:45", "心理:53", "金钱:80"), (Text("HealthText"), Text("MentalText"), Text("MoneyText")));
        Assert.Equal("体质↓心理↓金钱↓", Text("AttrChangeTip/MsgText"));
        Assert.Equal("距离相亲还有29天", Text("DayText"));
        Assert.False(Shown("RandomEventPanel"));
    }

    [Fact]
    public void TheShopSellsToTheInventoryAndRefusesWhenMoneyIsShort()
    {
        NewGame(NoEventSeed);
        Play("click FixedButtons1", "toggle ShopItems1/mToggle on");
        // Item 1 costs 120 against the starting 100, so the buy is refused; item 0 then leaves 50,
        // so it costs 50.
        Assert.Equal("洗头时使用，发量大幅提升。\n价格:120", Text("ShopPanel/DescritipnText"));
        Play("click ShopPanel/BuyButton");
        Assert.Equal("金钱不足!购买失败", Text("MessagePanel/MsgText"));

        Play("click ConfrimButton", "toggle ShopItems0/mToggle on", "click ShopPanel/BuyButton");
        Assert.Equal("购买成功!", Text("MessagePanel/MsgText"));
        Assert.Equal("金钱:50", Text("MoneyText"));
        Play("click ConfrimButton", "click ShopPanel/CloseButton");
        // Closing the shop starts the shopping wait, and the bought item 201 is checked in the
        // inventory once it ends.
        Assert.Equal("逛街中...", Text("WaitingPanel/StatusText"));
        Wait(1);
        Assert.Equal(1, Manager.ItemSaveDatas.Single(item => item.ItemID == 201).Count);
        Assert.Equal("距离相亲还有29天", Text("DayText"));
    }

    [Fact]
    public void APhoneBuyAppliesAtOnceThenRunsTheAction()
    {
        NewGame(NoEventSeed);
        Play("click FixedButtons0");
        Assert.Equal("维生素", Text("ItemsParent/ItemPrefab(Clone)/NameText"));
        Assert.Equal("价格:80", Text("ItemsParent/ItemPrefab(Clone)[2]/PriceText"));

        Play("click ItemsParent/ItemPrefab(Clone)/BuyButton");
        // The purchase applies before the wait, health 50 to 55 and money 100 to 70; the mental
        // change and the new day come only after 1 s.
        Assert.Equal(("体质:55", "金钱:70"), (Text("HealthText"), Text("MoneyText")));
        Assert.Equal("体质↑", Text("AttrChangeTip/MsgText"));
        Assert.Equal("网购中...", Text("WaitingPanel/StatusText"));
        Wait(1);
        Assert.Equal(("心理:51", "距离相亲还有29天"), (Text("MentalText"), Text("DayText")));
    }

    [Fact]
    public void WashingUsesAnItemFromTheInventory()
    {
        NewGame(NoEventSeed);
        // Item 202 is put straight into the inventory so the washing panel has a row to use.
        Manager.OnAddItem(202, 1);
        Play("click FixedButtons2");
        Assert.Equal("防脱精华", Text("ItemParent/ItemPrefab(Clone)/ItemNameText"));

        Play("click ItemParent/ItemPrefab(Clone)/UseButton");
        // Using the item lifts hair to 62 at once and empties the inventory; after 1.5 s hair
        // reads 63 and the day has moved.
        Assert.Equal("发量:62", Text("HairText"));
        Assert.Equal("发量↑", Text("AttrChangeTip/MsgText"));
        Assert.Empty(Manager.ItemSaveDatas);
        Assert.False(Shown("WashingPanel"));
        Wait(1.5f);
        Assert.Equal(("发量:63", "距离相亲还有29天"), (Text("HairText"), Text("DayText")));
    }

    [Fact]
    public void TheLastDayEndsTheGameUnlocksItsHairstyleOnceAndLeadsBackToTheTitle()
    {
        NewGame(NoEventSeed);
        // Day 1 makes this action the last one, so it ends the game: the save file is deleted and
        // HAIR_1 is set to 1.
        Manager.Day = 1;
        Play("click OptionButtons2");
        Wait(1.5f);
        Assert.Equal("相谈甚欢\n状态不错，你们约好了下次见面。", Text("MessagePanel/MsgText"));
        Assert.False(File.Exists(ConstData.SAVE_FILE_PATH));
        Assert.Equal(1, PlayerPrefs.GetInt("HAIR_1"));
        Assert.True(Shown("NewHairDialog/Hairs1"));
        Assert.False(Shown("NewHairDialog/Hairs0"));

        Play("click NewHairDialog/CloseButton", "click MessagePanel/ConfrimButton");
        Assert.True(Shown("MainPanel/BeginGameButton"));
        Assert.False(Shown("GamingPanel"));
        Assert.Equal("0", Music.clip.name);

        // Prefs are not cleared between the two runs, so with HAIR_1 already set the second ending
        // shows the message but no new-hair dialog.
        NewGame(NoEventSeed);
        Manager.Day = 1;
        Play("click OptionButtons2");
        Wait(1.5f);
        Assert.True(Shown("MessagePanel"));
        Assert.False(Shown("NewHairDialog"));
    }

    [Fact]
    public void AMessageCallbackRunsOnceOnClose()
    {
        Host.Load("Game");
        int calls = 0;
        UIManager.Instance.ShowMessage("结束", () => calls++);
        Assert.Equal(("消息", "结束"), (Text("MessagePanel/TitleText"), Text("MessagePanel/MsgText")));
        // ClickToC closes the message and runs the callback once; the later message, shown without
        // a callback, does not run it again.
        Play("click MessagePanel/ClickToC");
        Assert.Equal(1, calls);
        Assert.False(Shown("MessagePanel"));

        UIManager.Instance.ShowMessage("再见");
        Play("click MessagePanel/ConfrimButton");
        Assert.Equal(1, calls);
    }

    [Fact]
    public void TheSavedNotchValueMovesTheTopBarAtLoad()
    {
        // Written before Host.Load, as the test expects the value to be read at load.
        PlayerPrefs.SetFloat("NOTCH_VALUE", 0.5f);
        Host.Load("Game");
        UIManager.Instance.SwitchUI(1);
        Assert.Equal(new Vector2(0, -40), ((RectTransform)Host.Find("GamingPanel/TopBar").transform).anchoredPosition);
    }

    [Fact]
    public void ShowUIAppliesTheIndexedSpriteSetAndIgnoresOthers()
    {
        Host.Load("Game");
        Image Background() => Host.Find("UISwitch/Background").GetComponent<Image>();
        UIManager.Instance.ShowUI(1);
        var second = Background().sprite;
        Assert.NotNull(second);
        Assert.Same(Host.Find("UISwitch/Attr1Bg").GetComponent<Image>().sprite, Host.Find("UISwitch/Attr4Bg").GetComponent<Image>().sprite);

        UIManager.Instance.ShowUI(0);
        Assert.NotSame(second, Background().sprite);
        // Index 2 is only checked to keep set 1's sprite off the background.
        UIManager.Instance.ShowUI(2);
        Assert.NotSame(second, Background().sprite);
    }
}
