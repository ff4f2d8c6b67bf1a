/*
 * Gathers references for the pre-day info and infinity-mode panels. Awake moves the store grid
 * under the store panel and the event icon and label under the event panel, so toggling a panel
 * carries its contents.
 */
using UnityEngine;

/// <summary>
/// 하루를 시작하기 전의 안내 화면, 무한 모드의 소식지와 상점
/// </summary>
public class Controller_Confirm : MonoBehaviour
{
    public GameObject Info;
    public GameObject Paper;
    public GameObject Info_OpenButton;
    public GameObject Info_OptionButton;

    // 무한 모드
    public GameObject Infinity_Info;
    public UILabel Infinity_Honor;
    public GameObject Infinity_Store;
    public Transform Infinity_Store_Grid;
    public GameObject Infinity_Event;
    public UISprite Infinity_Event_Icon;
    public UILabel Infinity_Event_Label;

    void Awake()
    {
        Infinity_Store_Grid.parent = Infinity_Store.transform;
        Infinity_Event_Icon.transform.parent = Infinity_Event.transform;
        Infinity_Event_Label.transform.parent = Infinity_Event.transform;
    }
}
