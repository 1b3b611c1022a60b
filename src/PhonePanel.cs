/*
 * Lists the type 1 items each time it opens and destroys them when it closes. OnActive creates one
 * ShopItem per matching ConstData entry and passes each one the caller's callback. OnDisable
 * clears the list with DeleteAll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PhonePanel : MonoEnhanced
{
    [SerializeField] EButton CloseButton;
    [SerializeField] EButton ClickToC;
    [SerializeField] GameObject ItemPrefab;
    [SerializeField] Transform ItemsParent;

    List<GameObject> Items;

    public override void Init()
    {
        base.Init();

        Items = new List<GameObject>();
       
        CloseButton.SetClickEvent(Disable);
        ClickToC.SetClickEvent(Disable);

        Disable();
    }

    public void OnActive(System.Action callback)
    {
        Enable();
        // Rows are rebuilt on every opening, and the OnDisable cleanup keeps repeated openings
        // from stacking duplicates.
        foreach (ItemData data in ConstData.ItemDatas)
        {
            if (data.Type == 1)
            {
                var item = Utils.CreateGameObject<ShopItem>(ItemPrefab, ItemsParent, Vector3.zero);
                item.SetData(data, callback);

                Items.Add(item.gameObject);
            }
        }
    }

    private void OnDisable()
    {
        Items.DeleteAll();
    }
}
