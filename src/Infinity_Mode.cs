using UnityEngine;

/// <summary>
/// The Infinity_Mode table, one row per entry of dataArray, read from Assets/Data/Infinity_Mode.json.
/// </summary>
public class Infinity_Mode : ScriptableObject
{
    public Infinity_ModeData[] dataArray = new Infinity_ModeData[0];
}
