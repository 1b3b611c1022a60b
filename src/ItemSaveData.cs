/// <summary>
/// An inventory entry: how many of an item the player holds.
/// </summary>
[System.Serializable]
public class ItemSaveData
{
    public int ItemID;
    public int Count;
}
