/*
 * Gathers the title menu's objects. Awake moves the ending pool and both arrows under
 * Ending_Collect, and the title and text labels under LoadDataList, so each group shows and hides
 * with its parent.
 */
using UnityEngine;

/// <summary>
/// 타이틀의 메뉴: 새 게임, 무한 모드, 세이브/로드 목록, 엔딩 모음
/// </summary>
public class Controller_GameOpen : MonoBehaviour
{
    public GameObject New_Game_Button;
    public GameObject Connect_Internet;
    public GameObject Ending_Book;

    // 엔딩 모음
    public GameObject Ending_Collect;
    public Transform Ending_Pool;
    public GameObject Ending_Left_Arrow;
    public GameObject Ending_Right_Arrow;

    // 세이브/로드 목록
    public GameObject LoadDataList;
    public UILabel Load_Title;
    public UILabel[] TextList = new UILabel[3];

    void Awake()
    {
        Ending_Pool.parent = Ending_Collect.transform;
        Ending_Left_Arrow.transform.parent = Ending_Collect.transform;
        Ending_Right_Arrow.transform.parent = Ending_Collect.transform;
        Load_Title.transform.parent = LoadDataList.transform;
        // Every TextList slot must be assigned in the scene; an empty slot throws here and leaves
        // the later labels unmoved.
        foreach (UILabel text in TextList)
        {
            text.transform.parent = LoadDataList.transform;
        }
    }
}
