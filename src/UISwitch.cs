/*
 * Applies a visual theme by index: SetUIIndex takes the sprite at that index from each array and
 * assigns it to the matching Image. For example, index 1 sets every image to entry 1 of its array.
 * The arrays must share one ordering.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISwitch : MonoEnhanced
{
    [SerializeField] private Sprite[] Backgrounds;
    [SerializeField] private Sprite[] MainScenes;
    [SerializeField] private Sprite[] AttrBgs;
    [SerializeField] private Sprite[] AvatarBgs;
    [SerializeField] private Sprite[] BottomBgs;
    [SerializeField] private Sprite[] PlaceBgs;
    [SerializeField] private Sprite[] SettingsBgs;
    [SerializeField] private Sprite[] MainSceneNights;

    [SerializeField] private Image Background;
    [SerializeField] private Image MainScene;
    [SerializeField] private Image MainSceneNight;
    [SerializeField] private Image BottomBg;
    [SerializeField] private Image AvatarBg;
    [SerializeField] private Image Attr1Bg;
    [SerializeField] private Image Attr2Bg;
    [SerializeField] private Image Attr3Bg;
    [SerializeField] private Image Attr4Bg;
    [SerializeField] private Image PlaceBg;
    [SerializeField] private Image SettingsBg;

    public void SetUIIndex(int index)
    {
        // The index is checked against Backgrounds only, so every other array needs at least as
        // many entries.
        if (index < 0 || index >= Backgrounds.Length)
            return;
        Background.sprite = Backgrounds[index];
        MainScene.sprite = MainScenes[index];
        BottomBg.sprite = BottomBgs[index];
        AvatarBg.sprite = AvatarBgs[index];
        // The four attribute frames share the same sprite from AttrBgs.
        Attr1Bg.sprite = AttrBgs[index];
        Attr2Bg.sprite = AttrBgs[index];
        Attr3Bg.sprite = AttrBgs[index];
        Attr4Bg.sprite = AttrBgs[index];
        PlaceBg.sprite = PlaceBgs[index];
        SettingsBg.sprite = SettingsBgs[index];
        MainSceneNight.sprite = MainSceneNights[index];
    }
}
