using UnityEngine;

/// <summary>
/// The Info_Tutorial table: the scripts only declare it, so it holds no rows here.
/// </summary>
public class Info_Tutorial : ScriptableObject
{
}
