/// <summary>
/// A row of Data/Events: a random event and what it changes.
/// </summary>
[System.Serializable]
public class EventData
{
    public string EventName;
    public string EventDescription;
    public int Health;
    public int Mental;
    public int Money;
    public int Hair;
}
