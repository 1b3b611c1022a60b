/// <summary>
/// A row of Data/Items. Type 1 is sold on the phone and applied at once; type 2 is bought in the
/// shop, kept in the inventory and used when washing.
/// </summary>
[System.Serializable]
public class ItemData
{
    public int ItemID;
    public string ItemName;
    public string ItemDescription;
    public int Price;
    public int Type;
    public int Health;
    public int Mental;
    public int Hair;
}
