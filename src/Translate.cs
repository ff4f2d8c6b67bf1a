using UnityEngine;

/// <summary>
/// The Translate table, one row per entry of dataArray, read from Assets/Data/Translate.json.
/// </summary>
public class Translate : ScriptableObject
{
    public TranslateData[] dataArray = new TranslateData[0];
}
