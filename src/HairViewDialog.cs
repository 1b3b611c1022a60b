/*
 * Shows one unlocked hairstyle in a modal. ShowHair swaps the visible hair object and fills the
 * name and description from ConstData tables at the same index, and the background button hides
 * the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HairViewDialog : MonoEnhanced
{
    [SerializeField] private Text HairName;
    [SerializeField] private Text HairDes;
    [SerializeField] private EButton BgButton;
    [SerializeField] private List<GameObject> Hairs;

    private GameObject LastHair;

    private void Awake()
    {
        BgButton.SetClickEvent(Disable);

        Disable();
    }

    public void ShowHair(int index)
    {
        if (index < 0 || index >= Hairs.Count)
            return;

        Enable();

        // On the first call LastHair is null and nothing is hidden; after that the previous hair
        // is hidden, so only one hair object shows at a time.
        LastHair?.Hide();
        LastHair = Hairs[index];
        LastHair.Show();

        HairName.text = ConstData.HairNames[index];
        HairDes.text = ConstData.HairDes[index];
    }
}
