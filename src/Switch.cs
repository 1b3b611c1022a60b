using UnityEngine.UI;

/// <summary>
/// The on/off switch of the settings; it behaves as a Toggle.
/// </summary>
public class Switch : Toggle
{
}
