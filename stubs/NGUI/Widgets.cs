// Stand-in for NGUI's widgets: labels, sprites, atlases, buttons and grids, written from the calls
// that the game makes.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = string.Empty;
    /// <summary>The filled part of the sprite, 0 to 1, as a timer bar shows it.</summary>
    public float fillAmount = 1f;
    public void MakePixelPerfect() { }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>A click, as the player's touch: only an enabled, visible button reacts.</summary>
    public void Click()
    {
        if (enabled && gameObject.activeInHierarchy) EventDelegate.Execute(onClick);
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;

    /// <summary>Lays the active children out in rows, in their order.</summary>
    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform.children)
        {
            if (!child.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i;
            int y = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, 0);
            i++;
        }
    }
}
