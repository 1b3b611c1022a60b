/*
 * Drives the title screen through scripted clicks, slides and toggles and checks their effects on
 * audio, PlayerPrefs and the UI. The settings panel saves volume and notch values and mutes or
 * unmutes the background music. The record panel shows hairstyles unlocked through PlayerPrefs and
 * opens a detail dialog only for unlocked ones. The intro's skip button jumps to the final line.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What the title screen opens: the settings, the hair record and the intro's skip.
/// </summary>
public class TitleTests : EngineTest
{
    [Fact]
    public void TheSettingsSaveAndApplyTheVolumeAndNotchThenClose()
    {
        Host.Load("Game");
        Play("click SettingsButton", "slide VolumeSlider 0.4", "slide NotchSlider 0.25");
        Assert.Equal((0.4f, 0.4f), (AudioListener.volume, PlayerPrefs.GetFloat("SOUND_VALUE")));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("NOTCH_VALUE"));

        Play("click SettingsPanel/CloseButton");
        Assert.False(Shown("SettingsPanel"));
        // The saved notch value is checked where it shows: the game panel's top bar offset, once
        // that panel is switched in.
        UIManager.Instance.SwitchUI(1);
        Assert.Equal(new Vector2(0, -20), ((RectTransform)Host.Find("GamingPanel/TopBar").transform).anchoredPosition);
    }

    [Fact]
    public void TheMusicSwitchMutesAndUnmutesTheTitleMusic()
    {
        Host.Load("Game");
        var music = Host.Find("AudioManager/BGM").GetComponent<AudioSource>();
        Play("click SettingsButton", "toggle MusicToggle off");
        Assert.True(music.mute);
        // The default of 1 makes this fail if the toggle never wrote the key.
        Assert.Equal(0, PlayerPrefs.GetInt("BGM_ENABLE", 1));

        Play("toggle MusicToggle on");
        Assert.False(music.mute);
    }

    [Fact]
    public void TheRecordShowsAnUnlockedHairstyleAndIgnoresALockedOne()
    {
        // This is set before loading, so the record panel sees hairstyle 2 as unlocked when it is
        // built.
        PlayerPrefs.SetInt("HAIR_2", 1);
        Host.Load("Game");
        Play("click RecordButton");
        Assert.True(Shown("RecordItems0/Locker"));
        Assert.False(Shown("RecordItems2/Locker"));

        Play("click RecordItems0/PicImg");
        // Item 0 is still locked, so clicking its picture must not open the dialog.
        Assert.False(Shown("ViewDialog"));
        Play("click RecordItems2/PicImg");
        Assert.Equal(("寸头", ConstData.HairDes[2]), (Text("ViewDialog/HairName"), Text("ViewDialog/HairDes")));
        Assert.True(Shown("ViewDialog/Hairs2"));

        Play("click ViewDialog/BgButton", "click RecordPanel/CloseButton");
        Assert.False(Shown("RecordPanel"));
    }

    [Fact]
    public void SkipJumpsToTheLastIntroLine()
    {
        Host.Load("Game");
        Play("click BeginGameButton", "click SkipButton");
        Assert.Equal("不行！我一定要改变！", Text("PlotPanel/ContentText"));
        // After a skip, only the begin button is offered.
        Assert.True(Shown("PlotPanel/BeginButton"));
        Assert.False(Shown("PlotPanel/SkipButton"));
    }
}
