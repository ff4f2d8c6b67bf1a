/// <summary>
/// One row of the Info_Hint table.
/// </summary>
[System.Serializable]
public class Info_HintData
{
    public string Stack_atlas;
    public string Stack_sprite;
}
