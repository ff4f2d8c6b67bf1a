using UnityEngine;

/// <summary>
/// The Info_Talk table, one row per entry of dataArray, read from Assets/Data/Info_Talk.json.
/// </summary>
public class Info_Talk : ScriptableObject
{
    public Info_TalkData[] dataArray = new Info_TalkData[0];
}
