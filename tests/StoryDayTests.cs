/*
 * Plays the story mode through its shared helpers. `Play_Day` starts a new game on a fresh save
 * and fixes who arrives first. `Verdict` presses a call button and fixes who arrives next. Both
 * work by replacing `Character_IdxList` before the game draws from it, so every test picks its
 * characters by data row. `StoryDayTests` walks one whole day to the day-2 screen. `VerdictTests`
 * checks how each call and each special infected type changes people, the result label, the judge
 * sprite, the timer and the end of a failed day.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameManager_ControlCenter.Game_State;

public class StoryDayTests
{
    // A new game up to the first arrival, who is the character of row idx.
    public static GameManager_ControlCenter Play_Day(int idx, params string[] settings)
    {
        // The fresh save folder is put first, ahead of any caller settings.
        GameManager_ControlCenter m = Program.Start(settings.Prepend(StartTests.NewSaveFolder()).ToArray());
        Program.Run("New_Game");
        Program.Run("wait 1.5");
        // The list is replaced after the new-game wait and before `Stage_Start`, so the first
        // arrival is row idx.
        m.Character_IdxList = new List<int> { idx };
        Program.Run("Stage_Start");
        return m;
    }

    // The verdict on the current arrival; the next one is the character of row next.
    public static void Verdict(GameManager_ControlCenter m, string button, int next = 0)
    {
        m.Character_IdxList = new List<int> { next };
        Program.Run(button);
        // Three seconds lets the result show and the next arrival come in before the caller checks
        // the state.
        Program.Run("wait 3");
    }

    [Fact]
    public void A_day_is_played_from_a_new_game_to_the_next_day()
    {
        GameManager_ControlCenter m = Play_Day(0);
        Assert.Equal("Char_Human", m.m_UI.Character.m_Skel.skeletonDataAsset.name);
        Assert.Equal("농부, 이웃 마을 출신", m.m_UI.InfoFly.InfoLabel.text);
        // Three questions start visible; asking one hides it, leaving two.
        Assert.Equal(3, m.QuestList.Count(q => q.activeSelf));

        Program.Run("tap QuestList[1]");
        Program.Run("wait 2");
        Assert.Contains("m_TalkBox_Label: \"" + m.m_UI.Character.m_TalkBox_Label.text + "\"", ScreenText.Read());
        Program.Run("TalkBox_Skip");
        Assert.Equal(2, m.QuestList.Count(q => q.activeSelf));
        Assert.Equal(State.Play, m.m_Game_State);

        Verdict(m, "Button_Pass", 2);
        Assert.Equal("+1", m.m_UI.Result.Result_Label.text);
        // People start at 10; admitting the ordinary row 0 gives "+1", making 11.
        Assert.Equal(11, m.m_Player_Stat.People);
        Assert.Equal(1, m.m_Player_Stat.Reputation);
        // Day 1 needs 3 people; the three verdicts here fill it to "3/3".
        Assert.Equal("1/3", m.m_UI.People_Need_Label.text);
        Verdict(m, "Button_Stop");
        Verdict(m, "Button_Pass");
        Assert.Equal("3/3", m.m_UI.People_Need_Label.text);

        // Waiting 46 seconds lets the day run out, so the day-end talk appears.
        Program.Run("wait 46");
        Assert.Contains("Ingame_Close_Character_Talk: \"1일째 검문 끝, 잘했다.\"", ScreenText.Read());
        m.m_DataLoad.ending.dataArray = new EndingData[0];
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 1");
        Assert.Equal("2", m.m_UI.Result_Day.People_Pass_Label.text);
        Assert.Equal("1", m.m_UI.Result_Day.Zombie_Pass_Label.text);
        Program.Run("Result_Day_Next");
        Program.Run("wait 1.5");
        // Day 2 raises the need to 4 and sets the enemy timer to 75 seconds.
        Assert.Equal(4, m.Need_People);
        Assert.Equal(75f, m.Time_Left_Enemy);
        Assert.Contains("Day_Label: \"Day 2\"", ScreenText.Read());
        Assert.True(m.m_UI.Confirm.gameObject.activeInHierarchy);
    }
}

public class VerdictTests
{
    /// <summary>
    /// From 10 people, a good call gives "+1" (11) and a bad one "-3" (7); rows 3 shows Z_type 1
    /// reverses the buttons.
    /// </summary>
    [Theory]
    [InlineData(0, "Button_Stop", 7, "-3", "Judge_Bad")]   // an ordinary person refused
    [InlineData(2, "Button_Pass", 7, "-3", "Judge_Bad")]   // an infected one admitted
    [InlineData(2, "Button_Stop", 11, "+1", "Judge_Good")] // an infected one refused
    [InlineData(3, "Button_Stop", 7, "-3", "Judge_Bad")]   // Z_type 1: refused, still gets in
    [InlineData(3, "Button_Pass", 11, "+1", "Judge_Good")] // Z_type 1: admitted counts as refused
    public void Each_call_changes_people_by_its_rule(int idx, string button, int people, string label, string judge)
    {
        GameManager_ControlCenter m = StoryDayTests.Play_Day(idx);
        StoryDayTests.Verdict(m, button);
        Assert.Equal(people, m.m_Player_Stat.People);
        Assert.Equal(label, m.m_UI.Result.Result_Label.text);
        Assert.Equal(judge, m.m_UI.Result.Result_Judge_Sprite.spriteName);
    }

    [Fact]
    public void Special_infected_follow_their_own_rules()
    {
        // Z_type 2 costs five seconds when admitted.
        GameManager_ControlCenter m = StoryDayTests.Play_Day(4);
        Program.Run("Button_Pass");
        Program.Run("wait 1.1");
        // The timer is compared to one decimal digit, allowing for the time the 1.1 s wait itself
        // takes.
        Assert.Equal(40f, m.Time_Left_Enemy, 1);

        // Z_type 3 is judged by the iron door alone, with no change of people.
        m = StoryDayTests.Play_Day(5);
        // Next is row 5 again, so the same type is still at the gate when the iron door is tried.
        StoryDayTests.Verdict(m, "Button_Pass", 5);
        Assert.Equal("Judge_Bad", m.m_UI.Result.Result_Judge_Sprite.spriteName);
        Program.Run("Iron_Door_Open");
        Assert.True(m.m_UI.Iron_Door.activeSelf);
        Program.Run("Button_Stop");
        Program.Run("wait 1");
        Assert.Equal("Judge_Good", m.m_UI.Result.Result_Judge_Sprite.spriteName);
        // The good judgment leaves people at the starting 10.
        Assert.Equal(10, m.m_Player_Stat.People);

        // Z_type 4 comes in with its stalker.
        m = StoryDayTests.Play_Day(6);
        Assert.True(m.m_UI.Character.m_Stalker_Skel.gameObject.activeSelf);
        Program.Run("Button_Pass");
        Program.Run("wait 1");
        Assert.Equal("Character_In_C", m.m_UI.Character.GetComponent<Animation>().playing);

        // Z_type 6 changes on the first question.
        m = StoryDayTests.Play_Day(7);
        Program.Run("tap QuestList[0]");
        // Asking the first question plays the "Change" animation on the character.
        Assert.Equal("Change", m.m_UI.Character.m_Skel.AnimationName);
    }

    [Fact]
    public void Losing_all_people_fails_the_day_at_once_and_leads_back_to_the_title()
    {
        GameManager_ControlCenter m = StoryDayTests.Play_Day(2);
        // Each admitted infected costs 3: 10 becomes 7, 4, then 1, and the fourth admission below
        // takes people under zero.
        for (int i = 0; i < 3; i++)
        {
            StoryDayTests.Verdict(m, "Button_Pass", 2);
        }
        Program.Run("Button_Pass");
        Program.Run("wait 1.5");
        // The warning sound is found among the active effect sources by clip name; after four more
        // seconds it is inactive again.
        Controller_Audio warning = m.Sound_EffectList.Find(a => a.gameObject.activeSelf && a.GetComponent<AudioSource>().clip.name == "SE_0_Warning");
        Assert.NotNull(warning);
        Program.Run("wait 4");
        Assert.False(warning.gameObject.activeSelf);

        Assert.Contains("Ingame_Close_Character_Talk: \"1일째, 마을이 무너졌다.\"", ScreenText.Read());
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 1");
        Program.Run("Result_Day_Next");
        Program.Run("wait 2");
        // The failed day ends on the ed_2 ending picture.
        Assert.Equal("ed_2", m.m_UI.GameEnd.BG_Sprite.spriteName);
        Program.Run("tap End_Button");
        Assert.True(m.m_UI.GameOpen.New_Game_Button.activeInHierarchy);
        Program.Run("New_Game");
        // A new game after the title starts again from 10 people.
        Assert.Equal(10, m.m_Player_Stat.People);
    }
}
