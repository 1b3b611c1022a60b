/*
 * Settings screen that restores sound, music, volume and notch values from PlayerPrefs and saves
 * each change. Two static flags expose the sound and music switches to other code. The volume
 * slider drives AudioListener.volume, and the notch slider asks UIManager to re-apply the notch
 * adjustment.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanel : MonoEnhanced
{
    [SerializeField] EButton CloseButton;
    [SerializeField] Switch SoundToggle;
    [SerializeField] Switch MusicToggle;
    [SerializeField] Slider VolumeSlider;
    [SerializeField] Slider NotchSlider;

    public static bool SOUND_ENABLE;
    public static bool BGM_ENBALE;

    public override void Init()
    {
        base.Init();
        // Both flags default to on when nothing is stored; a stored 1 means enabled.
        SOUND_ENABLE = PlayerPrefs.GetInt("SOUND_ENABLE", 1) == 1;
        BGM_ENBALE = PlayerPrefs.GetInt("BGM_ENABLE", 1) == 1;

        // The switches are set before their handlers are attached, so restoring them writes
        // nothing back to PlayerPrefs.
        SoundToggle.isOn = SOUND_ENABLE;
        MusicToggle.isOn = BGM_ENBALE;
        SoundToggle.SetClickEvent(OnClickSoundToggle);
        MusicToggle.SetClickEvent(OnClickBGMToggle);

        // Both sliders default to 1. Their stored values are assigned before the listeners are
        // added, so loading them triggers neither handler.
        VolumeSlider.value = PlayerPrefs.GetFloat("SOUND_VALUE", 1f);
        NotchSlider.value = PlayerPrefs.GetFloat("NOTCH_VALUE", 1f);

        VolumeSlider.onValueChanged.AddListener(OnVolumeChange);
        NotchSlider.onValueChanged.AddListener(OnNotchChange);

        CloseButton.AddClickEvnet(Disable);

        Disable();
    }

    private void OnClickSoundToggle(bool value)
    {
        PlayerPrefs.SetInt("SOUND_ENABLE", (value ? 1 : 0));
        SOUND_ENABLE = value;
    }

    /// <summary>
    /// Unlike the sound flag, the music change is also passed to AudioManager: music off mutes it.
    /// </summary>
    private void OnClickBGMToggle(bool value)
    {
        PlayerPrefs.SetInt("BGM_ENABLE", (value ? 1 : 0));
        BGM_ENBALE = value;

        AudioManager.Instance.SetBgmMute(!value);
    }
    
    private void OnVolumeChange(float v)
    {
        PlayerPrefs.SetFloat("SOUND_VALUE", v);
        AudioListener.volume = v;
    }

    private void OnNotchChange(float v)
    {
        PlayerPrefs.SetFloat("NOTCH_VALUE", v);
        UIManager.Instance.NotchFix();
    }
}
