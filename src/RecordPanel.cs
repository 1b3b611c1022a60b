/*
 * Gallery of hair records. Init gives every RecordItem a back-reference and wires two close
 * buttons; ShowHair passes a slot's index on to the view dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecordPanel : MonoEnhanced
{
    [SerializeField] private EButton CloseButton;
    [SerializeField] private EButton ClickToC;
    [SerializeField] List<RecordItem> RecordItems;
    [SerializeField] HairViewDialog ViewDialog;
    public override void Init()
    {
        base.Init();

        // This must run before any item is clicked, because RecordItem.OnClick uses this panel
        // reference.
        foreach (var item in RecordItems)
        {
            item.SetPanel(this);
        }

        CloseButton.SetClickEvent(Disable);
        ClickToC.SetClickEvent(Disable);
        Disable();
    }

    public void ShowHair(int index)
    {
        ViewDialog.ShowHair(index);
    }
}
