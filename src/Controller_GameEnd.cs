/*
 * Only holds references to the ending screen's sprites, labels and buttons; Restart_In_Option
 * hides End_Label, End_Button and the whole screen when returning to the title.
 */
using UnityEngine;

/// <summary>
/// 엔딩 대사, 게임 오버와 END 화면
/// </summary>
public class Controller_GameEnd : MonoBehaviour
{
    public UISprite BG_Sprite;
    public UISprite Event_01;
    public UISprite LeftSide;
    public UISprite RightSide;
    public UILabel CharacterName;
    public UILabel TextLabel;
    /// <summary>
    /// TypeWrite_Next hides this button before it starts the next line of ending dialogue.
    /// </summary>
    public GameObject TypeWrite_Button;
    public GameObject Next_Button;
    public GameObject End_Label;
    public GameObject End_Button;
}
