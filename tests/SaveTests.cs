/*
 * Covers two things kept in PlayerData.dat across restarts: a day saved into a numbered slot, and
 * the chosen language. The first test plays a day and moves to the next one. It changes the player
 * stats, saves into slot 1, and reads the file back. It then starts again on the same save folder,
 * checks the slot list, and resumes slot 1. Reusing the `save` string in `Program.Start` is what
 * makes the second start read the file the first start wrote.
 */
using UnityEngine;
using Xunit;
using Save_Data = GameManager_ControlCenter.Player_Save_Data;

public class SaveTests
{
    [Fact]
    public void A_day_saved_in_a_slot_is_listed_and_resumed_after_a_restart()
    {
        string save = StartTests.NewSaveFolder();
        GameManager_ControlCenter m = StoryDayTests.Play_Day(0, save, "Version_Test_Game=true");
        // With no ending rows, the day close can pick no ending and goes on to the day result, as
        // in StoryDayTests.
        m.m_DataLoad.ending.dataArray = new EndingData[0];
        Program.Run("wait 4");
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 1");
        Program.Run("Result_Day_Next");
        // Set after moving to day 2, so the slot must carry these edited values rather than the
        // played ones.
        m.m_Player_Stat.People = 12;
        m.m_Player_Stat.Favorlist.Neo = 2;
        m.m_Player_Stat.Set_Key("Day_9_1", "Key_9_1");

        Program.Run("Option_Page_Open");
        Program.Run("Game_Data_Open Save");
        Program.Run("Game_Data_Load 1");
        Assert.False(m.m_UI.GameOpen.LoadDataList.activeSelf);
        GameManager_ControlCenter.Player_Stat slot = GeneralClass.Data_Load<Save_Data>("PlayerData.dat").Play_DataList[1];
        // The stored Day is 1 while the slot list later shows "Day : 2", so the list adds one to
        // the stored day.
        Assert.Equal(new object[] { 1, 12, 2, "Key_9_1" }, new object[] { slot.Day, slot.People, slot.Favorlist.Neo, slot.Find_Key("Day_9_1") });

        m = Program.Start(save);
        Program.Run("Game_Data_Open Load");
        // Slot 0 was never written, so its entry shows "-".
        Assert.Equal("-", m.m_UI.GameOpen.TextList[0].text);
        Assert.Equal("Day : 2 / People : 12", m.m_UI.GameOpen.TextList[1].text);
        // Loading the empty slot leaves the list open; opening Load again then closes it.
        Program.Run("Game_Data_Load 0");
        Assert.True(m.m_UI.GameOpen.LoadDataList.activeSelf);
        Program.Run("Game_Data_Open Load");
        Assert.False(m.m_UI.GameOpen.LoadDataList.activeSelf);

        Program.Run("Option_Page_Open");
        Program.Run("Game_Data_Open Load");
        Program.Run("Game_Data_Load 1");
        Assert.False(m.m_UI.Option.activeSelf);
        Assert.False(m.m_UI.Title.gameObject.activeSelf);
        Assert.Equal(2, m.m_Player_Stat.Favorlist.Neo);
        Assert.Equal("Key_9_1", m.m_Player_Stat.Find_Key("Day_9_1"));
        Program.Run("wait 1.5");
        Assert.Contains("Day_Label: \"Day 2\"", ScreenText.Read());
        Assert.Contains("People_Label: \"12\"", ScreenText.Read());
        // Day 2 needs 4 people, the same value StoryDayTests reaches by playing.
        Assert.Equal(4, m.Need_People);
    }

    [Fact]
    public void The_language_follows_the_system_and_a_chosen_one_stays_after_a_restart()
    {
        string save = StartTests.NewSaveFolder();
        GameManager_ControlCenter m = Program.Start(save, "systemLanguage=Japanese");
        // `Read_SystemLanguage` maps the system language to Jp, En or Kr.
        Assert.Equal("Jp", m.Read_SystemLanguage(true));
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("En", m.Read_SystemLanguage(true));
        Application.systemLanguage = SystemLanguage.Korean;
        Assert.Equal("Kr", m.Read_SystemLanguage(true));
        // With the Japan service, the result is Jp even though the system language is still
        // Korean.
        m.m_Game_Service = GameManager_ControlCenter.Game_Service.Japan;
        Assert.Equal("Jp", m.Read_SystemLanguage(true));

        Assert.Equal("どこから来ましたか？", m.Translate_Text(0));
        // The chosen En is written to the save, so the restart on the same folder keeps English.
        Program.Run("Select_Language En true");
        Assert.Equal("Where are you from?", m.Translate_Text(0));
        m = Program.Start(save);
        Assert.Equal("Where are you from?", m.Translate_Text(0));
    }
}
