/// <summary>
/// One row of the Ending table.
/// </summary>
[System.Serializable]
public class EndingData
{
    public int Day;
    public string Talk_idx;
    /// <summary>
    /// Condition_enter and Condition_enter_value are separate arrays read as given; this type does
    /// not keep their lengths equal.
    /// </summary>
    public string[] Condition_enter;
    public string[] Condition_enter_value;
    /// <summary>
    /// Favor_enter, Favor_enter_value and Favor_enter_mark likewise form three separate arrays with
    /// no length check here.
    /// </summary>
    public string[] Favor_enter;
    public string[] Favor_enter_value;
    public string[] Favor_enter_mark;
    public string Position;
    public string Character_atlas;
    public string Character_spritename;
    public int Character_name;
    public int Ko;
    public string Background_atlas;
    public string Background_spritename;
    public string Bg_play;
    public string Sf_play;
    public string Event_atlas;
    public string Event_spritename;
    public string Next_talk_idx;
    public string Close;
    public int Ending_idx;
}
