/*
 * One slot in the hair record grid. On each enable it reads its unlock status from PlayerPrefs,
 * shows the matching sprite, and shows the lock unless the status is 1. Clicking an unlocked slot
 * asks RecordPanel to show that hair.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordItem : MonoBehaviour
{
    [SerializeField] private int Index;
    [SerializeField] private GameObject Locker;
    [SerializeField] private Image PicImg;
    [SerializeField] private Sprite[] StatusImgs;
    private RecordPanel mPanel;

    private int status;
    void Awake()
    {
        PicImg.GetComponent<EButton>().SetClickEvent(OnClick);
    }
    void OnEnable()
    {
        // The key is built from the slot index (Index 3 reads "HAIR_3") and defaults to 0. The
        // value indexes StatusImgs directly, so stored values must stay within that array.
        status  = PlayerPrefs.GetInt("HAIR_" + Index, 0);
        PicImg.sprite = StatusImgs[status];
        if(status == 1)
        {
            Locker.Hide();
        }
        else
        {
            Locker.Show();
        }
    }

    public void SetPanel(RecordPanel panel)
    {
        mPanel = panel;
    }
    void OnClick()
    {
        if(status == 1)
        {
            mPanel.ShowHair(Index);
        }
    }
   
}
