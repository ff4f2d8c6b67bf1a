/// <summary>
/// One row of the Ending_Collect table.
/// </summary>
[System.Serializable]
public class Ending_CollectData
{
    public string Background_atlas;
    public string Background_spritename;
    public int Ko;
}
