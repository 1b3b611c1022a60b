public class EffectPanel : MonoEnhanced
{
    public static EffectPanel Instance;

    private void Awake()
    {
        Instance = this;

        Disable();
    }

    /// <summary>
    /// Shows the screen effect, hidden again after a short delay.
    /// </summary>
    public void OpenScreenEffect()
    {
        Enable();
        StartCoroutineDelay(0.5f, Disable);
    }
}
