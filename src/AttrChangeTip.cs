using UnityEngine;
using UnityEngine.UI;

public class AttrChangeTip : MonoEnhanced
{
    public static AttrChangeTip Instance;

    [SerializeField] private Text MsgText;

    private void Awake()
    {
        Instance = this;

        Disable();
    }

    /// <summary>
    /// Shows msg, hidden again after time seconds.
    /// </summary>
    public void SetMsg(string msg, float time)
    {
        Enable();
        MsgText.text = msg;
        StartCoroutineDelay(time, Disable);
    }
}
