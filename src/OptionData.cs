/// <summary>
/// A row of Data/Options. Type 0 is an action; 1 opens the phone, 2 the shop and 3 washing, and
/// the action follows them. Msg and Time are what the waiting bar shows and how long it runs.
/// </summary>
[System.Serializable]
public class OptionData
{
    public int OptionID;
    public string OptinName;
    public string Msg;
    public float Time;
    public int Type;
    public int Health;
    public int Mental;
    public int Hair;
    public int Money;
}
