/*
 * Extension helpers for Unity UI components: listener setters for Toggle, InputField and Button,
 * visibility and interactability shortcuts, sprite assignment, and a static click-sound registry
 * per button. A sound only plays after SetClickSound has stored an AudioSource for that same
 * button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public static class UIBasicExtend
{
    /// <summary>
    /// Keyed by Button.GetInstanceID. Nothing in this class removes entries, so they outlive their
    /// buttons.
    /// </summary>
    public static Dictionary<int, AudioSource> ButtonAudioClips = new Dictionary<int, AudioSource>();


    /// <summary>
    /// Replaces all runtime listeners, leaving only this callback. Persistent listeners set in the
    /// inspector are not affected by RemoveAllListeners.
    /// </summary>
    public static void SetClickEvent(this Toggle toggle, UnityAction<bool> e)
    {
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener(e);
    }


    public static void SetEndEditEvent(this InputField inputfield, UnityAction<string> e)
    {
        inputfield.onEndEdit.RemoveAllListeners();
        inputfield.onEndEdit.AddListener(e);
    }


    public static void SetValueChangeEvent(this InputField input, UnityAction<string> e)
    {
        input.onValueChanged.RemoveAllListeners();
        input.onValueChanged.AddListener(e);
    }


    public static void Show(this Image img)
    {
        img.gameObject.SetActive(true);
    }

    public static void Hide(this Image img)
    {
        img.gameObject.SetActive(false);
    }


    public static void SetSprite(this Image img, Sprite sprte)
    {
        img.sprite = sprte;
    }

    public static void SetSprite(this Image img, byte[] bytes, int width = 100, int height = 100)
    {
        // LoadImage resizes the texture to the decoded image, so width and height only matter if
        // decoding fails. The sprite covers the whole texture, with its pivot at the bottom-left
        // corner.
        Texture2D texture = new Texture2D(width, height);

        texture.LoadImage(bytes);

        img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
    }




    public static void Show(this Button btn)
    {
        btn.gameObject.Show();
    }

    public static void Hide(this Button btn)
    {
        btn.gameObject.Hide();
    }



    /// <summary>
    /// Appends to the existing listeners unless clearListeners is true.
    /// </summary>
    public static void SetClickEvent(this Button button, UnityAction e, bool clearListeners = false)
    {
        if (clearListeners)
        {
            button.onClick.RemoveAllListeners();
        }

        button.onClick.AddListener(e);
    }


    public static void SetClickSound(this Button button, AudioSource source)
    {
        // Dictionary.Add throws if the same button is registered twice.
        ButtonAudioClips.Add(button.GetInstanceID(), source);
    }

    public static void PlayButtonClickSound(this Button btn)
    {
        // The indexer throws for a button never passed to SetClickSound. A stored null source is
        // skipped.
        AudioSource audio = ButtonAudioClips[btn.GetInstanceID()];

        if (audio != null)
        {
            audio.Play();
        }
    }


    public static void InteractiveOn(this Button btn)
    {
        btn.interactable = true;
    }

    public static void InteractiveOff(this Button btn)
    {
        btn.interactable = false;
    }
}
