/*
 * Panel that lists one WashItem for each entry in GamingManager.Instance.ItemSaveDatas. When an
 * item or the wash button is used, it runs the callback supplied by the caller and then hides
 * itself. OnDisable destroys the items, so each OnActive starts from an empty list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class WashingPanel : MonoEnhanced
{

    [SerializeField] private EButton CloseButton;
    [SerializeField] private EButton WashButton;
    [SerializeField] private Transform ItemParent;
    [SerializeField] private GameObject ItemPrefab;

    private List<GameObject> Items;

    private Action Callback;

    public override void Init()
    {
        base.Init();

        // Allocated before the Disable call below, because deactivating an active panel runs
        // OnDisable, which empties this list.
        Items = new List<GameObject>();

        CloseButton.SetClickEvent(Disable);
        WashButton.SetClickEvent(OnUseItem);

        Disable();
    }


    public void OnActive(Action callback)
    {
        Enable();

        Callback = callback;

        for (int i = 0; i < GamingManager.Instance.ItemSaveDatas.Count; i++)
        { 
            WashItem item = Utils.CreateGameObject<WashItem>(ItemPrefab, ItemParent, Vector3.zero);

            item.SetData(GamingManager.Instance.ItemSaveDatas[i], OnUseItem);

            Items.Add(item.gameObject);
        }
    }

    private void OnUseItem()
    {
        Callback?.Invoke();

        Disable();
    }


    private void OnDisable()
    {
        Items.DeleteAll();
    }
}
