using UnityEngine;

/// <summary>
/// The Result_Close_Response table, one row per entry of dataArray, read from Assets/Data/Result_Close_Response.json.
/// </summary>
public class Result_Close_Response : ScriptableObject
{
    public Result_Close_ResponseData[] dataArray = new Result_Close_ResponseData[0];
}
