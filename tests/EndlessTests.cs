/*
 * Plays the endless mode through Program.Run commands. It covers entry without internet, a run
 * with the store, an ad-backed continue and game over, the move to the next stage, the per-stage
 * headcount, time and loss, the store items and the stage events. Endless opens a new save with
 * the network reachable and waits out the mode's opening. Stage_Start fixes who arrives first, so
 * each verdict's outcome is known.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class EndlessTests
{
    static GameManager_ControlCenter Endless(params string[] settings)
    {
        // Each Prepend puts its item in front, so the save folder comes first, then the network
        // setting, then the caller's settings.
        GameManager_ControlCenter m = Program.Start(settings.Prepend("internetReachability=ReachableViaLocalAreaNetwork").Prepend(StartTests.NewSaveFolder()).ToArray());
        Program.Run("Set_Infinity");
        Program.Run("wait 1.5");
        return m;
    }

    // Starts the stage with the character of row idx as the first arrival.
    static void Stage_Start(GameManager_ControlCenter m, int idx)
    {
        m.Character_IdxList = new List<int> { idx };
        Program.Run("Stage_Start");
    }

    [Fact]
    public void Endless_mode_plays_a_stage_with_the_store_a_continue_and_game_over()
    {
        GameManager_ControlCenter m = Program.Start(StartTests.NewSaveFolder(), "internetReachability=NotReachable");
        Program.Run("Set_Infinity");
        // Without internet, Set_Infinity shows the Connect_Internet panel and the mode stays
        // Normal.
        Assert.True(m.m_UI.GameOpen.Connect_Internet.activeSelf);
        Assert.Equal(GameManager_ControlCenter.Game_Mode.Normal, m.m_Game_Mode);

        int ads = Advertisement.shownCount;
        m = Endless();
        // Entering endless mode shows exactly one ad, and stage 0 asks for 5 people in 50 seconds
        // with five info entries.
        Assert.Equal(ads + 1, Advertisement.shownCount);
        Assert.Equal(5, m.Infinity_Info.Count(i => i.gameObject.activeSelf));
        Assert.Equal("0/5", m.m_UI.People_Need_Label.text);
        Assert.Equal(50f, m.Time_Left_Enemy);
        Stage_Start(m, 0);
        for (int i = 0; i < 5; i++)
        {
            StoryDayTests.Verdict(m, "Button_Pass");
        }
        // Five passes meet the need of five, and waiting 50 seconds runs out the stage's time.
        Program.Run("wait 50");
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 1");
        Program.Run("Result_Day_Next");
        Program.Run("wait 1.5");
        Assert.Equal(1, m.Infinity_Stage_PlayIdx);

        Program.Run("Store_Open");
        Assert.Contains("Infinity_Honor: \"5\"", ScreenText.Read());
        // The store shows 5 honour and 3 remain after the tap, so item 2 costs 2 here, and its
        // in-game object is shown.
        Program.Run("tap 5_Store_Item 2");
        Assert.Equal(3, m.Infinity_Honor);
        Assert.True(m.Infinity_Ingame_ItemList[2].activeSelf);
        Stage_Start(m, 2);
        StoryDayTests.Verdict(m, "Button_Pass");
        Assert.Equal(15, m.m_Player_Stat.People);

        Program.Run("wait 60");
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 1");
        // With one pass in 60 seconds a continue is offered. A skipped ad leaves the result screen
        // open, and a finished ad continues the run.
        Assert.True(m.m_UI.Result_Day.Continue_Button.activeSelf);
        Advertisement.showResult = ShowResult.Skipped;
        Program.Run("Next_Set_Infinity true");
        Advertisement.showResult = ShowResult.Finished;
        Assert.True(m.m_UI.Result_Day.gameObject.activeSelf);
        Program.Run("Next_Set_Infinity true");
        Program.Run("wait 1.5");
        Assert.Equal(new[] { 15, 5 }, new[] { m.m_Player_Stat.People, m.Infinity_Honor });

        Stage_Start(m, 0);
        Program.Run("wait 60");
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 1");
        // The second failure offers no continue, so Result_Day_Next leads to the ending with the
        // ed_1 background; after End_Button, endless mode can be entered again.
        Assert.False(m.m_UI.Result_Day.Continue_Button.activeSelf);
        Program.Run("Result_Day_Next");
        Program.Run("wait 2");
        Assert.Equal("ed_1", m.m_UI.GameEnd.BG_Sprite.spriteName);
        Program.Run("tap End_Button");
        Program.Run("Set_Infinity");
        Assert.Equal(GameManager_ControlCenter.Game_Mode.Infinity, m.m_Game_Mode);
    }

    [Fact]
    public void A_cleared_stage_leads_to_the_next_with_new_hints()
    {
        GameManager_ControlCenter m = Endless("Version_Test_Game=true");
        List<int> hints = new List<int>(m.Hint_IdxList);
        Program.Run("Stage_Start");
        Assert.Contains(m.Character_Idx, m.Infinity_Character_IdxList);
        Program.Run("wait 4");
        Program.Run("Ingame_Close_Skip");
        Program.Run("wait 1");
        m.Version_Test_Game = false;
        Program.Run("Result_Day_Next");
        Program.Run("wait 1.5");
        Assert.Equal(1, m.Infinity_Stage_PlayIdx);
        Assert.Equal(6, m.Hint_IdxList.Count);
        // Stage 1 has six hints, three to five of them kept from stage 0, and needs 6 people in 47
        // seconds against 5 in 50.
        Assert.InRange(hints.Intersect(m.Hint_IdxList).Count(), 3, 5);
        Assert.Equal(6, m.Infinity_Info.Count(i => i.gameObject.activeSelf));
        Assert.Equal(new object[] { 6, 47f }, new object[] { m.Need_People, m.Time_Left_Enemy });
    }

    [Theory]
    [InlineData(4, 11, 62f, 2)]
    [InlineData(7, 15, 77f, 3)]
    [InlineData(20, 25, 110f, 11)]
    [InlineData(30, 25, 105f, 17)]
    public void Stage_formulas_set_headcount_time_and_loss(int stage, int need, float time, int decrease)
    {
        // The index is set one below the stage the case names, and Next_Set_Infinity sets that
        // stage up. Stage 20 needs 25 in 110 s, and stage 30 still needs 25 but gets 105 s. Event
        // 1 adds 5 to the need from stage 10.
        GameManager_ControlCenter m = Endless();
        m.Infinity_Stage_PlayIdx = stage - 1;
        Program.Run("Next_Set_Infinity");
        Assert.Equal(m.Infinity_Event_Idx == 1 && stage >= 10 ? need + 5 : need, m.Need_People);
        Assert.Equal(time, m.Time_Total_Enemy);
        Assert.Equal(decrease, m.Infinity_Decrease_People);
    }

    [Fact]
    public void Store_items_apply_once_and_only_with_enough_honour()
    {
        GameManager_ControlCenter m = Endless();
        Program.Run("Store_Open");
        // Before any honour is added, tapping item 0 leaves its check mark hidden.
        Program.Run("tap 5_Store_Item 0");
        Assert.False(m.Infinity_Store_ItemList[0].Item_Check.activeSelf);

        m.Infinity_Honor = 20;
        for (int i = 0; i < 4; i++)
        {
            Program.Run("tap 5_Store_Item " + i);
        }
        // With 20 honour the four items cost 14 together, leaving 6.
        Assert.Equal(6, m.Infinity_Honor);
        Assert.Equal(new object[] { 60f, 60f, 3, 1, 20f }, new object[] { m.Time_Left_Enemy, m.Time_Total_Enemy, m.Need_People, m.Add_Shield, m.Add_People_Percent });
        Assert.All(m.Infinity_Store_ItemList, item => Assert.Equal(Color.gray, item.Item_Sprite.color));
        // A second tap on a bought item takes no honour and adds no second shield.
        Program.Run("tap 5_Store_Item 2");
        Assert.Equal(new[] { 6, 1 }, new[] { m.Infinity_Honor, m.Add_Shield });

        // The shield takes the first miss whole; the next one costs people.
        Stage_Start(m, 2);
        StoryDayTests.Verdict(m, "Button_Pass", 2);
        Assert.Equal(new[] { 10, 0 }, new[] { m.m_Player_Stat.People, m.Add_Shield });
        StoryDayTests.Verdict(m, "Button_Pass", 2);
        // The second miss costs 3 people, from 10 to 7.
        Assert.Equal(7, m.m_Player_Stat.People);
    }

    [Fact]
    public void Events_from_stage_eleven_hold_their_effects()
    {
        GameManager_ControlCenter m = Endless();
        // The fixed seed makes the event draws repeat on every run. The loop stops once all seven
        // listed events have been seen, and the default branch skips any other event without
        // counting it.
        Random.InitState(1);
        HashSet<int> seen = new HashSet<int>();
        for (int i = 0; i < 100 && seen.Count < 7; i++)
        {
            // Each pass resets the index to 10 and so sets up stage 11. The 50 people give a known
            // start, so event 7 leaves 42 and event 9 leaves 34 after one pass.
            m.Infinity_Stage_PlayIdx = 10;
            Program.Run("Next_Set_Infinity");
            Program.Run("wait 1.5");
            m.m_Player_Stat.People = 50;
            int idx = m.Infinity_Event_Idx;
            Assert.Contains("Infinity_Event_Icon: [sd" + idx + "]", ScreenText.Read());
            float time = m.Time_Left_Enemy;
            // The timer is hidden only under event 4.
            Assert.Equal(idx != 4, m.m_UI.Timer.gameObject.activeSelf);
            switch (idx)
            {
                case 1:
                    Assert.Equal(26, m.Need_People);
                    break;
                case 2:
                    Stage_Start(m, 2);
                    StoryDayTests.Verdict(m, "Button_Pass");
                    Assert.True(time - m.Time_Left_Enemy >= 5f);
                    break;
                case 3:
                    Assert.False(m.m_UI.Result.Infinity_Store_Button.activeSelf);
                    break;
                case 4:
                    break;
                case 7:
                    Stage_Start(m, 0);
                    StoryDayTests.Verdict(m, "Button_Pass");
                    Assert.Equal(42, m.m_Player_Stat.People);
                    break;
                case 8:
                    Controller_Ingame_Tutorial ui = m.m_UI.Ingame_Tutorial;
                    // The x positions are compared sorted, so which button stands where is not
                    // checked.
                    Assert.Equal(new[] { -210f, -51f, 105f }, new[] { ui.Button_Pass, ui.Button_Stop, ui.Button_Iron }.Select(b => b.transform.localPosition.x).OrderBy(x => x));
                    break;
                case 9:
                    Stage_Start(m, 2);
                    StoryDayTests.Verdict(m, "Button_Pass");
                    Assert.Equal(34, m.m_Player_Stat.People);
                    break;
                default:
                    continue;
            }
            seen.Add(idx);
        }
        Assert.Equal(7, seen.Count);
    }
}
