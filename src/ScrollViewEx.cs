/*
 * ScrollRect that builds ItemCount copies of ItemPrefab under ItemParent in Awake; CleanItems
 * destroys them all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollViewEx : ScrollRect
{

    [SerializeField] private Transform ItemParent;
    [SerializeField] private GameObject ItemPrefab;
    [SerializeField] private int ItemCount;

    private List<GameObject> ItemList;

    protected override void Awake()
    {
        base.Awake();

        ItemList = new List<GameObject>();

        // Both references must be assigned in the inspector. If either is missing, the list stays
        // empty.
        if (ItemPrefab && ItemParent)
        {
            for(int i = 0; i < ItemCount; i++)
            {
                GameObject obj = Utils.CreateGameObject(ItemPrefab, ItemParent, Vector3.zero);

                ItemList.Add(obj);
            }
        }
    }


    public void SetListData(object data)
    {
        
    }


    public void CleanItems()
    {
        ItemList.DeleteAll();
    }
}
