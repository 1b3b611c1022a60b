using UnityEngine;

public class AudioManager : SingletonMono<AudioManager>
{
    private AudioSource BgmSource;
    private AudioSource SoundSource;

    /// <summary>
    /// A looping music source and a sound source, on child objects; the saved volume applies.
    /// </summary>
    public override void Init()
    {
        base.Init();

        BgmSource = CreateSource("BGM");
        BgmSource.loop = true;
        SoundSource = CreateSource("Sound");

        AudioListener.volume = PlayerPrefs.GetFloat("SOUND_VALUE", 1f);
    }

    private AudioSource CreateSource(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetParent(transform);
        return obj.AddComponent<AudioSource>();
    }

    /// <summary>
    /// The music stays muted while the music switch is off.
    /// </summary>
    public void PlayBGM(int index)
    {
        BgmSource.clip = Resources.Load<AudioClip>("Audio/BGM/" + index);
        BgmSource.mute = !SettingsPanel.BGM_ENBALE;
        BgmSource.Play();
    }

    public void PlaySound(int index)
    {
        PlayOneShot("Audio/Sound/" + index);
    }

    public void PlayOptionSound(int index)
    {
        PlayOneShot("Audio/Option/" + index);
    }

    /// <summary>
    /// Sounds play only while the sound switch is on.
    /// </summary>
    private void PlayOneShot(string path)
    {
        if (SettingsPanel.SOUND_ENABLE)
        {
            SoundSource.PlayOneShot(Resources.Load<AudioClip>(path));
        }
    }

    public void SetBgmMute(bool mute)
    {
        BgmSource.mute = mute;
    }
}
