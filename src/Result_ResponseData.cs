/// <summary>
/// One row of the Result_Response table.
/// </summary>
[System.Serializable]
public class Result_ResponseData
{
    public int Ko;
    public string Spritename;
}
