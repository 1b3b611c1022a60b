/*
 * Clickable option that forwards its OptionData to GamingPanel, in one of two modes. A fixed
 * button is marked by SetPanel, holds data from PresetID or the inspector, and calls
 * OnClickOptionFixed. A button filled by SetData also gets an icon and a position ID, and calls
 * OnClickOption.
 */
using UnityEngine;
using UnityEngine.UI;



public class OptionButton : MonoEnhanced
{
    /// <summary>
    /// Stays -1 until SetData assigns a position.
    /// </summary>
    int mPosID = -1;
    [SerializeField] int PresetID;
    [SerializeField] Text OptionText;
    EButton mButton;
    [SerializeField] OptionData mData;
    Image ButtonImg;
    GamingPanel mPanel;
    bool IsFixButton;
    void Awake()
    {
        mButton = GetComponent<EButton>();
        mButton.SetClickEvent(OnClick);
        ButtonImg = GetComponent<Image>();
        // A PresetID of 0 means no preset, which keeps whatever OptionData the inspector holds.
        if (PresetID != 0)
        {
            mData = EventManager.Instance.GetOptionData(PresetID);
        }
    }

    public void SetPanel(GamingPanel panel)
    {
        mPanel = panel;
        IsFixButton = true;
    }

    public void SetData(OptionData data, GamingPanel panel,int posID,bool readIcon = true)
    {
        mData = data;
        if (readIcon)
        {
            // The icon is loaded from Resources by option ID; for example, ID 12 loads
            // "Images/Options/12".
            ButtonImg.sprite = Resources.Load<Sprite>("Images/Options/" + mData.OptionID);
        }
        // This runs even when readIcon is false, so the image is resized to the sprite it already
        // has.
        ButtonImg.SetNativeSize();
        OptionText.text = mData.OptinName;
        mPanel = panel;
        mPosID = posID;
    }

    void OnClick()
    {
        // IsFixButton is set only by SetPanel, never by SetData, so buttons filled by SetData take
        // this branch.
        if (!IsFixButton)
        {
            mPanel?.OnClickOption(mData,GetComponent<RectTransform>(),mPosID);
        }
        else
        {
            mPanel.OnClickOptionFixed(mData, GetComponent<RectTransform>());
        }
    }
}
