/// <summary>
/// One row of the Info_Character table.
/// </summary>
[System.Serializable]
public class Info_CharacterData
{
    public int Specify;
    public int Z_type;
    public string Atlasname;
    public string Spritename;
    public string Info_atlasname;
    public string Info_spritename;
    public int Info;
    public int[] Quest;
    public int[] Talk;
    public int[] Result_correct;
    public int[] Result_miss;
}
