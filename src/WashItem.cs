/*
 * Inventory row for a hair-changing item. SetData looks up the ItemData for a saved entry's ID and
 * fills the icon and texts. Using the item shows a hair tip, removes one unit from the inventory,
 * applies the hair delta and invokes the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class WashItem : MonoEnhanced
{
    [SerializeField] private Image ItemIcon;
    [SerializeField] private Text ItemNameText;
    [SerializeField] private Text ItemDescriptionText;
    [SerializeField] private EButton UseButton;

    ItemData mData;
    System.Action Callback;

    void Awake()
    {
        // Wired in Awake; a click before SetData does nothing because mData is still null.
        UseButton.SetClickEvent(OnClickUse);
    }

    public void SetData(ItemSaveData item, System.Action callback)
    {
        mData = ConstData.GetItem(item.ItemID);
        ItemIcon.sprite = Resources.Load<Sprite>("Images/Items/" + mData.ItemID);
        ItemNameText.text = mData.ItemName;
        ItemDescriptionText.text = mData.ItemDescription;
        Callback = callback;
        ItemIcon.SetNativeSize();
    }

    void OnClickUse()
    {
        if(mData != null)
        {
            string desc = "";
            if (mData.Hair != 0)
            {
                desc += "发量" + (mData.Hair > 0 ? "↑" : "↓");
            }
            AttrChangeTip.Instance.SetMsg(desc, 1.5f);
            // One unit is removed by adding -1, before the hair change is applied.
            GamingManager.Instance.OnAddItem(mData.ItemID, -1);

            GamingManager.Instance.UpdateHair(mData.Hair);

            Callback?.Invoke();
        }
    }
}
