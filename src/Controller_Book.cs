using UnityEngine;

/// <summary>
/// 인게임에서 펼쳐보는 정보 책
/// </summary>
public class Controller_Book : MonoBehaviour
{
    public UISprite[] Info_Fly_SpriteList = new UISprite[1];
}
