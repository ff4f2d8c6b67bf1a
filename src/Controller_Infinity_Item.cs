using UnityEngine;

/// <summary>
/// 무한 모드 상점의 아이템 한 칸
/// </summary>
public class Controller_Infinity_Item : MonoBehaviour
{
    public UISprite Item_Sprite;
    public UILabel Item_Label;
    public UILabel Item_Count_Label;
    public GameObject Item_Check;
}
