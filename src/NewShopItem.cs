/*
 * One toggle row in the shop list. At Start it looks up its ItemData from the inspector-set ItemID
 * and shows the name. It reports the item to the owning ShopPanel only when switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewShopItem : MonoBehaviour
{
    [SerializeField] private int ItemID;
    [SerializeField] private Text NameText;
    [SerializeField] private Toggle mToggle;

    private ShopPanel mPanel;
    private ItemData mData;

    void Start()
    {
        mData = ConstData.GetItem(ItemID);
        NameText.text = mData.ItemName;

        mToggle.SetClickEvent(OnClickToggle);
    }

    public void SetPanel(ShopPanel panel)
    {
        mPanel = panel;
    }

    public void ResetToggle()
    {
        mToggle.isOn = false;
    }

    private void OnClickToggle(bool value)
    {
        // Switching off is ignored, and nothing is reported until SetPanel has supplied a panel.
        if(value && mPanel)
        {
            mPanel.OnClickToggle(mData);
        }
    }

}
