/*
 * Story intro shown before a new game. Each pointer press advances through three lines; at the
 * end, the begin button replaces the skip button and tip, and skip jumps straight there. Begin
 * resets the game, switches to the gaming UI, and starts gameplay music, the screen effect and the
 * banner ad.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlotPanel : MonoEnhanced, IPointerDownHandler
{
    [SerializeField] EButton SkipButton;
    [SerializeField] EButton BeginButton;
    [SerializeField] GameObject ContentObj;
    [SerializeField] GameObject TipObj;
    [SerializeField] Text ContentText;

    /// <summary>
    /// There are three lines; the literal 3 in OnPointerDown and OnClickSkip, and index 2 in
    /// OnClickSkip, assume this length.
    /// </summary>
    string[] Contents = new string[] { "还有30天就要相亲了。", "但是...我这个状态和头发..", "不行！我一定要改变！"};

    /// <summary>
    /// Position in Contents; 3 means the story is finished and further presses are ignored.
    /// </summary>
    int Index = 0;
    
    public override void Init()
    {
        base.Init();

        BeginButton.SetClickEvent(OnClickBegin);
        SkipButton.SetClickEvent(OnClickSkip);

        Disable();
    }

    /// <summary>
    /// Each reopening restarts the story at the first line with the begin button hidden and the skip
    /// button shown.
    /// </summary>
    private void OnEnable()
    {
        Index = 0;
        BeginButton.gameObject.Hide();
        SkipButton.gameObject.Show();
        TipObj.Show();
        ContentText.text = Contents[Index];
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Index >= 3)
            return;

        // Example: with Index at 2, a press makes it 3, so the begin button appears and the last
        // line stays on screen instead of reading Contents[3].
        Index++;

        if (Index >= 3)
        {
            BeginButton.gameObject.Show();
            SkipButton.gameObject.Hide();
            TipObj.Hide();
        }
        else
        {
            ContentText.text = Contents[Index];
        }
    }

    private void OnClickBegin()
    {
        Disable();
        // The game is reset before SwitchUI(1), so the gaming panel's InitPage, which that switch
        // runs, sees the reset state.
        GamingManager.Instance.ResetGame();
        UIManager.Instance.SwitchUI(1);

        AudioManager.Instance.PlayBGM(1);
        EffectPanel.Instance.OpenScreenEffect();
        ADManager.Instance.ShowBannerAD();
    }


    private void OnClickSkip()
    {
        // Gives the same end state as tapping through all three lines, with the last line shown.
        Index = 3;
        BeginButton.gameObject.Show();
        SkipButton.gameObject.Hide();
        ContentText.text = Contents[2];
        TipObj.Hide();
    }

}
