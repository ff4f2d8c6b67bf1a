/// <summary>
/// One row of the Info_Talk table.
/// </summary>
[System.Serializable]
public class Info_TalkData
{
    public int Ko;
}
