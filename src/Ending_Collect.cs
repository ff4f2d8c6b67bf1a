using UnityEngine;

/// <summary>
/// The Ending_Collect table, one row per entry of dataArray, read from Assets/Data/Ending_Collect.json.
/// </summary>
public class Ending_Collect : ScriptableObject
{
    public Ending_CollectData[] dataArray = new Ending_CollectData[0];
}
