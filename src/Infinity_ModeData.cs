/// <summary>
/// One row of the Infinity_Mode table.
/// </summary>
[System.Serializable]
public class Infinity_ModeData
{
    public int Hint_idx;
    public int[] Character;
}
