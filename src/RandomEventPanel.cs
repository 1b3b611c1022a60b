/*
 * Popup for a random event. SetData plays sound 2, shows the event's title and text and keeps the
 * EventData. The confirm and close buttons both lead to OnClickConfirm, so closing the popup
 * always applies the event's effects.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomEventPanel : MonoEnhanced
{
    [SerializeField] private Text Title;
    [SerializeField] private Text ContentText;
    [SerializeField] private EButton ConfirmButton;
    [SerializeField] private EButton Closebutton;

    private EventData mData;
    public override void Init()
    {
        base.Init();
        ConfirmButton.SetClickEvent(OnClickConfirm);
        Closebutton.SetClickEvent(OnClickConfirm);
        Disable();
    }

    public void SetData(EventData eventData)
    {
        AudioManager.Instance.PlaySound(2);
        Enable();
        mData = eventData;
        Title.text = mData.EventName;
        ContentText.text = mData.EventDescription;
    }

    private void OnClickConfirm()
    {
        // Builds a tip with an up or down arrow for each changed stat; for example, Health 5,
        // Mental 0 and Money -10 give "体质↑金钱↓".
        string desc = "";
        if (mData.Health != 0)
        {
            desc += "体质" + (mData.Health > 0 ? "↑" : "↓");
        }

        if (mData.Mental != 0)
        {
            desc += "心理" + (mData.Mental > 0 ? "↑" : "↓");
        }

        if(mData.Money !=0)
        {
            desc += "金钱" + (mData.Money > 0 ? "↑" : "↓");
        }

        AttrChangeTip.Instance.SetMsg(desc, 1.5f);

        // Every delta is passed on, including zero ones, and the time display is refreshed before
        // the panel hides.
        GamingManager.Instance.UpdateHealth(mData.Health);
        GamingManager.Instance.UpdateMental(mData.Mental);
        GamingManager.Instance.UpdateHair(mData.Hair);
        GamingManager.Instance.UpdateMoney(mData.Money);

        UIManager.Instance.UpdateTime();

        Disable();
    }
}
