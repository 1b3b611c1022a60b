/*
 * Shop row for one item with a buy button; buying needs Money of at least the price. Type 2 items
 * go into the inventory with a success message. Other types apply their health, mental and hair
 * effects at once and show an arrow tip. Both successful paths end by invoking the callback given
 * to SetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoEnhanced
{
    [SerializeField] private Image ItemIcon;
    [SerializeField] private Text NameText;
    [SerializeField] private Text DescriptionText;
    [SerializeField] private Text PriceText;
    [SerializeField] private EButton BuyButton;

    private ItemData mData;
    System.Action Callback;

    public void SetData(ItemData data, System.Action callback)
    {
        // A null item leaves the row unfilled and its buy button unwired.
        if (data == null)
            return;
        mData = data;

        NameText.text = mData.ItemName;
        PriceText.text = "价格:" + mData.Price;
        DescriptionText.text = mData.ItemDescription;
        // The icon is loaded by item ID; for example, ID 7 loads "Images/Items/7".
        ItemIcon.sprite = Resources.Load<Sprite>("Images/Items/" + mData.ItemID);
        this.Callback = callback;

        // The button is wired here, after mData is set, so a click always finds item data.
        BuyButton.SetClickEvent(OnClickBuy);
    }

    void OnClickBuy()
    {
        if(GamingManager.Instance.Money >= mData.Price)
        {
            // The price is taken before any effect is applied; for example, Money 50 and price 30
            // leave 20.
            GamingManager.Instance.UpdateMoney(-mData.Price);

            if (mData.Type != 2)
            {
                string desc = "";
                if (mData.Health != 0)
                {
                    desc += "体质" + (mData.Health > 0 ? "↑" : "↓");
                }

                if (mData.Mental != 0)
                {
                    desc += "心理" + (mData.Mental > 0 ? "↑" : "↓");
                }

                if (mData.Hair != 0)
                {
                    desc += "发量" + (mData.Hair > 0 ? "↑" : "↓");
                }

                // Each entry is a two-character label plus an arrow, so this check only skips the
                // tip when no stat changes.
                if(desc.Length > 1)
                {
                    AttrChangeTip.Instance.SetMsg(desc, 1.5f);
                }

                GamingManager.Instance.UpdateHealth(mData.Health);
                GamingManager.Instance.UpdateMental(mData.Mental);
                GamingManager.Instance.UpdateHair(mData.Hair);
            }
            else
            {
                GamingManager.Instance.OnAddItem(mData.ItemID, 1);
                UIManager.Instance.ShowMessage("购买成功!");
            }
          

            // This line is not reached when money is short, so the caller hears only about
            // completed purchases.
            Callback?.Invoke();
        }
        else
        {
            UIManager.Instance.ShowMessage("金钱不足");
        }
    }
}
