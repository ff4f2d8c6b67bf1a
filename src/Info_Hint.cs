using UnityEngine;

/// <summary>
/// The Info_Hint table, one row per entry of dataArray, read from Assets/Data/Info_Hint.json.
/// </summary>
public class Info_Hint : ScriptableObject
{
    public Info_HintData[] dataArray = new Info_HintData[0];
}
