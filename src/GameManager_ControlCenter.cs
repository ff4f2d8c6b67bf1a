/*
 * Runs each day of a gate-keeping game. A day is set up, shown on an info screen, and then the
 * game presents characters one at a time with question buttons. Each admit or refuse choice is
 * judged, and the day closes when the timer empties or the headcount reaches zero. Control flows
 * from New_Game or Next_Day through Stage_Init and Stage_Wait, then Stage_Start and
 * Next_Stage_Set. Button_Pass and Button_Stop lead to Next_Stage_Animation, which either loops
 * back to Next_Stage_Set or goes to Game_Over_Effect. A timeout in Update goes to Game_Over, then
 * Ingame_Close_Skip, Result_Day_C and Result_Day_Next. m_Game_State gates everything: the clock
 * only drains in Play or Quest_Answer, and the buttons only act in Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager_ControlCenter : MonoBehaviour
{
    /// <summary>
    /// The engine starts the game here once the scene's references are in place.
    /// </summary>
    void Awake()
    {
        // 질문 버튼은 인게임 화면에, 무한 모드 소식은 소식지에 붙어있음
        foreach (GameObject quest in QuestList)
        {
            // Assigning Transform.parent keeps each button's world position, so the buttons stay
            // where they were placed while now showing and hiding with the in-game root.
            quest.transform.parent = m_UI.Ingame.transform;
        }
        foreach (UISprite info in Infinity_Info)
        {
            info.transform.parent = m_UI.Confirm.Infinity_Info.transform;
        }
    }

    /// <summary>
    /// Start runs after every Awake, so the reparenting above is done before Game_Set runs.
    /// </summary>
    void Start()
    {
        Game_Set();
    }

    /// <summary>
    /// During play the timer runs down; when it is out the day ends through Game_Over.
    /// </summary>
    void Update()
    {
        // The clock is frozen in Result_Judge, so judging animations cost no time, and it is also
        // frozen in Menu and both result states.
        if (m_Game_State == Game_State.Play || m_Game_State == Game_State.Quest_Answer)
        {
            Time_Left_Enemy -= Time.deltaTime;
            // Time_Total_Enemy is set by Stage_Info_Set as the denominator; for example, 30 s left
            // of 60 gives a half-filled bar.
            m_UI.Timer.fillAmount = Time_Left_Enemy / Time_Total_Enemy;
            // This fires on every frame that time is at or below zero until the state changes, but
            // Game_Over_C switches the state on its first step and Update then skips this block,
            // so only one day end starts.
            if (Time_Left_Enemy <= 0)
            {
                Game_Over();
            }
        }
    }

    // 새 게임 버튼
    public void New_Game()
    {
        // Only Language is carried over from the old stat; the favor values and the key list start
        // fresh. m_Player_Stat must already exist when this runs.
        m_Player_Stat = new Player_Stat(0, 0, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key>());
        // In Normal mode, index 0 makes Stage_Info_Set read the first row of the day table.
        Stage_PlayIdx = 0;
        // Menu keeps the timer still and the Pass and Stop buttons inert until Next_Stage_Set sets
        // Play.
        m_Game_State = Game_State.Menu;
        m_UI.Title.gameObject.SetActive(false);
        m_UI.Ingame.SetActive(true);
        // Stage_Init runs before the one-second wait in Stage_Wait, so the labels and timer are
        // correct before the info screen appears.
        Stage_Init();
        StartCoroutine(Stage_Wait());
    }

    /// <summary>
    /// Puts back what the previous stage changed, then sets the stage's headcount and timer.
    /// </summary>
    private void Stage_Init()
    {
        m_Infinity_Event = Infinity_Event.Idx_0_Normal;
        m_UI.Timer.gameObject.SetActive(true);
        // An empty list makes Character_Set refill from the day's roster when it draws the first
        // character.
        Character_IdxList = new List<int>();
        // This counter of misses for the day is read by Game_Over_Effect to adjust supervisor
        // favor.
        check_Supervisor_Count = 0;

        Stage_Info_Set(Stage_PlayIdx);

        m_UI.Timer.fillAmount = 1f;
        // For example, Need_People 12 shows "0/12", or "?/12" when event 5 hides the tally.
        m_UI.People_Need_Label.text = (m_Infinity_Event == Infinity_Event.Idx_5_UndefinePeople ? "?" : "0") + "/" + Need_People;
        m_UI.Ingame_Tutorial.Ingame_Close.SetActive(false);
        m_UI.Character.gameObject.SetActive(false);
        m_UI.Result_Day.gameObject.SetActive(false);
        UI_Data_Show();
    }

    // 하루 시작 전 안내 화면 띄우기
    private IEnumerator Stage_Wait()
    {
        // The intro tween restarts, then after one second the endless-mode panels and buttons are
        // hidden and the normal result button is shown.
        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1.0f);

        m_UI.Confirm.Infinity_Store.SetActive(false);
        m_UI.Confirm.Infinity_Info.SetActive(false);
        m_UI.Confirm.Infinity_Event.SetActive(false);
        m_UI.Result.Infinity_Button.SetActive(false);
        m_UI.Result.Infinity_Store_Button.SetActive(false);
        m_UI.Result.Normal_Button.SetActive(true);

        m_UI.Confirm.Info.SetActive(true);
        m_UI.Confirm.Paper.SetActive(true);
        m_UI.Ingame.SetActive(true);
        m_UI.Confirm.gameObject.SetActive(true);
        m_UI.Confirm.Info_OpenButton.SetActive(true);
        m_UI.Confirm.Info_OptionButton.SetActive(true);
        m_UI.Ingame_Tutorial.Button_Option.SetActive(true);

        m_UI.GameEnd.gameObject.SetActive(false);
        m_UI.GameOpen.gameObject.SetActive(false);
        m_UI.Ingame_Tutorial.Infinity_UI.SetActive(false);
    }

    // 안내 화면을 닫고 첫 손님을 부름
    public void Stage_Start()
    {
        // The timer only starts once Next_Stage_Set switches the state to Play.
        m_UI.Confirm.gameObject.SetActive(false);
        Next_Stage_Set(Stage_PlayIdx);
    }

    // 다음 손님과 질문을 띄우고 플레이 상태로
    private void Next_Stage_Set(int stageNumber)
    {
        // This hides the +1 or minus tally sprite left from the previous judgement.
        m_UI.Result.Result_Character.gameObject.SetActive(false);
        // Character_Set must come first because Quest_Set reads Character_Idx and the
        // Quest_AnswerList that it rebuilds.
        Character_Set(stageNumber);
        m_UI.Character.GetComponent<Animation>().Play("Character_Enter");
        Quest_Set();
        m_UI.Ingame_Tutorial.Play_Button.SetActive(true);
        // Play is set last, so the clock and the Pass and Stop buttons only come alive once the
        // character and questions are ready.
        m_Game_State = Game_State.Play;
    }

    /// <summary>
    /// true means admit the character; Next_Stage_Animation may still invert this choice.
    /// </summary>
    public void Button_Pass()
    {
        // Next_Stage_Animation sets Result_Judge on its first step, so a double click or a click
        // while the talk box is open starts no second judgement.
        if (m_Game_State == Game_State.Play)
        {
            StartCoroutine(Next_Stage_Animation(true));
        }
    }

    /// <summary>
    /// false means refuse the character.
    /// </summary>
    public void Button_Stop()
    {
        if (m_Game_State == Game_State.Play)
        {
            StartCoroutine(Next_Stage_Animation(false));
        }
    }

    // 철문 열고 닫기
    public void Iron_Door_Open()
    {
        // This toggles the door. It is also called by the judging and day-end code to force the
        // door shut when it is open, and the Z_type 3 branch reads the flag.
        Check_Iron_Door_Open = !Check_Iron_Door_Open;
        m_UI.Iron_Door.SetActive(Check_Iron_Door_Open);
    }

    // 대답 대화창 넘기기
    public void TalkBox_Skip()
    {
        // Quest_Answer has already removed the answered question, so Quest_Set deals new buttons
        // only from the questions not yet asked.
        m_UI.Character.m_TalkBox.SetActive(false);
        Quest_Set();
        m_Game_State = Game_State.Play;
    }

    // 날짜와 현재 인원, 평판 표시
    private void UI_Data_Show()
    {
        // The index is zero-based, so index 0 is shown as "Day 1".
        m_UI.Day_Label.text = "Day " + ((m_Game_Mode == Game_Mode.Infinity ? Infinity_Stage_PlayIdx : Stage_PlayIdx) + 1);
        m_UI.People_Label.text = m_Player_Stat.People.ToString();
        m_UI.Reputation_Label.text = m_Player_Stat.Reputation.ToString();
    }

    /// <summary>
    /// Game_Over_Effect also calls this to clear the book overlay when a day closes.
    /// </summary>
    public void Info_BookPage_Close()
    {
        m_UI.Book.gameObject.SetActive(false);
    }

    /// <summary>
    /// Game_Over_Effect also calls this to clear the news overlay.
    /// </summary>
    public void Info_NewsPage_Close()
    {
        m_UI.Confirm.Paper.SetActive(false);
    }

    // 시간이 다 되어 하루를 끝냄
    private IEnumerator Game_Over_C()
    {
        // This state is set before the first yield, which is still inside the StartCoroutine call,
        // so the guard in Game_Over blocks a second start.
        m_Game_State = Game_State.Result_Day_Judge;
        m_UI.Character.m_TalkBox.SetActive(false);
        for (int i = 0; i < QuestList.Length; i++)
        {
            QuestList[i].SetActive(false);
        }
        m_UI.Ingame_Tutorial.Play_Button.SetActive(false);
        // A timeout counts as a clear here, but Game_Over_Effect turns it into a failure when too
        // few people were admitted.
        yield return StartCoroutine(Game_Over_Effect(true));
    }

    // 하루를 닫는 장면 넘기기: 클리어한 날은 엔딩 대사, 아니면 하루 결과
    public void Ingame_Close_Skip()
    {
        m_UI.Ingame_Tutorial.Ingame_Close.SetActive(false);
        if (m_Game_Mode == Game_Mode.Normal && Game_Clear)
        {
            End_PlayIdx = "Start";
            StartCoroutine(EnterPart_Open_C());
        }
        else
        {
            // A failed Normal day and every endless-mode day go to the result screen.
            StartCoroutine(Result_Day_C());
        }
    }

    // 하루 결과 화면
    private IEnumerator Result_Day_C()
    {
        // These counters come from m_Day_Stat, which Stage_Info_Set resets at the start of each
        // stage.
        m_UI.Result_Day.People_Pass_Label.text = m_Day_Stat.People_Pass.ToString();
        m_UI.Result_Day.People_Fail_Label.text = m_Day_Stat.People_Fail.ToString();
        m_UI.Result_Day.Zombie_Pass_Label.text = m_Day_Stat.Zombie_Pass.ToString();
        m_UI.Result_Day.Zombie_Fail_Label.text = m_Day_Stat.Zombie_Fail.ToString();
        m_UI.Result_Day.Reputation_Label.text = m_Day_Stat.Reputation.ToString();
        // 무한 모드에서 실패하면 스테이지마다 한 번 이어하기를 보여줌
        m_UI.Result_Day.Continue_Button.SetActive(m_Game_Mode == Game_Mode.Infinity && !Game_Clear && !check_Continue);
        // The next button stays hidden for one second so that a quick tap cannot skip the results.
        m_UI.Result_Day.Info_Next_Button.SetActive(false);
        m_UI.Result_Day.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        m_UI.Result_Day.Info_Next_Button.SetActive(true);
    }

    // 하루 결과의 다음 버튼
    public void Result_Day_Next()
    {
        m_UI.Result_Day.gameObject.SetActive(false);
        // Only a cleared Normal day advances directly; every other outcome, with its clear flag,
        // goes to Check_Infinity_Ending_Condition.
        if (m_Game_Mode == Game_Mode.Normal && Game_Clear)
        {
            Next_Day();
        }
        else
        {
            StartCoroutine(Check_Infinity_Ending_Condition(Game_Clear));
        }
    }

    private void Next_Day()
    {
        m_Game_State = Game_State.Menu;
        // Game_Over_Effect increments Day only on a clear. For example, clearing with Day at 2
        // makes it 3, so the next stage reads row 3 and shows "Day 4".
        Stage_PlayIdx = m_Player_Stat.Day;
        Stage_Init();
        StartCoroutine(Stage_Wait());
    }
    /// <summary>
    /// Judges one choice, where enterZone true means admit. A Specify 0 character admitted, or a
    /// Specify 1 character refused, counts as correct (+1); the reverse counts as a miss with
    /// penalties. Some Z_type values change the flow. The method ends by presenting the next
    /// character or, when people run out, by failing the day.
    /// </summary>
    private IEnumerator Next_Stage_Animation(bool enterZone)
    {
        // Result_Judge freezes the clock and blocks the Pass, Stop and question clicks while the
        // animations play.
        m_Game_State = Game_State.Result_Judge;
        // This is set when a miss drops the headcount to zero or below, and sends the method to
        // the day-fail path at the end.
        bool checkPeople = false;
        m_UI.Character.m_TalkBox.SetActive(false);
        for(int i = 0; i < QuestList.Length; i++)
        {
            QuestList[i].SetActive(false);
        }
        m_UI.Ingame_Tutorial.Play_Button.SetActive(false);
 

         // Character_Idx was chosen by Character_Set for the current character.
         Info_CharacterData m_Data = m_DataLoad.info_Character.dataArray[Character_Idx];

        // Event 7 swaps the choice before anything else reads it, so Pass acts as a refusal and
        // Stop acts as an admission.
        if(m_Game_Mode == Game_Mode.Infinity && m_Infinity_Event == Infinity_Event.Idx_7_Shelter)
        {
            if(enterZone)
            {
                enterZone = false;
            }
            else if(!enterZone)
            {
                enterZone = true;
            }
        }

        // For Z_type 1 with Specify 1, the choice is flipped again. Refusing plays the exit, shows
        // EventList[0] and then treats the character as admitted, which is a miss. Admitting is
        // treated as a refusal, which is correct.
        if(m_Data.Specify == 1 && m_Data.Z_type == 1)
        {
            if(!enterZone)
            {
                m_UI.Character.GetComponent<Animation>().Play("Character_Out"); 
                yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Out").length * 0.5f);
                Effect_Sound_Play("SE_swish",-1);
                m_UI.Result.EventList[0].SetActive(true);
                enterZone = true;
            }
            else
            {
                enterZone = false;
            }
        }
        // An admitted Z_type 2 character costs 5 s of time, then falls through to the door branch
        // and is judged as a miss. Because the state is Result_Judge, the timer cannot end the day
        // until Play resumes.
        if(m_Data.Specify == 1 && m_Data.Z_type == 2 && enterZone)
        {
            m_UI.Result.EventList[1].GetComponent<TweenScale>().ResetToBeginning();
            m_UI.Result.EventList[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            Controller_CameraShake.CameraShake(0.03f);
            Effect_Sound_Play("",8);
            yield return new WaitForSeconds(0.5f);
            m_UI.Result.EventList[1].SetActive(false);
            Time_Left_Enemy -= 5f;
        }
        // Z_type 3 ignores the choice: only the iron door decides. With the door closed, a miss
        // line and the EventList[2] and [3] overlays are shown; with it open, a correct line is
        // shown. Neither case changes any stat, and the overlays stay up until Game_Over_Effect
        // hides them.
        if(m_Data.Specify == 1 && m_Data.Z_type == 3)
        {
            if(!Check_Iron_Door_Open)
            {
                check_zombie_Draw_Time = 0f;
                Controller_CameraShake.CameraShake(0.03f);
                Effect_Sound_Play("",7);
                m_UI.Result.EventList[2].GetComponent<TweenScale>().ResetToBeginning();
                m_UI.Result.EventList[2].SetActive(true);
                m_UI.Result.EventList[3].GetComponent<TweenScale>().ResetToBeginning();
                m_UI.Result.EventList[3].SetActive(true);
                // The integer overload of Random.Range excludes its maximum, so an array of three
                // entries yields an index from 0 to 2.
                Result_ResponseData m_resultData = m_DataLoad.result_response.dataArray[m_Data.Result_miss[UnityEngine.Random.Range(0,m_Data.Result_miss.Length)]];
                m_UI.Result.Result_Judge_Text.text = Translate_Text(m_resultData.Ko);
                m_UI.Result.Result_Judge_Sprite.spriteName = m_resultData.Spritename;
                m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();
            }
            else
            {
                Result_ResponseData m_resultData = m_DataLoad.result_response.dataArray[m_Data.Result_correct[UnityEngine.Random.Range(0, m_Data.Result_correct.Length)]];
                m_UI.Result.Result_Judge_Text.text = Translate_Text(m_resultData.Ko);
                m_UI.Result.Result_Judge_Sprite.spriteName = m_resultData.Spritename;
                m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();
            }
            
            
            m_UI.Character.GetComponent<Animation>().Play("Character_Out"); 
            // The sound waits a quarter of the clip; for example, a 1.2 s exit clip gives 0.3 s.
            yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Out").length * 0.25f);
            Effect_Sound_Play("SE_swish",-1);

            m_UI.Result.Result_Judge_Text.GetComponent<TweenAlpha>().ResetToBeginning();
            m_UI.Result.Result_Judge.SetActive(true);

            yield return new WaitForSeconds(1f);
        }
        else
        {
            // A miss sets check_Warning, which later picks the longer pause with a camera shake.
            bool check_Warning = false;
            
            if(enterZone)
            {
                // An open iron door is shut on admission, so the next character starts with it
                // closed.
                if(Check_Iron_Door_Open)
                    Iron_Door_Open();

                m_UI.Door.GetComponent<Animation>().Play("Door_Open");
                Effect_Sound_Play("",3); 
         
    
                // The character moves after half the door-open clip has played.
                yield return new WaitForSeconds(m_UI.Door.GetComponent<Animation>().GetClip("Door_Open").length * 0.5f);
                // A Z_type 1 character that was refused and flipped to admitted has left the
                // screen, so its overlay is cleared and its entry is replayed.
                if(m_Data.Specify == 1 && m_Data.Z_type == 1)
                {
                    m_UI.Result.EventList[0].SetActive(false);
                    m_UI.Character.GetComponent<Animation>().Play("Character_Enter"); 
                    yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Enter").length);
                }
                // Z_type 4 with Specify 1 uses its own entry clip and an extra sound; this pairs
                // with the second skeleton that Character_Set shows for it.
                if(m_Data.Specify == 1 && m_Data.Z_type == 4)
                {
                    m_UI.Character.GetComponent<Animation>().Play("Character_In_C"); 
                    yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_In_C").length * 0.4f);
                    Effect_Sound_Play("SE_swish",-1);
                    Effect_Sound_Play("",9);
                }
                else
                {
                    m_UI.Character.GetComponent<Animation>().Play("Character_In"); 
                    yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_In").length * 0.25f);
                    Effect_Sound_Play("SE_swish",-1);
                }
                
                m_UI.Result.gameObject.SetActive(true);

                // Specify 0 admitted is correct: +1 people, +1 reputation, and one more toward the
                // day's headcount.
                if(m_Data.Specify == 0)
                {
                    Result_ResponseData m_resultData = m_DataLoad.result_response.dataArray[m_Data.Result_correct[UnityEngine.Random.Range(0, m_Data.Result_correct.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_resultData.Ko);
                    m_UI.Result.Result_Judge_Sprite.spriteName = m_resultData.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();
                
                    m_Player_Stat.People += 1;
                    m_Player_Stat.Reputation += 1;
                    // This admitted tally is compared with Need_People in Game_Over_Effect to
                    // decide whether the day is cleared.
                    m_Day_Stat.Need_People += 1;
                    m_Day_Stat.People_Pass += 1;
                    m_Day_Stat.Reputation += 1;
                    Infinity_Honor += 1;
                    
                    m_UI.Result.Result_Character.spriteName = "Result_Char_1";
                    m_UI.Result.Result_Label.text = "+1";
                    m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                    m_UI.Result.Result_Character.gameObject.SetActive(true);
                }
                else
                {
                    // Any Specify other than 0 that is admitted is a miss.
                    Result_ResponseData m_resultData = m_DataLoad.result_response.dataArray[m_Data.Result_miss[UnityEngine.Random.Range(0, m_Data.Result_miss.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_resultData.Ko);
                    m_UI.Result.Result_Judge_Sprite.spriteName = m_resultData.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();

                    m_UI.Result.Warning.SetActive(true);
                    check_Warning = true;
                    
                    // In endless mode a shield absorbs the penalty and no tally sprite appears,
                    // but the warning is still shown and the supervisor miss count still rises.
                    if(Add_Shield > 0 && (m_Game_Mode == Game_Mode.Infinity))
                    {
                        Add_Shield -= 1;
                    }
                    else
                    {
                        // For example, in endless mode with 20 people and Infinity_Decrease_People
                        // at 2, the count goes 20 → 17 → 15. Event 9 then removes RoundToInt(3.0)
                        // = 3, leaving 12; halves round to even, so 2.5 would remove 2.
                        m_Player_Stat.People -= 3;
                        m_Player_Stat.Reputation -= 1;
                        m_Day_Stat.Zombie_Fail += 1;
                        m_Day_Stat.Reputation -= 1;

                        if(m_Game_Mode == Game_Mode.Infinity)
                        {
                            m_Player_Stat.People -= Infinity_Decrease_People;
                            
                            if(m_Infinity_Event == Infinity_Event.Idx_9_Hell)
                            {
                                m_Player_Stat.People -= Mathf.RoundToInt(m_Player_Stat.People * 0.2f);
                            }

                            if(m_Infinity_Event == Infinity_Event.Idx_2_SpecialInspection)
                            {
                                Time_Left_Enemy -= 5f;
                            }
                        }

                        m_UI.Result.Result_Character.spriteName = "Result_Char_2";
                        // The label is -3 - Infinity_Decrease_People; a decrease of 2 shows "-5".
                        m_UI.Result.Result_Label.text = (-3 - Infinity_Decrease_People).ToString();
                        m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                        m_UI.Result.Result_Character.gameObject.SetActive(true);
                    }
                    
                    // Zero or fewer people ends the day after the result animation instead of
                    // calling the next character.
                    if(m_Player_Stat.People <= 0)
                    {
                        checkPeople = true;                        
                    }
                    // check_Supervisor days count misses here; Game_Over_Effect gives +1 favor for
                    // 0 misses and -1 for 4 or more.
                    if(check_Supervisor)
                    {
                        check_Supervisor_Count += 1;                        
                    }
                }
                                
                // The door closes without a wait, while the result text is appearing.
                m_UI.Door.GetComponent<Animation>().Play("Door_Close");              
            }
            else
            {
                // This is the refusal path; the character leaves before the verdict is shown.
                m_UI.Character.GetComponent<Animation>().Play("Character_Out");               
                yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Out").length * 0.25f);
                Effect_Sound_Play("SE_swish",-1);
                
                // A refused Specify 0 character is a miss, logged as People_Fail, with the same
                // penalty rules as an admitted miss.
                if(m_Data.Specify == 0)
                {
                    Result_ResponseData m_resultData = m_DataLoad.result_response.dataArray[m_Data.Result_miss[UnityEngine.Random.Range(0, m_Data.Result_miss.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_resultData.Ko);
                    m_UI.Result.Result_Judge_Sprite.spriteName = m_resultData.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();
                    
                    m_UI.Result.Warning.SetActive(true);
                    check_Warning = true;

                    if(Add_Shield > 0 && (m_Game_Mode == Game_Mode.Infinity))
                    {
                        Add_Shield -= 1;
                    }
                    else
                    {                    
                        m_Player_Stat.People -= 3;
                        m_Player_Stat.Reputation -= 1;
                        m_Day_Stat.Reputation -= 1;
                        m_Day_Stat.People_Fail += 1;

                        if(m_Game_Mode == Game_Mode.Infinity)
                        {
                            m_Player_Stat.People -= Infinity_Decrease_People;
                            if(m_Infinity_Event == Infinity_Event.Idx_9_Hell)
                            {
                                m_Player_Stat.People -= Mathf.RoundToInt(m_Player_Stat.People * 0.2f);
                            }
                            if(m_Infinity_Event == Infinity_Event.Idx_2_SpecialInspection)
                            {
                                Time_Left_Enemy -= 5f;
                            }
                        }

                        m_UI.Result.Result_Character.spriteName = "Result_Char_2";
                        m_UI.Result.Result_Label.text = (-3 - Infinity_Decrease_People).ToString();
                        m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                        m_UI.Result.Result_Character.gameObject.SetActive(true);
                    }
                    if(m_Player_Stat.People <= 0)
                    {
                        checkPeople = true;                        
                    }
                    if(check_Supervisor)
                    {
                        check_Supervisor_Count += 1;                        
                    }
                }
                else
                {
                    // A refused character whose Specify is not 0 is correct. It is still counted
                    // toward the day's headcount and is logged as Zombie_Pass.
                    Result_ResponseData m_resultData = m_DataLoad.result_response.dataArray[m_Data.Result_correct[UnityEngine.Random.Range(0, m_Data.Result_correct.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_resultData.Ko);
                    m_UI.Result.Result_Judge_Sprite.spriteName = m_resultData.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();

                    m_Day_Stat.Need_People += 1;
                    m_Player_Stat.People += 1;
                    m_Player_Stat.Reputation += 1;
                    m_Day_Stat.Reputation += 1;
                    m_Day_Stat.Zombie_Pass += 1;
                    Infinity_Honor += 1;
                    
                    m_UI.Result.Result_Character.spriteName = "Result_Char_1";
                    m_UI.Result.Result_Label.text = "+1";
                    m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                    m_UI.Result.Result_Character.gameObject.SetActive(true);
                }                
            }

            // Both the refusal and door paths end here: the verdict fades in, then after 0.5 s a
            // miss adds a shake and 1.5 s (2 s in total), while a correct call adds 0.5 s (1 s in
            // total).
            m_UI.Result.Result_Judge_Text.GetComponent<TweenAlpha>().ResetToBeginning();
            m_UI.Result.Result_Judge.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            if (check_Warning)
            {
                Controller_CameraShake.CameraShake(0.03f);
                Effect_Sound_Play("",0);
                yield return new WaitForSeconds(1.5f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }    
        }

        if(!checkPeople) 
        {
            m_UI.Ingame_Tutorial.Infinity_Honor.text = Infinity_Honor.ToString();
            m_UI.People_Need_Label.text = m_Day_Stat.Need_People + "/" + Need_People;
            // Event 5 keeps the admitted tally hidden for the whole day.
            if(m_Infinity_Event == Infinity_Event.Idx_5_UndefinePeople)
            {
                m_UI.People_Need_Label.text = "?/" + Need_People;
            }
            UI_Data_Show();
            m_UI.Result.Result_Judge.SetActive(false);
            // Next_Stage_Set sets Play again, so the timer resumes; any time already taken below
            // zero ends the day on the next frame.
            Next_Stage_Set(Stage_PlayIdx);
        }
        else
        {
            // Running out of people fails the day through Game_Over_Effect(false), bypassing
            // Game_Over_C.
            m_UI.Result.Result_Judge.SetActive(false);
            Game_Over_Reason = "People";
            StartCoroutine(Game_Over_Effect(false));
        }
        
        // The warning is hidden only after the follow-up has run up to its first yield.
        m_UI.Result.Warning.SetActive(false);
    }
    /// <summary>
    /// Sets the headcount, timer and per-miss loss for a stage and resets the day counters. Normal
    /// mode reads table rows, while endless mode derives them from Infinity_Stage_PlayIdx.
    /// </summary>
    private void Stage_Info_Set(int stageNumber)
    {
        if(m_Game_Mode == Game_Mode.Normal)
        {
            m_DAY = m_DataLoad.info_Day.dataArray[stageNumber];
            Need_People = m_DAY.Needpeople;
            // For example, Time 45 and Battery 1 give 75 s left and a total of 75, so the bar
            // starts full.
            Time_Left_Enemy = m_DataLoad.info_Day.dataArray[stageNumber].Time + (m_DataLoad.info_Day.dataArray[stageNumber].Battery * 30);
            Time_Total_Enemy = 45 + (m_DataLoad.info_Day.dataArray[stageNumber].Battery * 30);
        }
        else if(m_Game_Mode == Game_Mode.Infinity)
        {
            // Integer division: with Init_Need_People 5 and index 7, this gives 5 + 7 + 3 = 15,
            // capped at 25.
            Need_People = Init_Need_People + Infinity_Stage_PlayIdx + (Infinity_Stage_PlayIdx / 2);
            if(Need_People > 25)
            {
                Need_People = 25;
            }
            // Index 4 gives 50 + 20 - 8 = 62, index 5 gives 50 + 25 - 16 = 59, and index 6 gives
            // 80. At index 30, the value 200 caps to 110, and with Need_People 25 a further 5 is
            // taken off, leaving 105.
            Time_Left_Enemy = 50f + (Infinity_Stage_PlayIdx * 5) - ((Infinity_Stage_PlayIdx % 3) * 8);
            if(Time_Left_Enemy > 110f)
            {
                Time_Left_Enemy = 110f;
                if(Infinity_Stage_PlayIdx > Need_People)
                {
                    Time_Left_Enemy -= (Infinity_Stage_PlayIdx - Need_People);
                }
            }
            // The total equals the starting time, so the endless bar always starts full.
            Time_Total_Enemy = Time_Left_Enemy;
            if (Infinity_Stage_PlayIdx >= 10)
            {
                // The integer Random.Range excludes 11, so days from index 10 on draw an event
                // from 1 to 10.
                Infinity_Event_Idx = Random.Range(1, 11);

                Infinity_Event_Setting(Infinity_Event_Idx);

                m_UI.Confirm.Infinity_Event.SetActive(true);

                if(m_Infinity_Event == Infinity_Event.Idx_1_LastPeople)
                {
                    // This is added after the cap, so event 1 can raise 25 to 30.
                    Need_People += 5;
                }
                if(m_Infinity_Event == Infinity_Event.Idx_8_MixedUp)
                {
                    // Event 8 places Pass in a random one of three slots, Stop in one of the
                    // remaining two, and the iron door button in the last, so no two buttons share
                    // a slot.
                    List<Vector3> Button_PositionList = new List<Vector3>
                    {
                        new Vector3(-51, 19, 0),
                        new Vector3(105, 23, 0),
                        new Vector3(-210, 23, 0)
                    };
                    int num = UnityEngine.Random.Range(0, Button_PositionList.Count);
                    m_UI.Ingame_Tutorial.Button_Pass.transform.localPosition = Button_PositionList[num];
                    Button_PositionList.RemoveAt(num);
                    num = UnityEngine.Random.Range(0, Button_PositionList.Count);
                    m_UI.Ingame_Tutorial.Button_Stop.transform.localPosition = Button_PositionList[num];
                    Button_PositionList.RemoveAt(num);
                    m_UI.Ingame_Tutorial.Button_Iron.transform.localPosition = Button_PositionList[0];
                }
            }
            else
            {
                m_UI.Confirm.Infinity_Event.SetActive(false);
            }
        }
        // This is computed in both modes from the endless index; for example, index 7 gives 2 + 1
        // = 3 and index 12 gives 4 + 3 = 7. Only endless mode subtracts it from People.
        Infinity_Decrease_People = Infinity_Stage_PlayIdx / 3 + (Infinity_Stage_PlayIdx / 4);
        // This clears the day's pass, fail, reputation and admitted counters for the new stage.
        m_Day_Stat = new Day_Stat(0,0,0,0,0,0);

        // These overrides run last, so the test values win over the table and formula values
        // above; Time_Total_Enemy keeps its computed value.
        if(!Release_Version_Game)
        {
            Need_People = Test_NeedPeople;
            Time_Left_Enemy = Test_Time;
        }
        // This makes a day end almost at once with no headcount needed, and adds 10000 people.
        if(Version_Test_Game)
        {
            Need_People = 0;
            Time_Left_Enemy = 1f;
            m_Player_Stat.People += 10000;
        }
    }
    /// <summary>
    /// Draws one character without replacement from Character_IdxList. When the list is empty, it
    /// is refilled from the day's roster in Normal mode (stageNumber is used only here) or from
    /// Infinity_Character_IdxList in endless mode. A whole roster is therefore seen before any
    /// character repeats. The method then loads the character's skeletons, info card and question
    /// positions.
    /// </summary>
    private void Character_Set(int stageNumber)
    {
        m_UI.Character.gameObject.SetActive(true);
        if(m_Game_Mode == Game_Mode.Normal)
        {
            // Stage_Init empties the list at each day start, so the first draw of every day
            // refills it.
            if(Character_IdxList.Count <= 0)
            {
                for(int i = 0; i < m_DataLoad.info_Day.dataArray[stageNumber].Character.Length; i++)
                {
                    Character_IdxList.Add(m_DataLoad.info_Day.dataArray[stageNumber].Character[i]);
                }
                if(!Release_Version_Game)
                {
                    print("End");               
                }
            }
        }
        else if(m_Game_Mode == Game_Mode.Infinity)
        {
            if(Character_IdxList.Count <= 0)
            {
                for(int i = 0; i < Infinity_Character_IdxList.Count; i++)
                {
                    Character_IdxList.Add(Infinity_Character_IdxList[i]);
                }
                if(!Release_Version_Game)
                {
                    print("End");               
                }
            }

        }

        // This index is drawn even when the test override below discards it.
        int r = Random.Range(0, Character_IdxList.Count);
        
        // A test index is not removed from the list, so that character comes back every time.
        if(!Release_Version_Game && Test_Character_Idx != -1)
        {
            Character_Idx = Test_Character_Idx;
        }
        else
        {
            Character_Idx = Character_IdxList[r];
            // Remove drops only the first matching value, so an index listed twice in a roster can
            // appear twice in one cycle.
            Character_IdxList.Remove(Character_Idx);
        }

        if(Version_Test_Game)
        {
            print(Character_Idx);
        }

        m_UI.Character.ReplaceSkel(
            m_DataLoad.info_Character.dataArray[Character_Idx].Atlasname,
            m_DataLoad.info_Character.dataArray[Character_Idx].Spritename);
        m_UI.Character.AnimationPlay("Idle", true);

        m_UI.InfoFly.m_Skel.gameObject.SetActive(true);
        m_UI.InfoFly.ReplaceSkel(
            m_DataLoad.info_Character.dataArray[Character_Idx].Info_atlasname,
            m_DataLoad.info_Character.dataArray[Character_Idx].Info_spritename);
        m_UI.InfoFly.InfoLabel.text = Translate_Text(m_DataLoad.info_Character.dataArray[Character_Idx].Info);

        // Z_type 4 with Specify 1 also shows the second skeleton using the same atlas; in all
        // other cases it is hidden so it does not carry over from the previous character.
        if(m_DataLoad.info_Character.dataArray[Character_Idx].Z_type == 4 && m_DataLoad.info_Character.dataArray[Character_Idx].Specify == 1)
        {
            m_UI.Character.ReplaceSkel_S(
                m_DataLoad.info_Character.dataArray[Character_Idx].Atlasname,
                m_DataLoad.info_Character.dataArray[Character_Idx].Spritename);
            m_UI.Character.AnimationPlay_S("Idle", true);
            m_UI.Character.m_Stalker_Skel.gameObject.SetActive(true);
        }
        else
        {
            m_UI.Character.m_Stalker_Skel.gameObject.SetActive(false);
        }

        // The list holds positions into the character's Quest array, not quest ids; for example,
        // four quests give [0, 1, 2, 3]. Quest_Answer uses the same positions to index Talk.
        Quest_AnswerList = new List<int>();
        for(int i = 0; i < m_DataLoad.info_Character.dataArray[Character_Idx].Quest.Length; i++)
        {
            Quest_AnswerList.Add(i);
        }
    }
    
    public void Quest_Set()
    {
        // The copy lets the loop remove entries without touching Quest_AnswerList, which changes
        // only when a question is answered.
        List<int> tempList = GeneralClass.CopyList(Quest_AnswerList);
      
        for(int i = 0; i < QuestList.Length; i++)
        {

            // Buttons beyond the remaining questions are hidden; for example, three buttons with
            // two questions left show two and hide one.
            if(tempList.Count > 0)
            { 
                int r = Random.Range(0, tempList.Count);                                
                int questNumber = m_DataLoad.info_Character.dataArray[Character_Idx].Quest[tempList[r]];

               
                 QuestList[i].GetComponentInChildren<UILabel>().text = Translate_Text(m_DataLoad.info_Quest.dataArray[questNumber].Ko);
                 QuestList[i].SetActive(true);
                // The handler is bound with the position before RemoveAt runs, so Quest_Answer
                // receives a position rather than a quest id.
                GeneralClass.AddOnClickEvent(this, QuestList[i].GetComponent<UIButton>(), "Quest_Answer", tempList[r], typeof(int));
                tempList.RemoveAt(r);
              
            }
            else
            {
                
                 QuestList[i].SetActive(false);
            }
        }
    }
    public void Quest_Answer(int questNumber)
    {
        // Quest_Answer keeps the clock running but blocks Pass, Stop and other question clicks
        // until TalkBox_Skip returns the state to Play.
        if(m_Game_State == Game_State.Play)
        {
            m_Game_State = Game_State.Quest_Answer;
            
            Info_CharacterData m_Data = m_DataLoad.info_Character.dataArray[Character_Idx];

         
            for(int i = 0; i < QuestList.Length; i++)
            {
                QuestList[i].SetActive(false);
            }

            m_UI.Character.m_TalkBox.SetActive(true);
            // Talk is indexed by the same position as Quest, so each question pairs with the
            // answer at that position.
            m_UI.Character.m_TalkBox_Label.text = Translate_Text(m_DataLoad.info_Talk.dataArray[m_Data.Talk[questNumber]].Ko);
            m_UI.Character.m_TalkBox_Label.GetComponent<TypewriterEffect>().ResetToBeginning();
            m_UI.Character.m_TalkBox_Skip.transform.position = Vector3.zero;

            // The asked position is removed, so the next Quest_Set does not offer it; once every
            // question has been asked, no buttons appear.
            Quest_AnswerList.Remove(questNumber);
            // Z_type 6 switches to the looping "Change" animation on the first answer, whatever
            // its Specify; the name check stops later answers from restarting it.
            if(m_Data.Z_type == 6)
            {
                if(m_UI.Character.m_Skel.AnimationName != "Change")
                {
                    m_UI.Character.AnimationPlay("Change", true);
                }
            }
        }        
    }
    /// <summary>
    /// Decides whether the day is cleared and records the reason for failure. It picks a closing
    /// line for the mode and outcome, then plays the shutter sequence. The sequence ends by showing
    /// the skip button, which leads to Ingame_Close_Skip.
    /// </summary>
    private IEnumerator Game_Over_Effect(bool clear)
    {
        // Result_Day stops the clock and makes the Pass and Stop buttons inert.
        m_Game_State = Game_State.Result_Day;

        Info_BookPage_Close();
        Info_NewsPage_Close();

        // Supervisor favor: 0 misses gives +1, 4 or more gives -1, and 1 to 3 leaves it unchanged.
        if(check_Supervisor)
        {
            if(check_Supervisor_Count == 0)
            {
                m_Player_Stat.Favorlist.Supervisor += 1;
            }
            else if(check_Supervisor_Count >= 4)
            {
                m_Player_Stat.Favorlist.Supervisor -= 1;
            }
        }

        // A shortfall turns even a timeout into a failure; for example, needing 12 with 10
        // admitted fails the day.
        if(m_Day_Stat.Need_People < Need_People)
        {
            Game_Over_Reason = "People";
            clear = false;
        }
        if(clear)
        {
            // Day increases only on a clear; Next_Day reads it to choose the next stage.
            m_Player_Stat.Day += 1;
            Game_Clear = true;
        }
        else
        {            
            // This overwrites the reason set above, so a headcount shortfall with people still
            // left is reported as "Time".
            if(m_Player_Stat.People <= 0)
            {
                Game_Over_Reason = "People";                
            }
            else
            {
                Game_Over_Reason = "Time";                
            }
            Game_Clear = false;
        }
        // Normal mode draws the line from the day row's arrays. Endless mode draws from fixed
        // table ranges: 8 to 12 for a clear, 0 to 3 for a loss of people, and 4 to 7 for a
        // timeout, since the maximum is excluded.
        if(m_Game_Mode == Game_Mode.Normal)
        {
            if(Game_Clear)
            {
                m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = 
                Translate_Text(m_DataLoad.result_close_response.dataArray[m_DAY.Close_clear[UnityEngine.Random.Range(0,m_DAY.Close_clear.Length)]].Ko);
            }
            else
            {                
                if(m_Player_Stat.People <= 0)
                {
                    m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = 
                    Translate_Text(m_DataLoad.result_close_response.dataArray[m_DAY.Close_fail_people[UnityEngine.Random.Range(0,m_DAY.Close_fail_people.Length)]].Ko);
                }
                else
                {
                    m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = 
                    Translate_Text(m_DataLoad.result_close_response.dataArray[m_DAY.Close_fail_timeover[UnityEngine.Random.Range(0,m_DAY.Close_fail_timeover.Length)]].Ko);
                }                
            }   
        }
        else if(m_Game_Mode == Game_Mode.Infinity)
        {
            if(Game_Clear)
            {
                m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = 
                Translate_Text(m_DataLoad.result_close_response.dataArray[UnityEngine.Random.Range(8,13)].Ko);
            }
            else
            {                
                if(m_Player_Stat.People <= 0)
                {
                    m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = 
                    Translate_Text(m_DataLoad.result_close_response.dataArray[UnityEngine.Random.Range(0,4)].Ko);
                }
                else
                {
                    m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = 
                    Translate_Text(m_DataLoad.result_close_response.dataArray[UnityEngine.Random.Range(4,8)].Ko);
                }                
            }  
        }
        
        // Every part of the close screen is hidden and its tweens reset so they replay from the
        // start. The shutter then appears at 0 s, the character at 1 s, the talk at 1.5 s and the
        // skip button at 2.5 s.
        m_UI.Ingame_Tutorial.Ingame_Close.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Sprite.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close_Skip_Button.SetActive(false);

        // This clears the Z_type 3 overlays, which judging leaves up, and shuts the iron door.
        m_UI.Result.EventList[2].SetActive(false);
        m_UI.Result.EventList[3].SetActive(false);
        if(Check_Iron_Door_Open)
            Iron_Door_Open();

        m_UI.Ingame_Tutorial.Ingame_Close_Character_Sprite.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Ingame_Tutorial.Ingame_Close_Shutter.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<TweenAlpha>().ResetToBeginning();
        
        m_UI.Ingame_Tutorial.Ingame_Close.SetActive(true);
        Effect_Sound_Play("SE_Shutter",-1);
        yield return new WaitForSeconds(1f);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Sprite.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.SetActive(true);
        yield return new WaitForSeconds(1f);
        m_UI.Ingame_Tutorial.Ingame_Close_Skip_Button.SetActive(true);
    }
    /// <summary>
    /// Update calls this on timeout, and the guard keeps a second Game_Over_C from starting once
    /// day-end judging has begun.
    /// </summary>
    public void Game_Over()
    {
        if(m_Game_State != Game_State.Result_Day_Judge)
        {
            StartCoroutine(Game_Over_C());
        }
    }
}
