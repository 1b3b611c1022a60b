using UnityEngine;

public class EventManager : SingletonMono<EventManager>
{
    /// <summary>
    /// The chance, in percent, that an action is followed by a random event.
    /// </summary>
    private const int EVENT_CHANCE = 30;

    public OptionData GetOptionData(int id)
    {
        return ConstData.OptionDatas.Find(option => option.OptionID == id);
    }

    /// <summary>
    /// Returns null when no event happens this time.
    /// </summary>
    public EventData GetRandomEvent()
    {
        if (Random.Range(0, 100) >= EVENT_CHANCE)
            return null;

        return ConstData.EventDatas[Random.Range(0, ConstData.EventDatas.Count)];
    }
}
