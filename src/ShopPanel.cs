/*
 * Shop with one toggle per item, a shared description and a single buy button. Switching an item
 * on makes it the current item, and buying deducts its price and adds it to the inventory. Closing
 * clears the selection and runs the OnActive callback only if a purchase was made during this
 * opening.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel :MonoEnhanced
{
    [SerializeField] private Text DescritipnText;
    [SerializeField] private EButton BuyButton;
    [SerializeField] private EButton CloseButton;

    [SerializeField] private List<NewShopItem> ShopItems;

    System.Action mCallback;

    /// <summary>
    /// Reset by every OnActive and set by a successful purchase, so Close can skip the callback
    /// when nothing was bought.
    /// </summary>
    bool mInvokeCallback;
    private ItemData CurrentItem;


    public override void Init()
    {
        base.Init();

        CloseButton.SetClickEvent(Close);
        BuyButton.SetClickEvent(OnClickBuy);

        foreach (var item in ShopItems)
        {
            item.SetPanel(this);
        }
        Disable();
    }

    private void OnDisable()
    {
        // Turns every toggle off so the next opening starts with nothing selected.
        foreach (var item in ShopItems)
        {
            item.ResetToggle();
        }
    }

    public void OnActive(System.Action callback)
    {
        Enable();

        mCallback = callback;

        mInvokeCallback = false;
    }

    public void OnClickToggle(ItemData data)
    {
        CurrentItem = data;
        DescritipnText.text = CurrentItem.ItemDescription + "\n价格:" + CurrentItem.Price;
    }

    public void OnClickBuy()
    {
        // Nothing happens until an item has been toggled on.
        if(CurrentItem!= null)
        {
            if (GamingManager.Instance.Money >= CurrentItem.Price)
            {
                GamingManager.Instance.UpdateMoney(-CurrentItem.Price);
                GamingManager.Instance.OnAddItem(CurrentItem.ItemID, 1);
                UIManager.Instance.ShowMessage("购买成功!");
                // Several purchases in one opening still produce a single callback on close.
                mInvokeCallback = true;
            }
            else
            {
                UIManager.Instance.ShowMessage("金钱不足!购买失败");
            }
        }
    }

    private void Close()
    {
        DescritipnText.text = string.Empty;
        CurrentItem = null;

        if (mInvokeCallback)
        {
            mCallback?.Invoke();
            // Cleared so that a second Close without a new OnActive does not call it again.
            mCallback = null;
        }
        Disable();
    }
}
