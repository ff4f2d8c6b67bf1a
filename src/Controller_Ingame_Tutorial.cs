/*
 * Gathers the in-game buttons, the day-closing shutter pieces and the infinity-mode UI. Awake
 * moves the four shutter pieces under Ingame_Close and the honor label, icon and item grid under
 * Infinity_UI. The buttons and Bonus_Energy_Bar keep their scene parents.
 */
using UnityEngine;

/// <summary>
/// 인게임 버튼들, 하루를 닫는 셔터 연출, 무한 모드 UI
/// </summary>
public class Controller_Ingame_Tutorial : MonoBehaviour
{
    public GameObject Play_Button;
    public GameObject Button_Pass;
    public GameObject Button_Stop;
    public GameObject Button_Iron;
    public GameObject Button_Option;

    // 하루를 닫는 셔터 연출
    public GameObject Ingame_Close;
    public GameObject Ingame_Close_Shutter;
    public GameObject Ingame_Close_Character_Sprite;
    public GameObject Ingame_Close_Character_Talk;
    public GameObject Ingame_Close_Skip_Button;

    // 무한 모드
    public GameObject Infinity_UI;
    public UILabel Infinity_Honor;
    public UISprite Infinity_Ingame_Icon;
    public Transform Infinity_Item_Grid;
    public GameObject Bonus_Energy_Bar;

    void Awake()
    {
        // All four pieces must be assigned; a missing one throws at that point, and the ones
        // before it stay moved.
        foreach (GameObject close in new GameObject[] { Ingame_Close_Shutter, Ingame_Close_Character_Sprite, Ingame_Close_Character_Talk, Ingame_Close_Skip_Button })
        {
            close.transform.parent = Ingame_Close.transform;
        }
        Infinity_Honor.transform.parent = Infinity_UI.transform;
        Infinity_Ingame_Icon.transform.parent = Infinity_UI.transform;
        Infinity_Item_Grid.parent = Infinity_UI.transform;
    }
}
