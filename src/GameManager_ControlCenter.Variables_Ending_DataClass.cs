/*
 * Holds the game controller's inspector settings and runtime state, and plays the end-of-run
 * sequences. EnterPart_Open_C is called once per line of an ending. Each call looks up the ending
 * row for the current day and the talk index held in End_PlayIdx. It checks that row's key and
 * affection conditions against m_Player_Stat and shows the line. It then writes the row's next
 * talk index back into End_PlayIdx so the following call picks up the next row. When no row
 * matches, control passes to Result_Day_C, while Check_Infinity_Ending_Condition either advances
 * infinity mode or shows its game-over screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class GameManager_ControlCenter : MonoBehaviour
{
    #region Variable

    // 인스펙터 설정
    public string Version = "1.0.0";
    public Game_Service m_Game_Service = Game_Service.Internal;
    public bool Ad_Version = true;
    // false면 테스트 값으로 시작하고 데이터 검사를 진행
    public bool Release_Version_Game = true;
    // true면 스테이지가 1초 만에 클리어됨
    public bool Version_Test_Game = false;
    public int Init_Need_People = 5;
    public int Test_Day = 1;
    public int Test_Tutorial = 0;
    public int Test_HasPeople = 10;
    public int Test_NeedPeople = 3;
    public float Test_Time = 60f;
    // -1이면 캐릭터를 무작위로 뽑음
    public int Test_Character_Idx = -1;

    // 씬 오브젝트
    public Controller_UI m_UI;
    public GameManager_DataLoad m_DataLoad;
    public Controller_Sound m_Sound;
    /// <summary>
    /// Starts with three null slots, so the array already has its full length before the inspector
    /// fills it.
    /// </summary>
    public GameObject[] QuestList = new GameObject[3];
    /// <summary>
    /// Built from a twelve-element array of nulls, so the list starts with Count 12 rather than
    /// empty.
    /// </summary>
    public List<UISprite> Infinity_Info = new List<UISprite>(new UISprite[12]);
    public List<Controller_EndingScene> Ending_SceneList = new List<Controller_EndingScene>();
    public List<Controller_Audio> Sound_EffectList = new List<Controller_Audio>();
    public List<Controller_Infinity_Item> Infinity_Store_ItemList = new List<Controller_Infinity_Item>();
    public List<GameObject> Infinity_Ingame_ItemList = new List<GameObject>();

    // 게임 상태
    public Game_State m_Game_State = Game_State.Menu;
    public Game_State temp_State = Game_State.Menu;
    public Game_Mode m_Game_Mode = Game_Mode.Normal;
    /// <summary>
    /// Infinity_Event_Setting sets this for indices 1 to 10 and leaves it unchanged for any other
    /// index, so it keeps Idx_0_Normal until a valid index arrives.
    /// </summary>
    private Infinity_Event m_Infinity_Event = Infinity_Event.Idx_0_Normal;
    public int Infinity_Event_Idx;

    // 플레이 데이터
    public Player_Save_Data m_Play_Save_Data;
    public Player_Stat m_Player_Stat;
    /// <summary>
    /// All six counters start at zero through the constructor.
    /// </summary>
    public Day_Stat m_Day_Stat = new Day_Stat(0, 0, 0, 0, 0, 0);
    public Info_DayData m_DAY;
    /// <summary>
    /// Treated as zero-based: EnterPart_Open_C matches ending rows whose Day equals Stage_PlayIdx +
    /// 1, so stage 0 reads the Day 1 rows.
    /// </summary>
    public int Stage_PlayIdx;
    public int Character_Idx;
    public List<int> Character_IdxList = new List<int>();
    public List<int> Quest_AnswerList = new List<int>();
    public int Need_People;
    public float Time_Left_Enemy;
    public float Time_Total_Enemy;
    public bool Check_Iron_Door_Open;
    public float check_zombie_Draw_Time;
    public bool check_Supervisor;
    public int check_Supervisor_Count;
    /// <summary>
    /// Check_Infinity_Ending_Condition reads this: exactly "People" selects the ed_2 background,
    /// and any other value, including empty, selects ed_1.
    /// </summary>
    public string Game_Over_Reason = string.Empty;
    public bool Game_Clear;

    // 엔딩, 세이브
    public string End_PlayIdx = "Start";
    /// <summary>
    /// Set to true when an ending row closes with "Finish".
    /// </summary>
    public bool End_Reset;
    public int pivot_Ending_Scene_Open;
    /// <summary>
    /// A default of empty string.
    /// </summary>
    public string Game_Data_Open_Type = string.Empty;

    // 무한 모드
    public int Infinity_Stage_PlayIdx;
    public int Infinity_Score;
    public int Infinity_Honor;
    public int Infinity_Decrease_People;
    public int Add_Shield;
    public float Add_People_Percent;
    public List<int> Hint_IdxList = new List<int>();
    public List<int> Infinity_Character_IdxList = new List<int>();
    public int Saved_Infinity_People;
    public int Saved_Infinity_Honor;
    public int Saved_Infinity_Score;
    public bool check_Continue;

    #endregion
    #region Function

    /// <summary>
    /// With check true, this only moves infinity mode on through Next_Set_Infinity(false).
    /// Otherwise it restarts the entry animation, waits one second, and picks the game-over
    /// background from Game_Over_Reason. It then rewires the end button to Restart_In_Option,
    /// reveals the END label, and enables the button half a second later.
    /// </summary>
    IEnumerator Check_Infinity_Ending_Condition(bool check)
    {
        if (check)
        {
            Next_Set_Infinity(false);
        }
        else
        {             
            m_UI.EnterPart.ResetToBeginning();


            // The one-second wait lets the restarted entry animation play before the end screen is
            // filled in.
            yield return new WaitForSeconds(1);
            if (Game_Over_Reason == "People")
            {
                m_UI.GameEnd.BG_Sprite.atlas = FindAtlas("Ending");
                m_UI.GameEnd.BG_Sprite.spriteName = "ed_2";

                // onClick is cleared before the add because EnterPart_Open_C wires the same button
                // to Reset_All; without the clear, both handlers would fire on one click.
                EventDelegate Restart_Delegate = new EventDelegate(this, "Restart_In_Option");
                m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, Restart_Delegate);
            }
            else
            {
                m_UI.GameEnd.BG_Sprite.atlas = FindAtlas("Ending");
                m_UI.GameEnd.BG_Sprite.spriteName = "ed_1";

                EventDelegate Restart_Delegate = new EventDelegate(this, "Restart_In_Option");
                m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, Restart_Delegate);
            }
            // The screen is activated before the label tweens restart, so the label animates from
            // its first frame.
            m_UI.GameEnd.gameObject.SetActive(true);
            m_UI.GameEnd.End_Label.GetComponent<TweenAlpha>().ResetToBeginning();
            m_UI.GameEnd.End_Label.GetComponent<TweenPosition>().ResetToBeginning();
            m_UI.GameEnd.End_Label.SetActive(true);
            // The button appears and becomes clickable only after this half-second pause, so the
            // label animation is already under way when it shows.
            yield return new WaitForSeconds(.5f);
            m_UI.GameEnd.End_Button.GetComponent<UIButton>().enabled = true;
            m_UI.GameEnd.End_Button.SetActive(true);
        }
        yield return null;
    }
        
    /// <summary>
    /// Maps an event index of 1 to 10 onto an Infinity_Event value and shows icon "sd" plus that
    /// index on both the in-game and confirm panels. The confirm label joins two translated texts
    /// with a comma: index n uses texts 118 + 2n and 119 + 2n, so index 6 gives texts 130 and 131.
    /// Any other index changes nothing.
    /// </summary>
    private void Infinity_Event_Setting(int idx)
    {
        // The mapping has to go through this switch, because the enum's declaration order differs
        // from the numbers in its member names; casting idx to Infinity_Event would pick the wrong
        // event.
        switch(idx)
        {
            case 1:
                m_Infinity_Event = Infinity_Event.Idx_1_LastPeople;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd1";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd1";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(120)+","+Translate_Text(121);
                break;
            case 2:
                m_Infinity_Event = Infinity_Event.Idx_2_SpecialInspection;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd2";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd2";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(122)+","+Translate_Text(123);
                break;
            case 3:
                m_Infinity_Event = Infinity_Event.Idx_3_Holiday;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd3";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd3";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(124)+","+Translate_Text(125);
                // The holiday event is the only case here that hides the result screen's store
                // button.
                m_UI.Result.Infinity_Store_Button.SetActive(false);
                break;
            case 4:
                m_Infinity_Event = Infinity_Event.Idx_4_brokenClock;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd4";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd4";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(126)+","+Translate_Text(127);
                // The broken-clock event hides the timer display; no other case here touches it.
                m_UI.Timer.gameObject.SetActive(false);
                break;
            case 5:
                m_Infinity_Event = Infinity_Event.Idx_5_UndefinePeople;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd5";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd5";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(128)+","+Translate_Text(129);
                break;
            case 6:
                m_Infinity_Event = Infinity_Event.Idx_6_SuspicousZombie;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd6";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd6";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(130)+","+Translate_Text(131);
                break;
            case 7:
                m_Infinity_Event = Infinity_Event.Idx_7_Shelter;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd7";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd7";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(132)+","+Translate_Text(133);
                break;
            case 8:
                m_Infinity_Event = Infinity_Event.Idx_8_MixedUp;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd8";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd8";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(134)+","+Translate_Text(135);
                break;
            case 9:
                m_Infinity_Event = Infinity_Event.Idx_9_Hell;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd9";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd9";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(136)+","+Translate_Text(137);
                break;
            case 10:
                m_Infinity_Event = Infinity_Event.Idx_10_HurryUp;
                m_UI.Ingame_Tutorial.Infinity_Ingame_Icon.spriteName = "sd10";
                m_UI.Confirm.Infinity_Event_Icon.spriteName = "sd10";
                m_UI.Confirm.Infinity_Event_Label.text = Translate_Text(138)+","+Translate_Text(139);
                break;
        }
    }

    /// <summary>
    /// Shows one ending line per call, or falls back to the day result when no ending row applies.
    /// A row applies when its day and talk index match, every key condition matches, and every
    /// affection condition holds. The chosen row sets the speaker, text, background, music, event
    /// picture and close behaviour, and stores its next talk index for the following call.
    /// </summary>
    IEnumerator EnterPart_Open_C()
    {
        EndingData ending = null;
        bool check = false;
        EventDelegate Reset_Delegate;
        // The Next button is hidden whenever an ending line is evaluated, whether or not a row
        // ends up matching.
        m_UI.GameEnd.Next_Button.SetActive(false);
        // Rows are scanned in table order and the first one that passes wins. For example, with
        // Stage_PlayIdx 2 and End_PlayIdx "Start", this picks the first passing row with Day 3 and
        // Talk_idx "Start".
        for (int i = 0; i < m_DataLoad.ending.dataArray.Length; i++)
        {
            check = false;
            ending = m_DataLoad.ending.dataArray[i];
            if (ending.Day == (Stage_PlayIdx + 1) && ending.Talk_idx == End_PlayIdx)
            {
                check = true;
                // A "-" in the first slot means the row has no key conditions. Otherwise every
                // listed key must hold exactly its paired value.
                if (ending.Condition_enter[0] != "-")
                {
                    for (int b = 0; b < ending.Condition_enter.Length; b++)
                    {
                        // Find_Key returns an empty string for a key that was never set, so a
                        // condition expecting a real value fails until Set_Key has stored that
                        // key.
                        if (m_Player_Stat.Find_Key(ending.Condition_enter[b]) != ending.Condition_enter_value[b])
                        {
                            check = false;
                            break;
                        }
                    }
                }
                // Each affection entry holds three '/'-separated lists of equal length: names,
                // numbers and comparison marks. For example, names "Belle/Neo", values "3/0" and
                // marks ">=/=" pass only when Belle is at least 3 and Neo is exactly 0.
                if (ending.Favor_enter[0] != "-")
                {
                    for (int b = 0; b < ending.Favor_enter.Length; b++)
                    {
                        // The value and mark lists must have at least as many parts as the name
                        // list, or the indexing below runs past their ends.
                        string[] favor_Names = ending.Favor_enter[b].Split('/');
                        string[] favor_Values = ending.Favor_enter_value[b].Split('/');
                        string[] favor_Marks = ending.Favor_enter_mark[b].Split('/');
                        bool check_Favor = true;
                        // Every pass of this outer loop repeats the same check over all triples,
                        // so check_Favor ends up true only when every triple in the entry holds.
                        for(int s=0;s<favor_Names.Length;s++)
                        {
                            check_Favor = true;
                            for (int q = 0; q < favor_Names.Length; q++)
                            {
                                int favor_Point = 0;
                                // A name outside this list leaves favor_Point at 0, so its comparison is
                                // made against zero affection.
                                switch (favor_Names[q])
                                {
                                    case "Belle":
                                        favor_Point = m_Player_Stat.Favorlist.Belle;
                                        break;
                                    case "Supervisor":
                                        favor_Point = m_Player_Stat.Favorlist.Supervisor;
                                        break;
                                    case "Strength":
                                        favor_Point = m_Player_Stat.Favorlist.Strength;
                                        break;
                                    case "Strength_Official":
                                        favor_Point = m_Player_Stat.Favorlist.Strength_Official;
                                        break;
                                    case "Older_Beggar":
                                        favor_Point = m_Player_Stat.Favorlist.Older_Beggar;
                                        break;
                                    case "Neo":
                                        favor_Point = m_Player_Stat.Favorlist.Neo;
                                        break;
                                    case "Lora_Mom":
                                        favor_Point = m_Player_Stat.Favorlist.Lora_Mom;
                                        break;
                                }
                                // A mark outside these five leaves check_Favor untouched, so that
                                // triple counts as passing. A value that is not an integer makes
                                // int.Parse throw.
                                switch (favor_Marks[q])
                                {
                                    case ">":
                                        if (favor_Point <= int.Parse(favor_Values[q]))
                                        {
                                            check_Favor = false;                                            
                                        }
                                        continue;
                                    case ">=":
                                        if (favor_Point < int.Parse(favor_Values[q]))
                                        {
                                            check_Favor = false;
                                        }
                                        continue;
                                    case "=":
                                        if (favor_Point != int.Parse(favor_Values[q]))
                                        {
                                            check_Favor = false;
                                        }
                                        continue;
                                    case "<":
                                        if (favor_Point >= int.Parse(favor_Values[q]))
                                        {
                                            check_Favor = false;
                                        }
                                        continue;
                                    case "<=":
                                        if (favor_Point > int.Parse(favor_Values[q]))
                                        {
                                            check_Favor = false;
                                        }
                                        continue;                                    
                                    default:
                                        continue;
                                }
                            }
                            if (check_Favor)
                            {
                                break;
                            }
                        }
                        // A failing affection entry clears check, and nothing sets it back to
                        // true, so one failing entry rejects the whole row.
                        if (!check_Favor)
                        {
                            check = false;
                        }                        
                    }
                  
                }
                
            }

            // Breaking here keeps the matched row in ending. Non-matching rows reset it to null,
            // so it is null after the loop only when nothing matched.
            if (check)
            {
                break;
            }
            else
            {
                ending = null;
            }
        }

        if (!check)
        {
            // No row applies to this day and talk index, so play continues with the day result
            // instead of an ending.
            StartCoroutine(Result_Day_C());
        }
        else
        {
            m_UI.Ingame.SetActive(false);
            m_UI.GameEnd.gameObject.SetActive(true);

            // The entry animation and its one-second wait run only on a sequence's first line, not
            // on every line.
            if (End_PlayIdx == "Start")
            {
                m_UI.EnterPart.ResetToBeginning();
                yield return new WaitForSeconds(1);
            }

            if (ending != null)
            {
                // A row whose talk index is "-" shows no dialogue but still applies its music,
                // sound, event picture and close step below.
                if (ending.Talk_idx == "-")
                {
                    m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                }
                else
                {
                    // Left and Right run the same steps on mirrored sprites, and the name label
                    // moves to that side's position. Any other Position leaves the speakers and
                    // text label as the previous line left them.
                    switch (ending.Position)
                    {
                        case "Left":
                            m_UI.GameEnd.LeftSide.atlas = FindAtlas(ending.Character_atlas);
                            // A "-" sprite shows the "Dot" placeholder in white with alpha 01 of
                            // FF. The slot is filled this way without showing a visible character.
                            if (ending.Character_spritename == "-")
                            {
                                m_UI.GameEnd.LeftSide.spriteName = "Dot";
                                m_UI.GameEnd.LeftSide.color = GeneralClass.HexToColor("FFFFFF01");
                                m_UI.GameEnd.LeftSide.MakePixelPerfect();
                            }
                            else
                            {
                                m_UI.GameEnd.LeftSide.spriteName = ending.Character_spritename;
                                m_UI.GameEnd.LeftSide.color = GeneralClass.HexToColor("FFFFFFFF");
                                m_UI.GameEnd.LeftSide.MakePixelPerfect();
                            }
                            m_UI.GameEnd.CharacterName.text = Translate_Text(ending.Character_name);
                            m_UI.GameEnd.CharacterName.transform.localPosition = new Vector3(-356, 101, 0);

                            // The fade-in runs only when this side was hidden and the row names a
                            // real sprite. A speaker already on screen switches sprite at once,
                            // without a fade.
                            if (!m_UI.GameEnd.LeftSide.gameObject.activeSelf && ending.Character_spritename != "-")
                            {
                                m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                                yield return new WaitForSeconds(.5f);
                                m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().from = 0;
                                m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().to = 1;
                                m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                                m_UI.GameEnd.LeftSide.gameObject.SetActive(true);
                                yield return new WaitForSeconds(1);
                            }

                            m_UI.GameEnd.TextLabel.gameObject.SetActive(true);
                            m_UI.GameEnd.TextLabel.text = Translate_Text(ending.Ko);
                            m_UI.GameEnd.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                            // The other speaker is dimmed to gray to mark who is talking. The
                            // "Dot" placeholder is excluded because gray is fully opaque and would
                            // make it visible.
                            if (m_UI.GameEnd.RightSide.gameObject.activeSelf && m_UI.GameEnd.RightSide.spriteName != "Dot")
                            {
                                m_UI.GameEnd.RightSide.color = Color.gray;
                            }

                            m_UI.GameEnd.BG_Sprite.atlas = FindAtlas(ending.Background_atlas);
                            if (ending.Background_spritename == "-")
                            {
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(false);
                            }
                            else
                            {
                                // The fade restarts only when the background actually changes, so
                                // consecutive lines on the same background do not flash.
                                if (ending.Background_spritename != m_UI.GameEnd.BG_Sprite.spriteName)
                                {
                                    m_UI.GameEnd.BG_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                                }
                                m_UI.GameEnd.BG_Sprite.spriteName = ending.Background_spritename;
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(true);
                            }
                            break;

                        case "Right":
                            m_UI.GameEnd.RightSide.atlas = FindAtlas(ending.Character_atlas);
                            if (ending.Character_spritename == "-")
                            {
                                m_UI.GameEnd.RightSide.spriteName = "Dot";
                                m_UI.GameEnd.RightSide.color = GeneralClass.HexToColor("FFFFFF01");
                                m_UI.GameEnd.RightSide.MakePixelPerfect();
                            }
                            else
                            {
                                m_UI.GameEnd.RightSide.spriteName = ending.Character_spritename;
                                m_UI.GameEnd.RightSide.color = GeneralClass.HexToColor("FFFFFFFF");
                                m_UI.GameEnd.RightSide.MakePixelPerfect();
                            }
                            m_UI.GameEnd.CharacterName.text = Translate_Text(ending.Character_name);
                            m_UI.GameEnd.CharacterName.transform.localPosition = new Vector3(286, 101, 0);

                            if (!m_UI.GameEnd.RightSide.gameObject.activeSelf && ending.Character_spritename != "-")
                            {
                                m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                                yield return new WaitForSeconds(.5f);
                                m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().from = 0;
                                m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().to = 1;
                                m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                                m_UI.GameEnd.RightSide.gameObject.SetActive(true);
                                yield return new WaitForSeconds(1);
                            }

                            m_UI.GameEnd.TextLabel.gameObject.SetActive(true);
                            m_UI.GameEnd.TextLabel.text = Translate_Text(ending.Ko);
                            m_UI.GameEnd.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                            if (m_UI.GameEnd.LeftSide.gameObject.activeSelf && m_UI.GameEnd.LeftSide.spriteName != "Dot")
                            {
                                m_UI.GameEnd.LeftSide.color = Color.gray;
                            }

                            m_UI.GameEnd.BG_Sprite.atlas = FindAtlas(ending.Background_atlas);
                            if (ending.Background_spritename == "-")
                            {
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(false);
                            }
                            else
                            {
                                if (ending.Background_spritename != m_UI.GameEnd.BG_Sprite.spriteName)
                                {
                                    m_UI.GameEnd.BG_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                                }
                                m_UI.GameEnd.BG_Sprite.spriteName = ending.Background_spritename;
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(true);
                            }
                            break;

                        default:
                            break;
                    }
                }

                // Music and the sound effect are requested for every shown row, including rows
                // without dialogue.
                m_Sound.Audio_Play_BG_String(ending.Bg_play);
                Effect_Sound_Play(ending.Sf_play, -1);
                // A "-" hides the event picture. A new picture replays its fade and slide
                // animations, while the same picture as before stays put without replaying.
                if (ending.Event_spritename != "-")
                {
                    if (ending.Event_spritename != m_UI.GameEnd.Event_01.spriteName)
                    {
                        m_UI.GameEnd.Event_01.atlas = FindAtlas(ending.Event_atlas);
                        m_UI.GameEnd.Event_01.spriteName = ending.Event_spritename;
                        m_UI.GameEnd.Event_01.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.GameEnd.Event_01.GetComponent<TweenPosition>().ResetToBeginning();
                    }
                    m_UI.GameEnd.Event_01.gameObject.SetActive(true);
                }
                else
                {
                    m_UI.GameEnd.Event_01.gameObject.SetActive(false);
                }

                // The cursor advances before the close step, so Finish and Finish_Event rows also
                // leave End_PlayIdx at their Next_talk_idx.
                End_PlayIdx = ending.Next_talk_idx;

                // Left and Right fade out that speaker first and only then show TypeWrite_Button,
                // so the player cannot advance during the one-second fade.
                switch (ending.Close)
                {
                    case "Right":
                        m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                        m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().from = 1;
                        m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().to = 0;
                        m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                        yield return new WaitForSeconds(1);
                        m_UI.GameEnd.TypeWrite_Button.SetActive(true);
                        m_UI.GameEnd.RightSide.gameObject.SetActive(false);
                        break;
                    case "Left":
                        m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                        m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().from = 1;
                        m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().to = 0;
                        m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                        yield return new WaitForSeconds(1);
                        m_UI.GameEnd.TypeWrite_Button.SetActive(true);
                        m_UI.GameEnd.LeftSide.gameObject.SetActive(false);
                        break;
                    // Finish ends the game. It shows END and wires the end button to Reset_All. It
                    // marks the save as cleared and records this ending.
                    case "Finish":
                        m_Game_State = Game_State.End;
                        m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                        m_UI.GameEnd.RightSide.gameObject.SetActive(false);
                        m_UI.GameEnd.LeftSide.gameObject.SetActive(false);
                        m_UI.GameEnd.TypeWrite_Button.SetActive(false);
                        m_UI.GameEnd.End_Label.GetComponent<UILabel>().text = "END";
                        m_UI.GameEnd.End_Label.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.GameEnd.End_Label.GetComponent<TweenPosition>().ResetToBeginning();
                        m_UI.GameEnd.End_Label.SetActive(true);

                        yield return new WaitForSeconds(.5f);

                        Reset_Delegate = new EventDelegate(this, "Reset_All");
                        m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                        EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, Reset_Delegate);

                        m_UI.GameEnd.End_Button.GetComponent<UIButton>().enabled = true;
                        m_UI.GameEnd.End_Button.SetActive(true);
                        m_Play_Save_Data.Game_Clear = true;
                        m_UI.Infinity_Play_Button.SetActive(true);
                        End_Reset = true;
                        // IndexOf keeps the clear list free of duplicates, so reaching the same
                        // ending again does not add a second entry.
                        if (m_Play_Save_Data.Game_ClearList.IndexOf(ending.Ending_idx) == -1)
                        {
                            m_Play_Save_Data.Game_ClearList.Add(ending.Ending_idx);
                        }
                        break;
                    // Finish_Event hides both result and ending screens and hands control to
                    // Next_Day. yield break stops the coroutine at once.
                    case "Finish_Event":
                        m_UI.Result_Day.gameObject.SetActive(false);
                        m_UI.GameEnd.gameObject.SetActive(false);
                        Next_Day();
                        yield break;
                    default:
                        // Any other close value, including empty or "-", just shows
                        // TypeWrite_Button and waits for the player to request the next line.
                        m_UI.GameEnd.TypeWrite_Button.SetActive(true);
                        break;
                }
                yield return null;
            }
        }
    }

    #endregion

    #region DataClass


    /// <summary>
    /// Per-day counters of people and zombies let through or refused, plus reputation and the
    /// needed head count, all set through the constructor.
    /// </summary>
    public class Day_Stat
    {
        public int People_Pass;
        public int People_Fail;
        public int Zombie_Pass;
        public int Zombie_Fail;
        public int Reputation;
        public int Need_People;

        public Day_Stat(int people_p, int people_f, int zombie_p, int zombie_f, int reputation, int need_people)
        {
            People_Pass = people_p;
            People_Fail = people_f;
            Zombie_Pass = zombie_p;
            Zombie_Fail = zombie_f;
            Reputation = reputation;
            Need_People = need_people;
        }
    }

    /// <summary>
    /// One named string flag in Player_Stat.Keylist; the ending conditions in EnterPart_Open_C
    /// compare these values.
    /// </summary>
    [System.Serializable]
    public class Key
    {
        public string Key_Name;
        public string Key_Value;
        public Key(string key_name, string key_value)
        {
            Key_Name = key_name;
            Key_Value = key_value;
        }
        /// <summary>
        /// Copies both strings into this instance, so the two Key objects stay separate.
        /// </summary>
        public void Copy(Key key)
        {
            Key_Name = key.Key_Name;
            Key_Value = key.Key_Value;
        }
    }

    /// <summary>
    /// Top-level save record: the selected slot, every slot's Player_Stat, language, clear state
    /// and sound switches.
    /// </summary>
    [System.Serializable]
    public class Player_Save_Data
    {
        public int Select_Play_Data;
        public List<Player_Stat> Play_DataList;
        public string Language = "Kr";
        public List<int> Game_ClearList = new List<int>();
        public bool Game_Clear = false;
        public bool Sound_BG = true;
        public bool Sound_SF = true;
        /// <summary>
        /// The lists are stored as passed, not copied, so later changes to the caller's lists show
        /// up in this save.
        /// </summary>
        public Player_Save_Data(int select_play_data, List<Player_Stat> play_datalist, string language ,bool game_clear, List<int> game_clearlist, bool sound_bg, bool sound_sf)
        {
            Select_Play_Data = select_play_data;
            Play_DataList = play_datalist;
            Language = language;
            Game_Clear = game_clear;
            Game_ClearList = game_clearlist;
            Sound_BG = sound_bg;
            Sound_SF = sound_sf;
        }
    }

    /// <summary>
    /// Progress for one save slot: day, people, reputation, tutorial step, language, affection
    /// points and named keys.
    /// </summary>
    [System.Serializable]
    public class Player_Stat
    {
        public int Day;
        public int People;
        public int Reputation;
        public int Tutorial;
        public string Language;
        public Favor Favorlist;
        public List<Key> Keylist = new List<Key>();
        public bool Sound_BG_Switch = true;
        public bool Sound_SF_Switch = true;
        /// <summary>
        /// The favor and key list are kept by reference; Player_Stat_Copy is the method that copies
        /// values.
        /// </summary>
        public Player_Stat(int tutorial ,int day, int people, int reputation, string language, Favor favor, List<Key> keylist)
        {
            Tutorial = tutorial;
            Day = day;
            People = people;
            Reputation = reputation;
            Language = language;
            Favorlist = favor;
            Keylist = keylist;
        }
        /// <summary>
        /// Overwrites this slot's values with t_Data's. Favorlist must already exist, because
        /// Favor.Copy writes into it rather than replacing it.
        /// </summary>
        public void Player_Stat_Copy(Player_Stat t_Data)
        {
            Tutorial = t_Data.Tutorial;
            Day = t_Data.Day;
            People = t_Data.People;
            Reputation = t_Data.Reputation;
            Language = t_Data.Language;
            Favorlist.Copy(t_Data.Favorlist);
            Copy_KeyList(t_Data.Keylist);

        }
        /// <summary>
        /// Updates the first key with this name or appends a new one. Keys added only through this
        /// method therefore stay unique by name.
        /// </summary>
        public void Set_Key(string keyName, string value)
        {
            Key t_Find = Keylist.Find(obj => obj.Key_Name == keyName);
            if (t_Find != null)
            {
                t_Find.Key_Value = value;
            }
            else
            {
                Keylist.Add(new Key(keyName, value));
            }

        }
        /// <summary>
        /// A missing key yields string.Empty, never null.
        /// </summary>
        public string Find_Key(string keyName)
        {
            Key t_Find = Keylist.Find(obj => obj.Key_Name == keyName);
            string t_return = string.Empty;
            if (t_Find != null)
            {
                t_return = t_Find.Key_Value;
            }

            return t_return;
        }
        /// <summary>
        /// The stored key with the same name is removed.
        /// </summary>
        public void Delete_Key(Key key)
        {
            // Find returns only the first key with that name, so one call removes at most one
            // entry.
            Key t_Find = Keylist.Find(obj => obj.Key_Name == key.Key_Name);
            if (t_Find != null)
            {
                Keylist.Remove(t_Find);
            }
        }

        /// <summary>
        /// Builds new Key objects, so the two stats never share keys. Clear runs first, so passing
        /// this object's own Keylist leaves it empty.
        /// </summary>
        public void Copy_KeyList(List<Key> key)
        {
            Keylist.Clear();
            foreach (Key k in key)
            {
                Key t_Key = new Key(string.Empty, string.Empty);
                t_Key.Copy(k);
                Keylist.Add(t_Key);
            }
        }
    }
    /// <summary>
    /// Affection points per character. The field names match the strings EnterPart_Open_C switches
    /// on when it reads favor conditions.
    /// </summary>
    [System.Serializable]
    public class Favor
    {
        public int Belle;
        public int Supervisor;
        public int Strength;
        public int Strength_Official;
        public int Older_Beggar;
        public int Neo;
        public int Lora_Mom;

        public Favor(int b, int s, int st, int sto, int o, int n, int l)
        {
            Belle = b;
            Supervisor = s;
            Strength = st;
            Strength_Official = sto;
            Older_Beggar = o;
            Neo = n;
            Lora_Mom = l;
        }
        public void Copy(Favor t)
        {
            Belle = t.Belle;
            Supervisor = t.Supervisor;
            Strength = t.Strength;
            Strength_Official = t.Strength_Official;
            Older_Beggar = t.Older_Beggar;
            Neo = t.Neo;
            Lora_Mom = t.Lora_Mom;
        }
    }

    public enum Game_Service
    {
        Internal,
        Japan
    }

    /// <summary>
    /// The current stage of the game flow. EnterPart_Open_C sets End when an ending finishes.
    /// </summary>
    public enum Game_State
    {
        Game_Openning,
        Menu,
        Tutorial,
        Day_Openning,
        Day_Next_Openning_Wait,
        Day_Next_Openning_Ing,
        Play,
        Play_Event,
        Day_Closing,
        Result_Judge,
        Result_Day,
        Result_Day_Judge,
        Option,
        End,
        Quest_Answer,
    }

    public enum Game_Mode
    {
        Normal,
        Infinity,
    }
    /// <summary>
    /// The declaration order does not follow the numbers in the names; for example, Idx_9_Hell has
    /// underlying value 1. Compare events by name, not by their integer value.
    /// </summary>
    enum Infinity_Event
    {
        Idx_0_Normal,
        Idx_9_Hell,
        Idx_1_LastPeople,
        Idx_3_Holiday,
        Idx_6_SuspicousZombie,
        Idx_7_Shelter,
        Idx_4_brokenClock,
        Idx_5_UndefinePeople,
        Idx_8_MixedUp,
        Idx_2_SpecialInspection,
        Idx_10_HurryUp,
    }
    #endregion
}
