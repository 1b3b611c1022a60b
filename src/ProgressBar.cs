using UnityEngine.UI;

public class ProgressBar : Slider
{
    /// <summary>
    /// Raised when the value reaches maxValue, not again while it stays there.
    /// </summary>
    public event System.Action onCompeletedEvent;

    public override float value
    {
        get { return base.value; }
        set
        {
            bool completed = base.value >= maxValue;
            base.value = value;
            if (!completed && base.value >= maxValue)
            {
                onCompeletedEvent?.Invoke();
            }
        }
    }
}
