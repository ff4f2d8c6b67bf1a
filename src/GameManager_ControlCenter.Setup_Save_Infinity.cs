/*
 * Runs the startup and menu side of the game controller, along with infinity mode. Game_Set loads
 * resources, builds the live Player_Stat and the Player_Save_Data (from PlayerData.dat or from
 * defaults), and creates the pooled UI and audio objects that the rest of the file indexes by
 * position. The ending gallery, option page, language and save-slot methods all read and write the
 * shared m_Play_Save_Data and m_Player_Stat, and DataSave writes the save data to disk. Infinity
 * mode runs Set_Infinity, then an optional rewarded ad, then Play_Infinity, Stage_Init and
 * Infinity_Stage_Wait. Next_Set_Infinity either moves to the next stage or, after an ad, restores
 * the snapshot taken by Continue_Saved_Data. The store spends Infinity_Honor on per-stage item
 * effects.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Advertisements;

public partial class GameManager_ControlCenter : MonoBehaviour // 게임을 총괄하는 스크립트 
{
    // 게임의 엔딩씬 이미지를 보여주는 함수
    public void Ending_Scene_Open(string direction = "-")
    {
        // 방향에 따라서 엔딩 씬을 모두 끊어서 보내줌
        if (direction == "-")
        {
            // The default "-" always resets to the first page. The gallery pages in steps of six,
            // which matches the six slot objects Game_Set adds to Ending_SceneList.
            pivot_Ending_Scene_Open = 0;
        }
        else if (direction == "Right")
        {
            // 다음으로 넘어가도 되는 상태인지 확인
            if (m_DataLoad.ending_Collect.dataArray.Length > pivot_Ending_Scene_Open + 6)
            {
                // Moves forward only when at least one ending lies beyond the current page. For
                // example, with 14 endings and pivot 6, 14 > 12 so pivot becomes 12; from 12, 14 >
                // 18 is false so it stays.
                pivot_Ending_Scene_Open += 6;
            }
           
        }
        else
        {
            // 이전으로 돌아가도 되는 상태인지 확인
            if (0 <= pivot_Ending_Scene_Open - 6)
            {
                // Any direction other than "-" or "Right" is treated as a step back. It only moves
                // when the new pivot stays at or above 0.
                pivot_Ending_Scene_Open -= 6;
            }
        }

        // Slot i shows position pivot+i, which falls into three cases. Positions below the number
        // of cleared endings show cleared endings in Game_ClearList order. Positions at or past
        // the total ending count are hidden. Everything between shows a "???" placeholder. For
        // example, with 10 endings, 3 cleared and pivot 6, slots 0–3 (positions 6–9) show "???"
        // and slots 4–5 are hidden.
        for (int i = 0; i < Ending_SceneList.Count; i++)
        {
            // The values stored in Game_ClearList are used directly as indexes into
            // ending_Collect.dataArray, so each one must be a valid ending index.
            if (m_Play_Save_Data.Game_ClearList.Count > i + pivot_Ending_Scene_Open)
            {
                // 엔딩 보유중일 경우
                Ending_SceneList[i].Ending_Scene.atlas = FindAtlas(m_DataLoad.ending_Collect.dataArray[m_Play_Save_Data.Game_ClearList[i + pivot_Ending_Scene_Open]].Background_atlas);
                Ending_SceneList[i].Ending_Scene.spriteName = m_DataLoad.ending_Collect.dataArray[m_Play_Save_Data.Game_ClearList[i + pivot_Ending_Scene_Open]].Background_spritename;
                // The Ko field is an index into the Translate table, resolved here into the
                // current language.
                Ending_SceneList[i].Name.text = Translate_Text(m_DataLoad.ending_Collect.dataArray[m_Play_Save_Data.Game_ClearList[i + pivot_Ending_Scene_Open]].Ko);
                // The Quest overlay is hidden for owned endings. In the "???" branch below, only
                // the overlay and the name change, and the sprite left from an earlier page stays
                // assigned.
                Ending_SceneList[i].Quest.SetActive(false);
                Ending_SceneList[i].gameObject.SetActive(true);
            }
            else if (m_DataLoad.ending_Collect.dataArray.Length <= i + pivot_Ending_Scene_Open)
            {
                // 엔딩씬 리스트가 지난 경우
               Ending_SceneList[i].gameObject.SetActive(false);
            }
            else
            {
                // 엔딩 미보유시
                Ending_SceneList[i].Quest.SetActive(true);
                // The placeholder text is fixed and is not translated.
                Ending_SceneList[i].Name.text = "???";
                Ending_SceneList[i].gameObject.SetActive(true);
            }
        }

        // 마지막으로 UI 껏다 켜주기
        m_UI.GameOpen.Ending_Collect.SetActive(true);

        // The arrows use the same tests as the paging steps above, so an arrow is visible exactly
        // when pressing it would change the pivot.
        if(m_DataLoad.ending_Collect.dataArray.Length > pivot_Ending_Scene_Open + 6)
        {
            m_UI.GameOpen.Ending_Right_Arrow.SetActive(true);
        }
        else
        {
            m_UI.GameOpen.Ending_Right_Arrow.SetActive(false);
        }

        if (0 <= pivot_Ending_Scene_Open - 6)
        {
            m_UI.GameOpen.Ending_Left_Arrow.SetActive(true);
        }
        else
        {
            m_UI.GameOpen.Ending_Left_Arrow.SetActive(false);
        }
    }

    /// <summary>
    /// Only hides the panel and keeps the pivot. A later open with the default "-" resets it
    /// anyway.
    /// </summary>
    public void Ending_Scene_Close()
    {
        m_UI.GameOpen.Ending_Collect.SetActive(false);
    }

    // 현재 언어로 번역된 문장
    public string Translate_Text(int idx)
    {
        // idx must be a valid index into the Translate table.
        TranslateData text = m_DataLoad.Translate.dataArray[idx];
        // Only "En" and "Jp" are matched. Any other code, including "Kr" or an unknown string,
        // falls back to the Korean text.
        switch (m_Play_Save_Data.Language)
        {
            case "En":
                return text.En;
            case "Jp":
                return text.Jp;
            default:
                return text.Kr;
        }
    }

    // 이름으로 불러온 아틀라스 찾기
    public UIAtlas FindAtlas(string atlasName)
    {
        // Array.Find returns the first GameObject with that name, or null if none matches. In that
        // case the method returns null instead of calling GetComponent. AtlasList must already
        // have been filled by Game_Set.
        GameObject atlas = Array.Find(m_DataLoad.AtlasList, a => a.name == atlasName);
        return atlas == null ? null : atlas.GetComponent<UIAtlas>();
    }

    // 이름으로 불러온 스파인 파일 찾기
    public static Spine.Unity.SkeletonDataAsset FindSkel(string skelName)
    {
        // Searches the static list filled in Game_Set. It returns null when no asset has that
        // name.
        return Array.Find(GameManager_DataLoad.SpineSkeletonAnimList, s => s.name == skelName);
    }

    // 기기 언어에 맞는 언어 코드, 일본 서비스는 일본어
    public string Read_SystemLanguage(bool check_Service)
    {
        // When check_Service is true, the Japan service forces Japanese no matter what the device
        // language is.
        if (check_Service && m_Game_Service == Game_Service.Japan)
        {
            return "Jp";
        }
        // Only Japanese and English devices map to their own codes. Every other system language
        // gets "Kr", which is consistent with the fallback in Translate_Text.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Japanese:
                return "Jp";
            case SystemLanguage.English:
                return "En";
            default:
                return "Kr";
        }
    }

    // 언어 바꾸기, save면 바로 저장
    public void Select_Language(string language, bool save = true)
    {
        // The language is kept in sync in both the save data and the live stat. Setup and load
        // pass save=false so they don't trigger a file write.
        m_Play_Save_Data.Language = language;
        m_Player_Stat.Language = language;
        if (save)
        {
            // DataSave writes the whole m_Play_Save_Data, not just the language.
            StartCoroutine(DataSave());
        }
    }

    // 옵션 페이지 열기, 닫을 때 돌아갈 상태를 저장
    public void Option_Page_Open()
    {
        // The current state is stored so Option_Page_Close can restore it. Open and close are
        // meant to be called as a pair.
        temp_State = m_Game_State;
        m_Game_State = Game_State.Option;
        m_UI.Option.SetActive(true);
    }

    public void Option_Page_Close()
    {
        // Game_Data_Load sets temp_State to Menu before calling this, so a loaded game always
        // resumes in Menu.
        m_Game_State = temp_State;
        m_UI.Option.SetActive(false);
    }

    // 타이틀로 돌아가기
    public void Restart_In_Option()
    {
        // Only resets the mode, state and UI to the title screen. m_Player_Stat and the save data
        // are left as they are.
        m_Game_Mode = Game_Mode.Normal;
        m_Game_State = Game_State.Menu;
        m_UI.Ingame.SetActive(false);
        m_UI.Option.SetActive(false);
        m_UI.Result_Day.gameObject.SetActive(false);
        m_UI.GameEnd.End_Label.SetActive(false);
        m_UI.GameEnd.End_Button.SetActive(false);
        m_UI.GameEnd.gameObject.SetActive(false);
        m_UI.Title.gameObject.SetActive(true);
        m_UI.GameOpen.gameObject.SetActive(true);
        m_UI.GameOpen.New_Game_Button.SetActive(true);
        m_UI.GameOpen.Ending_Book.SetActive(true);
    }

    // 최종 엔딩 후 END 버튼: 클리어 기록을 저장하고 타이틀로
    public void Reset_All()
    {
        // StartCoroutine runs DataSave up to its first yield straight away, so the first write
        // attempt happens before the UI is reset. Any retries follow on later frames.
        StartCoroutine(DataSave());
        Restart_In_Option();
    }

    // 엔딩 대사의 다음 줄
    public void TypeWrite_Next()
    {
        // The button is hidden first so it can't be pressed again while EnterPart_Open_C runs.
        m_UI.GameEnd.TypeWrite_Button.SetActive(false);
        StartCoroutine(EnterPart_Open_C());
    }

    // 게임 시작전 설정
    private void Game_Set()
    {
        // 리소스 파일 로딩
        m_DataLoad.UIList = Resources.LoadAll<GameObject>("UI");
        // Later code picks prefabs out of UIList by position (2, 3, 5 and 6). It therefore depends
        // on the order in which LoadAll returns the assets in the UI folder.
        m_DataLoad.AtlasList = Resources.LoadAll<GameObject>("Atlas");
        // This static list is what FindSkel searches.
        GameManager_DataLoad.SpineSkeletonAnimList = Resources.LoadAll<Spine.Unity.SkeletonDataAsset>("Spine");

        // 버전 정보 띄우기
        m_UI.Version.text = Version;

        // 광고 유무 확인
        if (m_Game_Service == Game_Service.Japan)
        {
            // 유니티 광고 초기화
            switch (Application.platform)
            {
                // iOS 플랫폼에서 유니티 광고 실행
                case RuntimePlatform.IPhonePlayer:
                    {
                        // Ads are initialized only for the Japan service and only on iOS and
                        // Android. Other platforms skip initialization.
                        Advertisement.Initialize("YOUR_IOS_GAME_ID");
                        break;
                    }
                // 안드로이드 플랫폼에서 유니티 광고 실행
                case RuntimePlatform.Android:
                    {
                        Advertisement.Initialize("YOUR_ANDROID_GAME_ID");
                        break;
                    }
            }    
        }

        // 초반에 기본 값을 parameter에 저장해두기 
        m_Player_Stat = new Player_Stat(0, 0, 10, 0, Read_SystemLanguage(true), new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key>());

        // 저장된 데이터 세이브 및 로드
        Player_Save_Data temp_Data = GeneralClass.Data_Load<Player_Save_Data>("PlayerData.dat");

        // A null result from Data_Load is treated as "no save yet".
        if (temp_Data == null)
        {
            // 플레이어 데이터에 아무 정보가 없다면 초기 설정으로 데이터 세팅 및 저장
            m_Play_Save_Data = new Player_Save_Data(0, new List<Player_Stat> { new Player_Stat(0,-1,10,0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0),new List<Key>()),
            new Player_Stat(0,-1,10,0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0),new List<Key>()), new Player_Stat(0,-1,10,0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0),new List<Key>())}, Read_SystemLanguage(true), false, new List<int>(), true, true);
            // Builds three slot entries, each created with -1 as the second constructor argument
            // where the live stat uses 0, and writes them at once so the file exists on the next
            // launch.
            StartCoroutine(DataSave());
        }
        else
        {
            // 찾은 저장 데이터가 있으니, 없으니 들어오는 Load부분에서의 데이터가 null이 들어오지 않게 만들어줌
            m_Play_Save_Data = new Player_Save_Data(0, new List<Player_Stat>(), Read_SystemLanguage(true), false, new List<int>(), true, true);
            // Defaults are built first and the loaded values are then copied over them field by
            // field.
            Player_SavedData_Copy(temp_Data);

            // 초반에 불러온 언어사운드 데이터 세팅
            m_Player_Stat.Language = m_Play_Save_Data.Play_DataList[0].Language;
            m_Player_Stat.Sound_BG_Switch = m_Play_Save_Data.Play_DataList[0].Sound_BG_Switch;
            m_Player_Stat.Sound_SF_Switch = m_Play_Save_Data.Play_DataList[0].Sound_SF_Switch;
        }

        // 현재 언어 설정을 바탕으로 언어 설정을 진행
        Select_Language(m_Play_Save_Data.Language, false);

        // 화면에 보이는 여섯개의 엔딩씬만을 UI에 생성하고 parameter에 저장
        for (int i = 0; i < 6; i++)
        {
            // Places the six gallery slots in a 3×2 grid using x = -273 + 273·(i%3) and y = 126 -
            // 256·(i/3) with integer division. For example, i=4 gives x = 0 and y = -130.
            GameObject temp = Instantiate(m_DataLoad.UIList[2], Vector3.zero, Quaternion.identity) as GameObject;
            temp.transform.parent = m_UI.GameOpen.Ending_Pool;
            temp.transform.localScale = new Vector3(1, 1, 1);
            temp.transform.localPosition = new Vector3(-273.0f + 273.0f * (i % 3), 126 - 256.0f * (i / 3));
            Ending_SceneList.Add(temp.GetComponent<Controller_EndingScene>());
        }

        // 50개의 게임 오브젝트를 생성 후 부모 오브젝트로 지정
        for (int i = 0; i < 50; i++)
        {
            // Creates 50 inactive audio objects. Effect_Sound_Play uses the first inactive one, so
            // no more than 50 effects can be active at once.
            GameObject temp = Instantiate(m_DataLoad.UIList[3], Vector3.zero, Quaternion.identity) as GameObject;
            temp.transform.parent = m_Sound.Sound_Pool;
            temp.transform.localScale = new Vector3(1, 1, 1);
            temp.transform.localPosition = Vector3.zero;
            temp.SetActive(false);
            Sound_EffectList.Add(temp.GetComponent<Controller_Audio>());
        }

        // 무한 모드 아이템 정보 만들기, UI 정보
        for (int i = 0; i < m_DataLoad.infinity_Item.dataArray.Length; i++)
        {
            // 무한 모드 구매 아이템 목록 만들기
            {
                // For each item this creates one store entry and one in-game icon at the same
                // index i. As a result, Infinity_Store_ItemList[i], Infinity_Ingame_ItemList[i]
                // and infinity_Item.dataArray[i] line up, and Store_Purchase and
                // Infinity_Stage_Wait rely on that alignment.
                GameObject temp = Instantiate(m_DataLoad.UIList[5], Vector3.zero, Quaternion.identity) as GameObject;
                temp.transform.parent = m_UI.Confirm.Infinity_Store_Grid;
                temp.transform.localScale = new Vector3(1, 1, 1);
                temp.transform.localPosition = Vector3.zero;
                temp.GetComponent<Controller_Infinity_Item>().Item_Sprite.atlas = FindAtlas(m_DataLoad.infinity_Item.dataArray[i].Item_atlas);
                temp.GetComponent<Controller_Infinity_Item>().Item_Sprite.spriteName = m_DataLoad.infinity_Item.dataArray[i].Item_spritename;
                // The label is the first explanation text, then a new line, then "(", the
                // Effect_value, the second explanation text and ")". For example, an Effect_value
                // of 10 shows as "…\n(10…)".
                temp.GetComponent<Controller_Infinity_Item>().Item_Label.text = Translate_Text(m_DataLoad.infinity_Item.dataArray[i].Explain_idx[0]) + "\n(" + m_DataLoad.infinity_Item.dataArray[i].Effect_value
                    + Translate_Text(m_DataLoad.infinity_Item.dataArray[i].Explain_idx[1]) + ")";
                temp.GetComponent<Controller_Infinity_Item>().Item_Count_Label.text = m_DataLoad.infinity_Item.dataArray[i].Price.ToString();
                temp.GetComponent<Controller_Infinity_Item>().Item_Check.SetActive(false);
                Infinity_Store_ItemList.Add(temp.GetComponent<Controller_Infinity_Item>());

                // 이벤트 리스너 추가
                GeneralClass.param[] temp_Param = new GeneralClass.param[] { new GeneralClass.param(i, typeof(int)), new GeneralClass.param(m_DataLoad.infinity_Item.dataArray[i].Effect, typeof(string)) };
                // The click handler calls Store_Purchase by name, passing this item's index and
                // its Effect string.
                GeneralClass.AddParamsOnClickEvent(this, temp.GetComponent<UIButton>(), "Store_Purchase", temp_Param);
            }

            // 무한 모드 보스 출현시 나타날 아이템 UI 출력
            {
                GameObject temp = Instantiate(m_DataLoad.UIList[6], Vector3.zero, Quaternion.identity) as GameObject;
                temp.transform.parent = m_UI.Ingame_Tutorial.Infinity_Item_Grid;
                temp.transform.localScale = new Vector3(1, 1, 1);
                temp.transform.localPosition = Vector3.zero;
                temp.GetComponent<UISprite>().atlas = FindAtlas(m_DataLoad.infinity_Item.dataArray[i].Item_atlas);
                temp.GetComponent<UISprite>().spriteName = m_DataLoad.infinity_Item.dataArray[i].Item_spritename;
                // The in-game icon stays hidden until the item is bought.
                temp.SetActive(false);
                Infinity_Ingame_ItemList.Add(temp);
            }
        }

        // UI 정렬하기
        m_UI.Ingame_Tutorial.Infinity_Item_Grid.GetComponent<UIGrid>().Reposition();
        // Repositioning runs only after every child has been added, so both grids are laid out
        // once with all items in place.
        m_UI.Confirm.Infinity_Store_Grid.GetComponent<UIGrid>().Reposition();

        // 무한모드 해금 처리
        m_UI.Infinity_Play_Button.SetActive(true);

        // 출시버전에 따른 기능
        if (Release_Version_Game == false)
        {
            // 테스트용 코드 모음

            m_Player_Stat.Day = Test_Day - 1;
            // This block runs only when Release_Version_Game is false. It overwrites the live stat
            // with test values and keys.
            m_Player_Stat.Tutorial = Test_Tutorial;
            m_Player_Stat.People = Test_HasPeople;
            m_Player_Stat.Set_Key("Day_21_1", "Key_21_1");
            m_Player_Stat.Set_Key("Day_9_1", "Key_9_1");
            m_Player_Stat.Favorlist.Belle = -1;
            m_Player_Stat.Favorlist.Strength = 2;
            m_Player_Stat.Favorlist.Older_Beggar = 1;
            m_Player_Stat.Favorlist.Supervisor = 3;
            m_Player_Stat.Favorlist.Neo = -2;
            m_Play_Save_Data.Game_Clear = true;
            // Replaces the in-memory save data with fresh three-slot data set to "Kr". This block
            // does not write it to disk.
            m_Play_Save_Data = new Player_Save_Data(0, new List<Player_Stat> { new Player_Stat(0,-1,10,0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0),new List<Key>()),
                new Player_Stat(0,-1,10,0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0),new List<Key>()), new Player_Stat(0,-1,10,0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0),new List<Key>()) }, "Kr", false, new List<int>(), true, true);

            // 캐릭터 정보 삭제 되었는지 확인

            List<string> temp_TalkList = new List<string>();
            // temp_Script collects every report line. temp_TalkList gets one entry per day.
            string temp_Script = string.Empty;
            
            for (int i = 0; i < m_DataLoad.info_Day.dataArray.Length; i++)
            {
                // Records the report length before this day so that Substring below extracts only
                // this day's lines. A day with no findings adds an empty string.
                int temp_Day_Start = temp_Script.Length;
                if (m_DataLoad.info_Day.dataArray[i].Needpeople == 0)
                {
                    temp_Script += "Day : " + i + " No Need People\n";
                }

                for (int j = 0; j < m_DataLoad.info_Day.dataArray[i].Character.Length; j++)
                {
                    int temp_Idx = m_DataLoad.info_Day.dataArray[i].Character[j];
                    // Each character index listed for the day must be valid in info_Character,
                    // otherwise this line throws.
                    Info_CharacterData temp_Character = m_DataLoad.info_Character.dataArray[temp_Idx];

                    // 캐릭터 정보에 퀘스트와 대사 정보가 맞지 않는 경우
                    if (temp_Character.Quest.Length != temp_Character.Talk.Length)
                    {
                        temp_Script += "Day : " + i + " Idx : " + temp_Idx + " Not match character Quest and Talk\n";
                    }

                    
                    // temp_int is only used to touch each referenced Quest and Talk entry. An
                    // index outside info_Quest or info_Talk throws here and stops the check.
                    int temp_int = 0;

                    // 대사 정보가 없는 경우를 체크
                    for (int k = 0; k < temp_Character.Quest.Length; k++)
                    {
                        temp_int = m_DataLoad.info_Quest.dataArray[temp_Character.Quest[k]].Ko;
                    }

                    for (int k = 0; k < temp_Character.Talk.Length; k++)
                    {
                        temp_int = m_DataLoad.info_Talk.dataArray[temp_Character.Talk[k]].Ko;
                    }

                    

                    // 캐릭터 파일 스프라이트 불러오는 부분 및 정보 삭제 여부 확인
                    m_UI.Test_Character.skeletonDataAsset = FindSkel(temp_Character.Atlasname);
                    // Loads both the skeleton and info skeleton of each character with its skin
                    // into Test_Character, so a missing asset or skin shows up during the check.
                    m_UI.Test_Character.Initialize(true);
                    m_UI.Test_Character.Skeleton.SetSkin(temp_Character.Spritename);
                    m_UI.Test_Character.Skeleton.SetSlotsToSetupPose();

                    m_UI.Test_Character.skeletonDataAsset = FindSkel(temp_Character.Info_atlasname);
                    m_UI.Test_Character.Initialize(true);
                    m_UI.Test_Character.Skeleton.SetSkin(temp_Character.Info_spritename);
                    m_UI.Test_Character.Skeleton.SetSlotsToSetupPose();
                }

                temp_TalkList.Add(temp_Script.Substring(temp_Day_Start));
            }
            
            print(temp_Script);

            // Writes all daily reports joined by tabs as a single line to Data.txt at the path
            // built by GeneralClass.AndroidPath.
            StreamWriter sw = new StreamWriter(GeneralClass.AndroidPath("Data.txt"));

            string temp_string = string.Empty;

            for (int i = 0; i < temp_TalkList.Count; i++)
            {
                temp_string += temp_TalkList[i] + "\t";
            }

            sw.WriteLine(temp_string);
            sw.Flush();
            sw.Close();
        }
    }

    // 플레이어 세이브 데이터에 정보를 집어 넣어주는 부분
    private void Player_SavedData_Copy(Player_Save_Data t_Data)
    {
        // Player Stat
        m_Play_Save_Data.Select_Play_Data = t_Data.Select_Play_Data;
        // Select_Play_Data and Game_Clear are assigned directly. Every other field goes through
        // GeneralClass.CopyData_Class, with the default value already set in Game_Set passed
        // first.
        m_Play_Save_Data.Play_DataList = GeneralClass.CopyData_Class<List<Player_Stat>>(m_Play_Save_Data.Play_DataList, t_Data.Play_DataList);
        m_Play_Save_Data.Language = GeneralClass.CopyData_Class<string>(m_Play_Save_Data.Language, t_Data.Language);
        m_Play_Save_Data.Game_Clear = t_Data.Game_Clear;
        m_Play_Save_Data.Game_ClearList = GeneralClass.CopyData_Class<List<int>>(m_Play_Save_Data.Game_ClearList, t_Data.Game_ClearList);
        m_Play_Save_Data.Sound_BG = GeneralClass.CopyData_Class<bool>(m_Play_Save_Data.Sound_BG, t_Data.Sound_BG);
        m_Play_Save_Data.Sound_SF = GeneralClass.CopyData_Class<bool>(m_Play_Save_Data.Sound_SF, t_Data.Sound_SF);
    }
    // 사운드 SF를 받아 이펙트 오브젝트에서 이펙트 사운드를 재생하도록 짜는 부분
    public void Effect_Sound_Play(string name = "", int idx = -1)
    {
        // Nothing plays when the sound effect option is off.
        if (m_Play_Save_Data.Sound_SF == true)
        {
            // Picks the first inactive pooled object. If all 50 are active, the call plays
            // nothing.
            for (int i = 0; i < Sound_EffectList.Count; i++)
            {
                // Effect 오디오가 꺼져있을 경우 체크
                if (Sound_EffectList[i].gameObject.activeSelf == false)
                {
                    // 숫자, 문자를 받아서 Effect 오디오를 플레이 하도록 짜는 부분
                    if (name != string.Empty)
                    {
                        // A non-empty name takes priority over idx. If neither is given, the loop
                        // still stops at the first free object without playing anything.
                        Sound_EffectList[i].Audio_Play_Effect_String(name);
                    }
                    else if (idx != -1)
                    {
                        Sound_EffectList[i].Audio_Play_Effect(idx);
                    }

                    // 한번 실행되고 루틴을 벗어남
                    break;
                }
            }
        }
    }
    // 세이브 버튼을 누를 경우 제대로된 데이터가 뜨도록 만들어줌
    public void Game_Data_Open(string type)
    {
        // Toggles the panel: a second call while it is open just hides it.
        if (m_UI.GameOpen.LoadDataList.activeSelf == false)
        {
            // The stored type decides what Game_Data_Load does. Only "Load" loads; any other value
            // is treated as a save.
            Game_Data_Open_Type = type;

            if (type == "Load")
            {
                m_UI.GameOpen.Load_Title.text = "LOAD";
            }
            else if (type == "Save")
            {
                m_UI.GameOpen.Load_Title.text = "SAVE";
            }

            for (int i = 0; i < m_UI.GameOpen.TextList.Length; i++)
            {
                // Slots past the saved list and slots whose Day is -1 both show "-".
                if (m_Play_Save_Data.Play_DataList.Count > i)
                {
                    if (m_Play_Save_Data.Play_DataList[i].Day != -1)
                    {
                        // 데이터가 있는 경우
                        m_UI.GameOpen.TextList[i].text = "Day : " + (m_Play_Save_Data.Play_DataList[i].Day + 1) + " / People : " + m_Play_Save_Data.Play_DataList[i].People;
                    }
                    else
                    {
                        // 데이터가 없는 경우
                        m_UI.GameOpen.TextList[i].text = "-";
                    }
                }
                else
                {
                    // 데이터가 없는 경우
                    m_UI.GameOpen.TextList[i].text = "-";
                }
            }
            // 로딩 게임 데이터 보여주기
            m_UI.GameOpen.LoadDataList.SetActive(true);
        }
        else
        {
            // 로딩 게임 데이터 숨기기
            m_UI.GameOpen.LoadDataList.SetActive(false);
        }
    }

    // 로딩, 세이브에 필요한 함수들
    public void Game_Data_Load(int idx)
    {
        // Indexes past the saved list are ignored in both modes.
        if (m_Play_Save_Data.Play_DataList.Count > idx)
        {
            // 로드할 경우
            if (Game_Data_Open_Type == "Load")
            {
                // Loading an empty slot (Day -1) does nothing and leaves the panel open.
                if (m_Play_Save_Data.Play_DataList[idx].Day != -1)
                {
                    // 현재 세이브 되어있는 파일 인덱스 번호를 전달
                    m_Play_Save_Data.Select_Play_Data = idx;

                    // 데이터 불러오는 부분
                    m_Player_Stat.Day = m_Play_Save_Data.Play_DataList[idx].Day;
                    m_Player_Stat.People = m_Play_Save_Data.Play_DataList[idx].People;
                    m_Player_Stat.Reputation = m_Play_Save_Data.Play_DataList[idx].Reputation;
                    m_Player_Stat.Tutorial = m_Play_Save_Data.Play_DataList[idx].Tutorial;
                    m_Player_Stat.Language = m_Play_Save_Data.Play_DataList[idx].Language;
                    m_Player_Stat.Sound_BG_Switch = m_Play_Save_Data.Play_DataList[idx].Sound_BG_Switch;
                    m_Player_Stat.Sound_SF_Switch = m_Play_Save_Data.Play_DataList[idx].Sound_SF_Switch;
                    // The favor values and key list are copied into the existing objects of the
                    // live stat, not assigned by reference.
                    m_Player_Stat.Favorlist.Copy(m_Play_Save_Data.Play_DataList[idx].Favorlist);
                    m_Player_Stat.Copy_KeyList(m_Play_Save_Data.Play_DataList[idx].Keylist);

                    // 스테이지 초기화 및 로딩 게임 데이터 숨기기
                    m_UI.Title.gameObject.SetActive(false);
                    m_UI.GameOpen.LoadDataList.SetActive(false);

                    m_UI.Ingame.SetActive(true);
                    Stage_PlayIdx = m_Player_Stat.Day;
                    // The stage index is taken from the loaded Day before Stage_Init runs, and
                    // Stage_Wait starts afterwards.
                    Stage_Init();
                    StartCoroutine(Stage_Wait());

                    // 이전 상태에 따라서 불러오기를 다르게해준다. 불러오기 편하게 하기 위해서 전부 불러와준다.
                    Select_Language(m_Play_Save_Data.Language, false); // 언어 불러오기

                    // 항상 게임 상태는 메뉴로 시작해주도록 한다.
                    temp_State = Game_State.Menu; // 임시로 저장하는 상태
                    // Because temp_State is also set to Menu, the Option_Page_Close call below
                    // restores Menu instead of the state from before the options were opened.
                    m_Game_State = Game_State.Menu; //게임 상태 로드

                    // 옵션 페이지 닫기
                    Option_Page_Close();
                }
            }
            // 세이브일 경우
            else
            {
                // Saving copies the live stat into the chosen slot, so every field of that slot is
                // overwritten by the current run.
                m_Play_Save_Data.Select_Play_Data = idx;

                m_Play_Save_Data.Play_DataList[idx].Day = m_Player_Stat.Day;
                m_Play_Save_Data.Play_DataList[idx].People = m_Player_Stat.People;
                m_Play_Save_Data.Play_DataList[idx].Reputation = m_Player_Stat.Reputation;
                m_Play_Save_Data.Play_DataList[idx].Tutorial = m_Player_Stat.Tutorial;
                m_Play_Save_Data.Play_DataList[idx].Language = m_Player_Stat.Language;
                m_Play_Save_Data.Play_DataList[idx].Sound_BG_Switch = m_Player_Stat.Sound_BG_Switch;
                m_Play_Save_Data.Play_DataList[idx].Sound_SF_Switch = m_Player_Stat.Sound_SF_Switch;
                m_Play_Save_Data.Play_DataList[idx].Favorlist.Copy(m_Player_Stat.Favorlist);
                m_Play_Save_Data.Play_DataList[idx].Copy_KeyList(m_Player_Stat.Keylist);

                m_UI.GameOpen.LoadDataList.SetActive(false);
                // The slot change only reaches the file through this DataSave call.
                StartCoroutine(DataSave());
            }
        }
    }

    // 파일 저장, 현재 player 저장
    public IEnumerator DataSave(bool quit = false, string dataName = "")
    {
        bool check_Save = false;

        // Retries once per frame until GeneralClass.Data_Save reports success.
        while (check_Save != true)
        {
            if (dataName == string.Empty)
            {
                check_Save = GeneralClass.Data_Save<Player_Save_Data>("PlayerData.dat", m_Play_Save_Data);
            }

            yield return null;
        }

        // The quit option calls Application.Quit only after a successful write.
        if (quit == true)
        {
            Application.Quit();
        }
    }
    
    // 무한 모드 설정하기
    public void Play_Infinity()
    {
        // Only starts from Normal mode, so a second call while infinity mode is running does
        // nothing.
        if(m_Game_Mode == Game_Mode.Normal)
        {
            // 무한모드 설정
            m_Game_Mode = Game_Mode.Infinity;
            m_Game_State = Game_State.Menu;

            // 기본 설정 초기화
            m_Player_Stat = new Player_Stat(0, 0, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key>());
            Infinity_Stage_PlayIdx = 0;
            Infinity_Score = 0;
            Infinity_Honor = 0;
            Infinity_Decrease_People = 0;

            // UI 설정
            m_UI.GameOpen.Connect_Internet.SetActive(false);
            m_UI.GameOpen.New_Game_Button.SetActive(false);
            m_UI.GameOpen.Ending_Book.SetActive(false);

            // Takes the snapshot that a continue restores, taken here before the first stage.
            Continue_Saved_Data();

            // 스테이지 설정
            Stage_Init();
            // Stage_Init runs before Infinity_Stage_Wait, which then sets up the infinity UI and
            // hints.
            StartCoroutine(Infinity_Stage_Wait());
        }
    }

    // 무한 모드 설정하기
    public void Set_Infinity()
    {
        // 광고버전일 경우, 광고 출력
        if (Ad_Version)
        {
            // 인터넷 연결 확인
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                // With no connection, only the notice is shown and infinity mode does not start.
                m_UI.GameOpen.Connect_Internet.SetActive(true);
            }
            else
            {
                // 광고 재생 완료 후 Play_Infinity 및 Stage_Init을 진행해줄 콜백함수 생성
                ShowOptions options = new ShowOptions();
                // Infinity mode starts from the ad callback, not directly here.
                options.resultCallback = Show_AdOn_Infinity;

                // 광고 실행
                Advertisement.Show("rewardedVideo", options);
            }
        }
        else
        {
            // 광고버전이 아닐경우
            Play_Infinity();
        }
    }

    public void Show_AdOn_Infinity(ShowResult result)
    {
        // Starts infinity mode whatever the ShowResult is. This differs from the continue
        // callback, which requires a finished ad.
        Play_Infinity();
    }

    // 무한 모드의 다음 스테이지 설정하기
    public void Next_Set_Infinity(bool continue_Game = false)
    {
        // false means the stage was cleared: the stage index goes up by one and a new snapshot is
        // taken. true means a continue offered through a rewarded ad.
        if (continue_Game == false)
        {
            m_Game_State = Game_State.Menu;
            check_Continue = false;

            // 무한 모드 연결 작업
            Infinity_Stage_PlayIdx += 1;

            // 스테이지 설정
            m_UI.Ingame.SetActive(false);
            m_UI.Result_Day.gameObject.SetActive(false);

            // The snapshot is taken after the increment, so it holds the people, honor and score
            // at the start of the new stage.
            Continue_Saved_Data();
            Stage_Init();
            StartCoroutine(Infinity_Stage_Wait());
        }
        else
        {
            // 인터넷 연결 확인
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                // With no connection, only the notice is shown and no continue happens.
                m_UI.Result_Day.Connect_Internet_Continue.SetActive(true);
            }
            else
            {
                // 광고 재생 완료 후 이어하기를 진행해줄 콜백함수 생성
                ShowOptions options = new ShowOptions();
                options.resultCallback = Next_Set_Infinity_AD;

                // 광고 실행
                Advertisement.Show("rewardedVideo", options);
            }
        }
    }

    public void Next_Set_Infinity_AD(ShowResult result)
    {
        // Only a finished ad earns the continue; else the result page stays as it is.
        if (result != ShowResult.Finished)
        {
            return;
        }

        // 스테이지 설정
        m_Game_State = Game_State.Menu;
        // Restores the values saved by Continue_Saved_Data at the start of the current stage.
        // Infinity_Stage_PlayIdx is not increased, so the same stage index is set up again.
        m_Player_Stat.People = Saved_Infinity_People;
        Infinity_Honor = Saved_Infinity_Honor;
        Infinity_Score = Saved_Infinity_Score;
        // Marks this stage as continued. Next_Set_Infinity clears the flag when the player moves
        // on normally.
        check_Continue = true;

        m_UI.Ingame.SetActive(false);
        m_UI.Result_Day.Connect_Internet_Continue.SetActive(false);
        m_UI.Result_Day.Info_Next_Button.SetActive(false);
        m_UI.Result_Day.gameObject.SetActive(false);

        Stage_Init();
        StartCoroutine(Infinity_Stage_Wait());
    }

    // 저장된 데이터 정보 저장용
    private void Continue_Saved_Data()
    {
        // These three values are the only ones a continue restores.
        Saved_Infinity_People = m_Player_Stat.People;
        Saved_Infinity_Honor = Infinity_Honor;
        Saved_Infinity_Score = Infinity_Score;
    }

    // 무한 모드 스테이지 초기화 대기
    private IEnumerator Infinity_Stage_Wait()
    {
        // 잠깐 대기
        m_UI.EnterPart.ResetToBeginning();
        // The enter animation is reset before the one-second wait.
        yield return new WaitForSeconds(1.0f);

        // UI 설정
        // 무한 모드용 정보 UI
        m_UI.Confirm.Infinity_Store.SetActive(false);
        m_UI.Confirm.Infinity_Info.SetActive(true);

        // 무한 모드용 결과 UI
        m_UI.Result.Infinity_Button.SetActive(true);
        // The store button is only turned on when the current event is not Idx_3_Holiday.
        if(m_Infinity_Event != Infinity_Event.Idx_3_Holiday)
        {
            m_UI.Result.Infinity_Store_Button.SetActive(true);
        }
        m_UI.Result.Normal_Button.SetActive(false);

        // 일반 정보 UI
        m_UI.Confirm.Info.SetActive(false);
        m_UI.Confirm.Paper.SetActive(false);
        m_UI.Ingame.SetActive(true);
        m_UI.Confirm.gameObject.SetActive(true);
        m_UI.Confirm.Info_OpenButton.SetActive(true);
        m_UI.Confirm.Info_OptionButton.SetActive(true);
        m_UI.Ingame_Tutorial.Button_Option.SetActive(false);

        // 엔딩 문구 UI
        m_UI.GameEnd.gameObject.SetActive(false);
        m_UI.GameOpen.gameObject.SetActive(false);

        // 무한 모드 UI 설정
        m_UI.Ingame_Tutorial.Infinity_UI.SetActive(true);
        m_UI.Ingame_Tutorial.Bonus_Energy_Bar.SetActive(false);

        // A new run (stage 0) starts with an empty hint list.
        if (Infinity_Stage_PlayIdx == 0)
        {
            Hint_IdxList = new List<int>();
        }
        else
        {
            // 진행된 스테이지 수에 따라 기존 힌트 소식이 제거됨
            int count = 0;

            // Later stages randomly drop min(stage/2 + 2, list size) hints. For example, at stage
            // 3 with 8 hints, 3/2+2 = 3 are removed; with only 2 hints, both are removed.
            if ((Infinity_Stage_PlayIdx / 2) + 2 < Hint_IdxList.Count)
            {
                count = (Infinity_Stage_PlayIdx / 2) + 2;
            }
            else
            {
                count = Hint_IdxList.Count;
            }

            for (int i = 0; i < count; i++)
            {
                Hint_IdxList.RemoveAt(UnityEngine.Random.Range(0, Hint_IdxList.Count));
            }
        }

        // 소식 리스트 초기화
        for (int i = 0; i < Infinity_Info.Count; i++)
        {
            Infinity_Info[i].gameObject.SetActive(false);
        }

        // 주인공 캐릭터 리스트 초기화
        Infinity_Character_IdxList = new List<int>();

        // 스테이지 + 5 개까지 겹치지 않는 힌트를 채움 (최대 12개)
        for (int i = 0; i < Infinity_Stage_PlayIdx + 5; i++)
        {
            // Adds hints until the list reaches stage + 5 or fills every Infinity_Info slot,
            // whichever comes first. For example, at stage 2 with 4 hints left, three hints are
            // added to reach 7.
            if (Hint_IdxList.Count < Infinity_Info.Count)
            {
                if(Hint_IdxList.Count < Infinity_Stage_PlayIdx + 5)
                {
                    while (true)
                    {
                        int temp_Idx = UnityEngine.Random.Range(0, m_DataLoad.infinity_Day.dataArray.Length);

                        // Keeps drawing random infinity_Day rows until it finds a Hint_idx that is
                        // not yet in the list.
                        if (Hint_IdxList.IndexOf(m_DataLoad.infinity_Day.dataArray[temp_Idx].Hint_idx) == -1)
                        {
                            Hint_IdxList.Add(m_DataLoad.infinity_Day.dataArray[temp_Idx].Hint_idx);

                            // 주인공 캐릭터 데이터를 가져옵니다
                            foreach (int ele in m_DataLoad.infinity_Day.dataArray[temp_Idx].Character)
                            {
                                // Character indexes are added only for newly drawn hints. Hints
                                // kept from the previous stage add nothing to the character list,
                                // which was just reset.
                                Infinity_Character_IdxList.Add(ele);
                            }

                            break;
                        }
                    }
                }
            }
            else
            {
                // 데이터가 가득 찬 상태이므로 반복문을 탈출하도록 함
                break;
            }
        }

        // 소식지에 정보 출력하기
        for (int i = 0; i < Hint_IdxList.Count; i++)
        {
            // Each Hint_IdxList value indexes hint.dataArray. The fill loop keeps the list no
            // longer than Infinity_Info, so every hint has a slot.
            Infinity_Info[i].atlas = FindAtlas(m_DataLoad.hint.dataArray[Hint_IdxList[i]].Stack_atlas);
            Infinity_Info[i].spriteName = m_DataLoad.hint.dataArray[Hint_IdxList[i]].Stack_sprite;
            Infinity_Info[i].gameObject.SetActive(true);
        }

        // 유령 모드에서는 첫번째 소식에 고정으로 유령 모드 소식을 나오게 만들어준다
        if(m_Infinity_Event == Infinity_Event.Idx_6_SuspicousZombie)
        {
            // The event icon overwrites whatever hint was placed in the first slot, both in the
            // news list and in the book's fly sprite.
            Infinity_Info[0].atlas = FindAtlas("UI_02");
            Infinity_Info[0].spriteName = "Info_Icon_32";
            Infinity_Info[0].gameObject.SetActive(true);

            m_UI.Book.Info_Fly_SpriteList[0].atlas = FindAtlas("UI_02");
            m_UI.Book.Info_Fly_SpriteList[0].spriteName = "Info_Icon_32";
        }
        
        for (int i = 0; i < Infinity_Store_ItemList.Count; i++)
        {
            // 무한 모드 아이템 아이템 소비 여부 초기화
            Infinity_Store_ItemList[i].Item_Sprite.color = Color.white;
            Infinity_Store_ItemList[i].Item_Check.SetActive(false);
            Infinity_Ingame_ItemList[i].SetActive(false);
        }

        // 무한 모드 아이템 효과 삭제
        Add_Shield = 0;
        Add_People_Percent = 0;

        // UI에 현재 영예 현황 갱신
        m_UI.Ingame_Tutorial.Infinity_Honor.text = Infinity_Honor.ToString();
        m_UI.Confirm.Infinity_Honor.text = Infinity_Honor.ToString();
        
    }

    // 무한 모드의 상점 열고 닫기
    public void Store_Open()
    {
        // Toggles between the store and the info panel. The honor label is refreshed only when the
        // store opens.
        if (m_UI.Confirm.Infinity_Store.activeSelf == false)
        {
            m_UI.Confirm.Infinity_Store.SetActive(true);
            m_UI.Confirm.Infinity_Info.SetActive(false);
            m_UI.Confirm.Infinity_Honor.text = Infinity_Honor.ToString();
        }
        else
        {
            m_UI.Confirm.Infinity_Store.SetActive(false);
            m_UI.Confirm.Infinity_Info.SetActive(true);
        }
    }

    // 무한 모드의 상점에서 아이템 구매하기
    public void Store_Purchase(int idx, string effectName)
    {
        // 플레이어가 가진 영예 점수 체크 및 해당 아이템 사용 여부 체크
        if (Infinity_Honor >= m_DataLoad.infinity_Item.dataArray[idx].Price && Infinity_Store_ItemList[idx].Item_Check.activeSelf == false)
        {
            // The item is marked as bought before the switch runs. Honor is deducted inside each
            // case, so an effect name that matches no case marks the item without spending honor.
            Infinity_Store_ItemList[idx].Item_Sprite.color = Color.gray;
            Infinity_Store_ItemList[idx].Item_Check.SetActive(true);
            Infinity_Ingame_ItemList[idx].SetActive(true);

            // 아이템 효과 적용
            switch (effectName)
            {
                case "Increase_Time":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        // Both the remaining and the total enemy time grow by the same amount.
                        Time_Left_Enemy += m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        Time_Total_Enemy += m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
                case "Reduce_Goal":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        // Effect_value is cast to int, which drops any fractional part before it
                        // lowers the goal.
                        Need_People -= (int)m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
                case "Reduce_Penalty":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        // Shield values add up, but each item can only be bought once per stage.
                        Add_Shield += (int)m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
                case "Increase_Human":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        // Assigns the value instead of adding to it. Infinity_Stage_Wait resets it
                        // to 0 at each stage start.
                        Add_People_Percent = m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
            }

            // 아이템 구매 정보 갱신
            m_UI.Confirm.Infinity_Honor.text = Infinity_Honor.ToString();
            // Both honor labels are updated so the in-game and confirm screens stay consistent.
            m_UI.Ingame_Tutorial.Infinity_Honor.text = Infinity_Honor.ToString();
            // UI 정렬하기
            m_UI.Ingame_Tutorial.Infinity_Item_Grid.GetComponent<UIGrid>().Reposition();
        }
    }
}
