using UnityEngine.Events;
using UnityEngine.UI;

public class EButton : Button
{
    /// <summary>
    /// Adds a click listener beside the ones already set.
    /// </summary>
    public void AddClickEvnet(UnityAction e)
    {
        onClick.AddListener(e);
    }
}
