using UnityEngine;

/// <summary>
/// The Ending table, one row per entry of dataArray, read from Assets/Data/Ending.json.
/// </summary>
public class Ending : ScriptableObject
{
    public EndingData[] dataArray = new EndingData[0];
}
