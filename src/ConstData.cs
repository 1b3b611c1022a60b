using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ConstData
{
    public static string SAVE_FILE_PATH
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    /// <summary>
    /// One name and one description per hairstyle, in the order of the record.
    /// </summary>
    public static readonly string[] HairNames = { "飞机头", "三七分", "寸头", "地中海" };
    public static readonly string[] HairDes =
    {
        "发量惊人，精神抖擞，走到哪里都是焦点。",
        "清爽利落，成熟稳重的上班族发型。",
        "干净短发，简单却不失精神。",
        "头顶稀疏，四周坚守，岁月留下的痕迹。"
    };

    /// <summary>
    /// Filled by DataReader.Init from Resources/Data.
    /// </summary>
    public static List<ItemData> ItemDatas;
    public static List<OptionData> OptionDatas;
    public static List<EventData> EventDatas;
    public static List<EndingData> EndingDatas;

    public static ItemData GetItem(int id)
    {
        return ItemDatas.Find(item => item.ItemID == id);
    }
}
