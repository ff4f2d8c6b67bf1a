using UnityEngine;

/// <summary>
/// The Scenario_Open table: the scripts only declare it, so it holds no rows here.
/// </summary>
public class Scenario_Open : ScriptableObject
{
}
