/*
 * Scene coordinator. In Awake it initialises the manager singletons and panels; in Start it sets
 * itself as Instance, shows the main menu and refreshes the attributes. Other code reaches the
 * gaming panel, settings, message popup and theme switch through its forwarding methods.
 */
using UnityEngine;

public class UIManager : MonoEnhanced
{
    public static UIManager Instance { get; private set; }
    [SerializeField]  private MainPanel MainPanel;
    [SerializeField]  private GamingPanel GamingPanel;
    [SerializeField] private SettingsPanel SettingsPanel;
    [SerializeField]  private MessagePanel MessagePanel;
    [SerializeField] private UISwitch UISwitch;

    private void Awake()
    {
        // Managers are initialised before any panel, and the ad manager last.
        EventManager.Instance.Init();
        AudioManager.Instance.Init();
        DataReader.Instance.Init();
        GamingManager.Instance.Init();
        PrefabManager.Instance.Init();

        SettingsPanel.Init();
        MessagePanel.Init();

        MainPanel.Init();
        GamingPanel.Init();

        ADManager.Instance.Init();
    }

    private void Start()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();

        // Instance is set here, in Start, so it is still unset while the panel Init calls in Awake
        // run.
        Instance = this;

        SwitchUI(0);

        UpdateAttrs();
    }

    public void NotchFix()
    {
        GamingPanel.NotchFix();
    }

    /// <summary>
    /// 0 shows the main menu; 1 shows the gaming panel and rebuilds its page; any other value
    /// changes nothing.
    /// </summary>
    public void SwitchUI(int index)
    {
        switch (index)
        {
            case 0:
                {
                    MainPanel.Enable();
                    GamingPanel.Disable();
                    break;
                }
            case 1:
                {
                    MainPanel.Disable();
                    GamingPanel.Enable();
                    GamingPanel.InitPage();
                    break;
                }
        }
    }

    public void ShowSettingsPanel()
    {
        SettingsPanel.Enable();
    }

    public void ShowMessage(string msg)
    {
        this.MessagePanel.SetMessage(msg);
    }
    public void ShowMessage(string title,string msg)
    {
        this.MessagePanel.SetMessage(title,msg);
    }


    public void ShowMessage(string msg, System.Action callback)
    {
        this.MessagePanel.SetMessage(msg, callback);
    }


    public void UpdateAttrs()
    {
        GamingPanel.UpdateAttrs();
    }

    public void UpdateTime()
    {
        GamingPanel.UpdateTime();
    }

    public void UpdateMoney()
    {
        GamingPanel.UpdateMoney();
    }

    public void ShowEnding(EndingData data)
    {
        GamingPanel.ShowEnding(data);
    }

    public void InitPage()
    {
        GamingPanel.InitPage();
    }

    public void ShowUI(int index)
    {
        // UISwitch ignores indexes outside its Backgrounds array.
        UISwitch.SetUIIndex(index);
    }
}
