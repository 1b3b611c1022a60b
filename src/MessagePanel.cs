using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MessagePanel : MonoEnhanced
{
    [SerializeField] private Text TitleText;
    [SerializeField] private Text MsgText;
    [SerializeField] private EButton ConfrimButton;
    [SerializeField] private EButton ClickToC;

    /// <summary>
    /// Only the callback overload sets this, and Close clears it after each use.
    /// </summary>
    System.Action mCallback;
    public override void Init()
    {
        base.Init();
        ConfrimButton.SetClickEvent(Close);
        ClickToC.SetClickEvent(Close);
       
        Disable();
    }

    public void SetMessage(string title, string msg)
    {
        Enable();
        TitleText.text = title;
        MsgText.text = msg;
    }

    public void SetMessage(string msg)
    {
        Enable();
        TitleText.text = "消息";
        MsgText.text = msg;
    }

    public void SetMessage(string msg,System.Action callback)
    {
        Enable();
        TitleText.text = "消息";
        MsgText.text = msg;
        mCallback = callback;
    }

    /// <summary>
    /// The confirm button and the background tap both land here; the callback fires after the
    /// panel hides, so it may show another message.
    /// </summary>
    private void Close()
    {
        System.Action callback = mCallback;
        Disable();
        mCallback = null;
        callback?.Invoke();
    }
}
