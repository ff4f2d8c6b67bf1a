using UnityEngine;

/// <summary>
/// 하루가 끝난 뒤의 결과 화면
/// </summary>
public class Controller_Result_Day : MonoBehaviour
{
    public UILabel People_Pass_Label;
    public UILabel People_Fail_Label;
    public UILabel Zombie_Pass_Label;
    public UILabel Zombie_Fail_Label;
    public UILabel Reputation_Label;
    public GameObject Info_Next_Button;
    // 무한 모드 이어하기
    public GameObject Continue_Button;
    public GameObject Connect_Internet_Continue;
}
