using UnityEngine;

/// <summary>
/// The Info_Day table, one row per entry of dataArray, read from Assets/Data/Info_Day.json.
/// </summary>
public class Info_Day : ScriptableObject
{
    public Info_DayData[] dataArray = new Info_DayData[0];
}
