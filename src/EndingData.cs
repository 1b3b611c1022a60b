/// <summary>
/// A row of Data/Endings: reached when all three minimums are met; it unlocks hairstyle HairIndex.
/// </summary>
[System.Serializable]
public class EndingData
{
    public string EndingName;
    public string EndingDescription;
    public int MinHealth;
    public int MinMental;
    public int MinHair;
    public int HairIndex;
}
