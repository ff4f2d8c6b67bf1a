using UnityEngine;

/// <summary>
/// The Scenario_Close table: the scripts only declare it, so it holds no rows here.
/// </summary>
public class Scenario_Close : ScriptableObject
{
}
