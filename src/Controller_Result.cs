/*
 * Awake puts the judge text and sprite under Result_Judge and the result label under
 * Result_Character, so each follows its parent's position and visibility. The event list, warning
 * and buttons keep their scene parents.
 */
using UnityEngine;

/// <summary>
/// 입장 판정 결과를 보여주는 UI
/// </summary>
public class Controller_Result : MonoBehaviour
{
    public GameObject Result_Judge;
    public UILabel Result_Judge_Text;
    public UISprite Result_Judge_Sprite;
    public UISprite Result_Character;
    public UILabel Result_Label;
    public GameObject Warning;
    // Z_type 별 이벤트 연출
    public GameObject[] EventList = new GameObject[4];

    public GameObject Normal_Button;
    public GameObject Infinity_Button;
    public GameObject Infinity_Store_Button;

    void Awake()
    {
        Result_Judge_Text.transform.parent = Result_Judge.transform;
        Result_Judge_Sprite.transform.parent = Result_Judge.transform;
        Result_Label.transform.parent = Result_Character.transform;
    }
}
