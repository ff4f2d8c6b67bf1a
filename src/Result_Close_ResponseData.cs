/// <summary>
/// One row of the Result_Close_Response table.
/// </summary>
[System.Serializable]
public class Result_Close_ResponseData
{
    public int Ko;
}
