using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

public class GamingManager : SingletonMono<GamingManager>
{
    /// <summary>
    /// Health, Mental and Hair are kept within 0 to 100.
    /// </summary>
    public int Health;
    public int Mental;
    public int Hair;
    public int Money;

    /// <summary>
    /// Days left before the blind date.
    /// </summary>
    public int Day;
    public List<ItemSaveData> ItemSaveDatas = new List<ItemSaveData>();

    /// <summary>
    /// Starting values, 30 days and an empty inventory, saved at once.
    /// </summary>
    public void ResetGame()
    {
        Health = 50;
        Mental = 50;
        Hair = 50;
        Money = 100;
        Day = 30;
        ItemSaveDatas.Clear();

        SaveGame();
    }

    public void OnLoadGame()
    {
        ItemSaveDatas.Clear();
        JsonConvert.PopulateObject(File.ReadAllText(ConstData.SAVE_FILE_PATH), this);
    }

    public void SaveGame()
    {
        File.WriteAllText(ConstData.SAVE_FILE_PATH, JsonConvert.SerializeObject(new { Health, Mental, Hair, Money, Day, ItemSaveDatas }));
    }

    public void UpdateHealth(int value)
    {
        Health = Clamp(Health + value);
        UIManager.Instance.UpdateAttrs();
    }

    public void UpdateMental(int value)
    {
        Mental = Clamp(Mental + value);
        UIManager.Instance.UpdateAttrs();
    }

    public void UpdateHair(int value)
    {
        Hair = Clamp(Hair + value);
        UIManager.Instance.UpdateAttrs();
    }

    public void UpdateMoney(int value)
    {
        Money += value;
        UIManager.Instance.UpdateMoney();
    }

    /// <summary>
    /// Adds count to the item's entry, making it when missing; an entry that reaches 0 is dropped.
    /// </summary>
    public void OnAddItem(int id, int count)
    {
        ItemSaveData data = ItemSaveDatas.Find(item => item.ItemID == id);
        if (data == null)
        {
            data = new ItemSaveData { ItemID = id };
            ItemSaveDatas.Add(data);
        }

        data.Count += count;
        if (data.Count <= 0)
        {
            ItemSaveDatas.Remove(data);
        }
    }

    /// <summary>
    /// A day passes after each action, and the game is saved.
    /// </summary>
    public void PassDay()
    {
        Day--;
        SaveGame();
    }

    /// <summary>
    /// The first ending whose minimums are all met.
    /// </summary>
    public EndingData GetEnding()
    {
        return ConstData.EndingDatas.Find(e => Health >= e.MinHealth && Mental >= e.MinMental && Hair >= e.MinHair);
    }

    private static int Clamp(int value)
    {
        return System.Math.Clamp(value, 0, 100);
    }
}
