using UnityEngine;

/// <summary>
/// The Info_Quest table, one row per entry of dataArray, read from Assets/Data/Info_Quest.json.
/// </summary>
public class Info_Quest : ScriptableObject
{
    public Info_QuestData[] dataArray = new Info_QuestData[0];
}
