/*
 * Host.Load runs Init before building a scene, because building reads the option and item lists
 * that Init fills.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class DataReader : SingletonMono<DataReader>
{
    /// <summary>
    /// Reads the four JSON tables under Resources/Data into ConstData.
    /// </summary>
    public override void Init()
    {
        base.Init();

        ConstData.ItemDatas = Read<ItemData>("Items");
        ConstData.OptionDatas = Read<OptionData>("Options");
        ConstData.EventDatas = Read<EventData>("Events");
        ConstData.EndingDatas = Read<EndingData>("Endings");
    }

    private List<T> Read<T>(string table)
    {
        // If a table is missing, Resources.Load gives null and reading its text throws.
        return JsonConvert.DeserializeObject<List<T>>(Resources.Load<TextAsset>("Data/" + table).text);
    }
}
