/*
 * Holds the scene's UI references in one place for the game manager. Awake regroups them: the
 * in-game pieces go under Ingame, the version label and infinity button under GameOpen, and
 * LoadDataList under this object. The result does not depend on whether this Awake or GameOpen's
 * runs first, because each one reparents different transforms.
 */
using Spine.Unity;
using UnityEngine;

/// <summary>
/// 씬의 UI 오브젝트들을 모아서 GameManager_ControlCenter에 넘겨주는 스크립트 (m_UI)
/// </summary>
public class Controller_UI : MonoBehaviour
{
    public Transform Title;
    public UILabel Version;
    public GameObject Infinity_Play_Button;
    public Controller_GameOpen GameOpen;

    // 인게임 화면
    public GameObject Ingame;
    public Controller_Character Character;
    public Controller_Character InfoFly;
    public Controller_Confirm Confirm;
    public Controller_Result Result;
    public Controller_Ingame_Tutorial Ingame_Tutorial;
    public Controller_Book Book;
    public GameObject Door;
    public GameObject Iron_Door;
    public UISprite Timer;
    public UILabel People_Need_Label;
    public UILabel Day_Label;
    public UILabel People_Label;
    public UILabel Reputation_Label;
    public Controller_CameraShake Camera;

    public Controller_Result_Day Result_Day;
    public Controller_GameEnd GameEnd;
    public GameObject Option;
    public TweenAlpha EnterPart;
    public SkeletonAnimation Test_Character;

    void Awake()
    {
        // 씬에서 인게임 UI는 모두 Ingame 아래에 있음
        foreach (Component ui in new Component[] { Character, InfoFly, Confirm, Result, Ingame_Tutorial, Book, Door.transform, Iron_Door.transform,
            Timer, People_Need_Label, Day_Label, People_Label, Reputation_Label })
        {
            // Door and Iron_Door are GameObjects, so the list holds their transforms; every entry
            // must be assigned, or building the list or the loop throws.
            ui.transform.parent = Ingame.transform;
        }
        // 타이틀 메뉴는 GameOpen 아래에, 세이브/로드 목록은 옵션에서도 보이도록 최상단에 있음
        Version.transform.parent = GameOpen.transform;
        Infinity_Play_Button.transform.parent = GameOpen.transform;
        // This lifts LoadDataList out from under GameOpen, so hiding the title menu does not hide
        // the save/load list.
        GameOpen.LoadDataList.transform.parent = transform;
    }
}
