using UnityEngine;

/// <summary>
/// The Result_Response table, one row per entry of dataArray, read from Assets/Data/Result_Response.json.
/// </summary>
public class Result_Response : ScriptableObject
{
    public Result_ResponseData[] dataArray = new Result_ResponseData[0];
}
