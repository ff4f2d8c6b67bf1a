/*
 * Drives the game's ending screens through Program.Run commands, each test starting from a new
 * save folder, and checks labels, sprites, sounds and the ScreenText listing. The first test plays
 * day 0 and day 1 to the final END label, then starts again on the same save to read the clear
 * flag and the gallery. The second pages the gallery. The last two swap the ending table for rows
 * built by Row and read which row's text came up.
 */
using UnityEngine;
using System.Linq;
using Xunit;

public class EndingTests
{
    [Fact]
    public void Ending_lines_lead_to_the_next_day_then_to_the_final_ending_and_the_gallery()
    {
        // The first test keeps this folder so that the second Program.Start reads what the run
        // saved.
        string save = StartTests.NewSaveFolder();
        GameManager_ControlCenter m = StoryDayTests.Play_Day(0, save, "Version_Test_Game=true");
        Program.Run("wait 4");
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 3");
        // After the skip, the first ending line is up, and its text, left portrait, event picture
        // and background music are checked together.
        Assert.Equal("첫날을 버텼군.", m.m_UI.GameEnd.TextLabel.text);
        Assert.Equal("Supervisor", m.m_UI.GameEnd.LeftSide.spriteName);
        Assert.Equal("Event_Paper", m.m_UI.GameEnd.Event_01.spriteName);
        Assert.Equal("BG_Ending", m.m_Sound.BG_Audio.clip.name);
        Program.Run("TypeWrite_Next");
        Program.Run("wait 3");
        // The first row of line "2" asks for the supervisor's favour, which a new game lacks.
        Assert.Contains("RightSide: [Neo]", ScreenText.Read());
        // ScreenText adds grey when a sprite's red channel is below 1, so this shows that the left
        // portrait is dimmed and the right one is not.
        Assert.Contains("LeftSide: [Supervisor grey]", ScreenText.Read());
        Assert.Equal("내일은 더 힘들 거예요.", m.m_UI.GameEnd.TextLabel.text);
        Program.Run("TypeWrite_Next");
        Program.Run("wait 3");
        Program.Run("TypeWrite_Next");
        // Three TypeWrite_Next presses end day 0's lines and move the play index to 1 for the next
        // day.
        Assert.Equal(1, m.Stage_PlayIdx);

        Program.Run("wait 1.5");
        Program.Run("Stage_Start");
        Program.Run("wait 4");
        Program.Run("Ingame_Close_Skip");
        for (int i = 0; i < 3; i++)
        {
            Program.Run("wait 3");
            Program.Run("TypeWrite_Next");
        }
        Program.Run("wait 1");
        Assert.Contains("End_Label: \"END\"", ScreenText.Read());
        Program.Run("tap End_Button");
        Assert.True(m.m_UI.Title.gameObject.activeSelf);

        m = Program.Start(save);
        Assert.True(m.m_Play_Save_Data.Game_Clear);
        Assert.Equal(new[] { 1 }, m.m_Play_Save_Data.Game_ClearList);
        Program.Run("Ending_Scene_Open -");
        // Slot 0 carries the cleared ending's name and picture, while slot 5 keeps the ???
        // placeholder.
        Assert.Equal("엔딩 2", m.Ending_SceneList[0].Name.text);
        Assert.Equal("ed_c1", m.Ending_SceneList[0].Ending_Scene.spriteName);
        Assert.Equal("???", m.Ending_SceneList[5].Name.text);
        Program.Run("Ending_Scene_Close");
        Assert.False(m.m_UI.GameOpen.Ending_Collect.activeSelf);
    }

    [Fact]
    public void Gallery_pages_move_by_six_only_while_a_move_is_possible()
    {
        GameManager_ControlCenter m = Program.Start(StartTests.NewSaveFolder());
        Program.Run("Ending_Scene_Open -");
        // The gallery opens at pivot 0 with only the right arrow up, and a Left move there leaves
        // the pivot at 0.
        Assert.True(m.m_UI.GameOpen.Ending_Right_Arrow.activeSelf);
        Assert.False(m.m_UI.GameOpen.Ending_Left_Arrow.activeSelf);
        Program.Run("Ending_Scene_Open Left");
        Assert.Equal(0, m.pivot_Ending_Scene_Open);

        // The first Right moves the pivot from 0 to 6 and hides the right arrow, so the second
        // changes nothing; at 6 only the first of the six slots is shown.
        Program.Run("Ending_Scene_Open Right");
        Program.Run("Ending_Scene_Open Right");
        Assert.Equal(6, m.pivot_Ending_Scene_Open);
        Assert.False(m.m_UI.GameOpen.Ending_Right_Arrow.activeSelf);
        Assert.True(m.m_UI.GameOpen.Ending_Left_Arrow.activeSelf);
        Assert.Equal(new[] { true, false, false, false, false, false }, m.Ending_SceneList.Select(s => s.gameObject.activeSelf));
        Program.Run("Ending_Scene_Open Left");
        Assert.Equal(0, m.pivot_Ending_Scene_Open);
    }

    /// <summary>
    /// Every condition and favour field is "-", which the first match check shows to mean no
    /// condition; Ko is the text index that First_Row_Shown compares.
    /// </summary>
    static EndingData Row(int day, string talk, int ko)
    {
        return new EndingData
        {
            Day = day, Talk_idx = talk, Ko = ko, Position = "Left", Character_atlas = "Character", Character_spritename = "Neo",
            Condition_enter = new[] { "-" }, Condition_enter_value = new[] { "-" },
            Favor_enter = new[] { "-" }, Favor_enter_value = new[] { "-" }, Favor_enter_mark = new[] { "-" },
            Background_atlas = "BG", Background_spritename = "-", Bg_play = "-", Sf_play = "-", Event_atlas = "-", Event_spritename = "-",
            Next_talk_idx = "-", Close = "-"
        };
    }

    // Plays line "2" of day 1 from the given rows: true when the first row is the one shown.
    static bool First_Row_Shown(GameManager_ControlCenter m, EndingData first)
    {
        // The second row matches the same talk with Ko 1, so comparing the label with
        // Translate_Text(0) tells which of the two rows was taken.
        m.m_DataLoad.ending.dataArray = new[] { first, Row(1, "2", 1) };
        m.End_PlayIdx = "2";
        Program.Run("TypeWrite_Next");
        Program.Run("wait 3");
        return m.m_UI.GameEnd.TextLabel.text == m.Translate_Text(0);
    }

    [Fact]
    public void A_row_matches_on_its_day_its_talk_index_and_its_keys()
    {
        GameManager_ControlCenter m = Program.Start(StartTests.NewSaveFolder());
        Assert.True(First_Row_Shown(m, Row(1, "2", 0)));
        Assert.False(First_Row_Shown(m, Row(2, "2", 0)));
        Assert.False(First_Row_Shown(m, Row(1, "3", 0)));

        EndingData keyed = Row(1, "2", 0);
        keyed.Condition_enter = new[] { "Day_9_1" };
        keyed.Condition_enter_value = new[] { "Key_9_1" };
        // Condition_enter names a key and Condition_enter_value the value it must hold, so the row
        // is refused until Set_Key stores that pair.
        Assert.False(First_Row_Shown(m, keyed));
        m.m_Player_Stat.Set_Key("Day_9_1", "Key_9_1");
        Assert.True(First_Row_Shown(m, keyed));
    }

    [Theory]
    [InlineData("Belle", "0", ">", true)]
    [InlineData("Belle", "1", ">", false)]
    [InlineData("Belle", "2", ">=", false)]
    [InlineData("Belle", "1", "=", true)]
    [InlineData("Belle", "1", "<", false)]
    [InlineData("Belle", "1", "<=", true)]
    [InlineData("Belle/Neo", "1/0", "=/<", false)]
    [InlineData("Belle/Neo", "1/0", "=/=", true)]
    public void Favour_marks_compare_each_named_favour_with_its_value(string names, string values, string marks, bool shown)
    {
        // Belle's favour is set to 1. "0" with ">" holds (1 > 0), while "1" with ">" and "2" with
        // ">=" fail. Slash-separated names, values and marks pair up by position and all must
        // hold. With Neo at 0 in a new save, "=/<" fails on 0 < 0 and "=/=" passes.
        GameManager_ControlCenter m = Program.Start(StartTests.NewSaveFolder());
        m.m_Player_Stat.Favorlist.Belle = 1;
        EndingData row = Row(1, "2", 0);
        row.Favor_enter = new[] { names };
        row.Favor_enter_value = new[] { values };
        row.Favor_enter_mark = new[] { marks };
        Assert.Equal(shown, First_Row_Shown(m, row));
    }
}
