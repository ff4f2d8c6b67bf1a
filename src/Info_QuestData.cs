/// <summary>
/// One row of the Info_Quest table.
/// </summary>
[System.Serializable]
public class Info_QuestData
{
    public int Ko;
}
