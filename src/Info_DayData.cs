/// <summary>
/// One row of the Info_Day table.
/// </summary>
[System.Serializable]
public class Info_DayData
{
    public int Needpeople;
    public float Time;
    public int Battery;
    public int[] Character;
    public int[] Close_clear;
    public int[] Close_fail_people;
    public int[] Close_fail_timeover;
}
