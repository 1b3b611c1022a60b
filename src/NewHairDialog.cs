/*
 * Singleton popup announcing a newly earned hairstyle. The first instance registers itself, wires
 * its close button and hides; ShowHair shows one hair object and plays sound 5.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewHairDialog : MonoEnhanced
{
    public static NewHairDialog Instance;
    [SerializeField] private EButton CloseButton;

    [SerializeField] private List<GameObject> Hairs;

    GameObject LastHair;
    private void Awake()
    {
        // Only the first instance to wake becomes Instance and gets its button wired.
        if(Instance == null)
        {
            Instance = this;
            CloseButton.SetClickEvent(Disable);
        
            Disable();
        }
    }

    public void ShowHair(int index)
    {
        Enable();

        // The previous hair is hidden first, so one hair shows at a time.
        LastHair?.Hide();
        LastHair = Hairs[index];
        LastHair.Show();

        AudioManager.Instance.PlaySound(5);
    }


}
