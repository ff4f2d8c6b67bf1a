using UnityEngine;

/// <summary>
/// The Info_Character table, one row per entry of dataArray, read from Assets/Data/Info_Character.json.
/// </summary>
public class Info_Character : ScriptableObject
{
    public Info_CharacterData[] dataArray = new Info_CharacterData[0];
}
