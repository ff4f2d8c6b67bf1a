using UnityEngine;

/// <summary>
/// The Info_Book_Zombie table: the scripts only declare it, so it holds no rows here.
/// </summary>
public class Info_Book_Zombie : ScriptableObject
{
}
