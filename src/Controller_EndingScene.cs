using UnityEngine;

/// <summary>
/// 엔딩 모음의 한 칸
/// </summary>
public class Controller_EndingScene : MonoBehaviour
{
    public UISprite Ending_Scene;
    public UILabel Name;
    public GameObject Quest;
}
