using UnityEngine;

/// <summary>
/// The Infinity_Item table, one row per entry of dataArray, read from Assets/Data/Infinity_Item.json.
/// </summary>
public class Infinity_Item : ScriptableObject
{
    public Infinity_ItemData[] dataArray = new Infinity_ItemData[0];
}
