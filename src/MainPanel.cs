/*
 * Title screen. Init initialises the story and record panels, wires the buttons, starts menu music
 * and uses DOTween to slide the logo and start button to fixed positions over 1.25 seconds.
 * Starting the game resumes a save when the save file exists; otherwise it opens the story intro,
 * which starts a new game.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainPanel : MonoEnhanced
{
    [SerializeField] private EButton BeginGameButton;
    [SerializeField] private EButton ContinueButton;
    [SerializeField] private EButton SettingsButton;
    [SerializeField] private EButton RecordButton;

    [SerializeField] private PlotPanel PlotPanel;
    [SerializeField] private RecordPanel RecordPanel;
    [SerializeField] private GameObject BeginButtons;
    [SerializeField] private RectTransform LogoRect;

    public override void Init()
    {
        base.Init();

        PlotPanel.Init();
        RecordPanel.Init();

        BeginGameButton.SetClickEvent(OnClickBeginGame);
        SettingsButton.SetClickEvent(OnClickSettings);
        // The record button opens the record panel directly, with no handler in between.
        RecordButton.SetClickEvent(RecordPanel.Enable);
        AudioManager.Instance.PlayBGM(0);

        LogoRect.DOAnchorPos(new Vector2(0, -649), 1.25f);
        BeginGameButton.image.rectTransform.DOAnchorPos(new Vector2(0, 260), 1.25f);
    }

    private void OnClickBeginGame()
    {
        // With a save present the intro is skipped: the game is loaded, the UI switches to index
        // 1, the page is rebuilt, gameplay music starts and the banner ad shows.
        if (System.IO.File.Exists(ConstData.SAVE_FILE_PATH))
        {
            GamingManager.Instance.OnLoadGame();
            UIManager.Instance.SwitchUI(1);
            UIManager.Instance.InitPage();
            AudioManager.Instance.PlayBGM(1);
            ADManager.Instance.ShowBannerAD();
            return;
        }
        PlotPanel.Enable();
    }

    private void OnClickContinueGame()
    {
       
    }

    private void OnClickSettings()
    {
        UIManager.Instance.ShowSettingsPanel();
    }
}
