using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamingPanel : MonoEnhanced
{
    /// <summary>
    /// How far the top bar moves down at a NOTCH_VALUE of 1.
    /// </summary>
    private const float NOTCH_HEIGHT = 80;

    [SerializeField] private ShopPanel ShopPanel;
    [SerializeField] private PhonePanel PhonePanel;
    [SerializeField] private WashingPanel WashingPanel;
    [SerializeField] private WaitingPanel WaitingPanel;
    [SerializeField] private RandomEventPanel RandomEventPanel;

    /// <summary>
    /// Position buttons take the actions; fixed buttons open the phone, the shop and washing.
    /// </summary>
    [SerializeField] private List<OptionButton> OptionButtons;
    [SerializeField] private List<OptionButton> FixedButtons;

    [SerializeField] private RectTransform TopBar;
    [SerializeField] private Text HealthText;
    [SerializeField] private Text MentalText;
    [SerializeField] private Text HairText;
    [SerializeField] private Text MoneyText;
    [SerializeField] private Text DayText;

    public override void Init()
    {
        base.Init();

        ShopPanel.Init();
        PhonePanel.Init();
        WashingPanel.Init();
        WaitingPanel.Init();
        RandomEventPanel.Init();

        foreach (var button in FixedButtons)
        {
            button.SetPanel(this);
        }

        NotchFix();
    }

    /// <summary>
    /// Puts the actions on the position buttons and shows the current state.
    /// </summary>
    public void InitPage()
    {
        List<OptionData> actions = ConstData.OptionDatas.FindAll(option => option.Type == 0);
        for (int i = 0; i < OptionButtons.Count && i < actions.Count; i++)
        {
            OptionButtons[i].SetData(actions[i], this, i);
        }

        UpdateAttrs();
        UpdateMoney();
        UpdateTime();
    }

    public void UpdateAttrs()
    {
        HealthText.text = "体质:" + GamingManager.Instance.Health;
        MentalText.text = "心理:" + GamingManager.Instance.Mental;
        HairText.text = "发量:" + GamingManager.Instance.Hair;
    }

    public void UpdateMoney()
    {
        MoneyText.text = "金钱:" + GamingManager.Instance.Money;
    }

    /// <summary>
    /// Shows the days left; when none are left the ending follows.
    /// </summary>
    public void UpdateTime()
    {
        int day = GamingManager.Instance.Day;
        DayText.text = "距离相亲还有" + day + "天";

        if (day <= 0)
        {
            UIManager.Instance.ShowEnding(GamingManager.Instance.GetEnding());
        }
    }

    /// <summary>
    /// Moves the top bar down by the saved NOTCH_VALUE times NOTCH_HEIGHT, clear of a notch.
    /// </summary>
    public void NotchFix()
    {
        TopBar.anchoredPosition = new Vector2(0, -PlayerPrefs.GetFloat("NOTCH_VALUE", 1f) * NOTCH_HEIGHT);
    }

    public void OnClickOption(OptionData data, RectTransform rect, int posID)
    {
        OnClickOptionFixed(data, rect);
    }

    /// <summary>
    /// Types 1 to 3 open their panel, which runs the action as its callback; type 0 runs it at once.
    /// </summary>
    public void OnClickOptionFixed(OptionData data, RectTransform rect)
    {
        System.Action action = () => DoAction(data);
        switch (data.Type)
        {
            case 1:
                PhonePanel.OnActive(action);
                break;
            case 2:
                ShopPanel.OnActive(action);
                break;
            case 3:
                WashingPanel.OnActive(action);
                break;
            default:
                action();
                break;
        }
    }

    /// <summary>
    /// After the waiting bar the option's values apply and a day passes; then a random event may
    /// come, whose confirm refreshes the days.
    /// </summary>
    private void DoAction(OptionData data)
    {
        WaitingPanel.SetAnim(data.OptionID, data.Msg, data.Time, () =>
        {
            GamingManager manager = GamingManager.Instance;
            manager.UpdateHealth(data.Health);
            manager.UpdateMental(data.Mental);
            manager.UpdateHair(data.Hair);
            manager.UpdateMoney(data.Money);
            manager.PassDay();

            EventData eventData = EventManager.Instance.GetRandomEvent();
            if (eventData != null)
            {
                RandomEventPanel.SetData(eventData);
            }
            else
            {
                UIManager.Instance.UpdateTime();
            }
        });
    }

    /// <summary>
    /// The game is over: the save file goes, the ending's hairstyle is unlocked in the record (a new
    /// one is announced), and the ending's message leads back to the title.
    /// </summary>
    public void ShowEnding(EndingData data)
    {
        System.IO.File.Delete(ConstData.SAVE_FILE_PATH);

        UIManager.Instance.ShowMessage(data.EndingName + "\n" + data.EndingDescription, () =>
        {
            UIManager.Instance.SwitchUI(0);
            AudioManager.Instance.PlayBGM(0);
        });

        if (PlayerPrefs.GetInt("HAIR_" + data.HairIndex, 0) == 0)
        {
            PlayerPrefs.SetInt("HAIR_" + data.HairIndex, 1);
            NewHairDialog.Instance.ShowHair(data.HairIndex);
        }
    }
}
