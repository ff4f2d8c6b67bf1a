/*
 * Holds the start-up checks and the `NewSaveFolder` helper that every other test file uses for a
 * fresh save location. One test checks the title screen, the pools built at start, and the first
 * PlayerData.dat. It then edits that file and restarts to show the saved list and language
 * survive. The other test runs the data check on intact data and then on a changed character row.
 * Parallel runs are turned off for the assembly, because tests set static state such as
 * `Application.systemLanguage` and `Engine.Reset`.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    public static string NewSaveFolder()
    {
        // A new Guid per call gives each test its own folder, so no test reads a PlayerData.dat
        // left by another.
        return "persistentDataPath=" + Path.Combine(Path.GetTempPath(), "checkpoint-test-" + Guid.NewGuid());
    }

    [Fact]
    public void Start_shows_the_title_builds_the_pools_and_keeps_the_save_across_starts()
    {
        string save = NewSaveFolder();
        GameManager_ControlCenter m = Program.Start(save, "systemLanguage=English");

        string screen = ScreenText.Read();
        Assert.Contains("Version: \"1.0.0\"", screen);
        Assert.Contains("Infinity_Play_Button", screen);
        Assert.Equal(6, m.m_UI.GameOpen.Ending_Pool.childCount);
        Assert.Equal(50, m.m_Sound.Sound_Pool.childCount);
        Assert.All(m.Sound_EffectList, a => Assert.False(a.gameObject.activeSelf));
        Assert.Equal(4, m.Infinity_Store_ItemList.Count);
        Assert.Equal("More time\n(10s)", m.Infinity_Store_ItemList[0].Item_Label.text);
        Assert.Equal("3", m.Infinity_Store_ItemList[0].Item_Count_Label.text);
        Assert.Equal("Item_Time", m.Infinity_Store_ItemList[0].Item_Sprite.spriteName);
        Assert.All(m.Infinity_Ingame_ItemList, i => Assert.False(i.activeSelf));

        GameManager_ControlCenter.Player_Save_Data saved = GeneralClass.Data_Load<GameManager_ControlCenter.Player_Save_Data>("PlayerData.dat");
        // A new save has three slots, each with Day -1 for empty.
        Assert.Equal(new[] { -1, -1, -1 }, saved.Play_DataList.Select(p => p.Day));
        Assert.Equal("En", saved.Language);

        saved.Game_ClearList.Add(2);
        GeneralClass.Data_Save("PlayerData.dat", saved);
        // The restart uses a Korean system, yet Language stays "En", so a saved language wins over
        // the system one.
        m = Program.Start(save, "systemLanguage=Korean");
        Assert.Equal(new[] { 2 }, m.m_Play_Save_Data.Game_ClearList);
        Assert.Equal("En", m.m_Play_Save_Data.Language);
    }

    [Fact]
    public void Data_check_names_each_character_whose_questions_and_talks_differ()
    {
        // With `Release_Version_Game` false, the start writes its data check to Data.txt;
        // unchanged data gives no "Not match" line.
        Program.Start(NewSaveFolder(), "Release_Version_Game=false");
        Assert.DoesNotContain("Not match", File.ReadAllText(GeneralClass.AndroidPath("Data.txt")));

        // After the reset, a manager is built by hand so row 3 can be altered before the first
        // `Engine.Step` runs the check; the report names that row as Idx 3.
        Engine.Reset();
        GameManager_ControlCenter m = new GameObject("GameManager").AddComponent<GameManager_ControlCenter>();
        m.Release_Version_Game = false;
        m.m_DataLoad.info_Character.dataArray[3].Talk = new int[] { 0 };
        Engine.Step(0.02f);
        Assert.Contains("Day : 0 Idx : 3 Not match character Quest and Talk", File.ReadAllText(GeneralClass.AndroidPath("Data.txt")));
    }
}
