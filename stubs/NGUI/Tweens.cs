// Stand-in for NGUI's tweens and typewriter: ResetToBeginning plays them over game time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    /// <summary>
    /// A new tween here rests at its end until ResetToBeginning; an enabled NGUI tween plays from
    /// its start by itself.
    /// </summary>
    float factor = 1f;

    public void ResetToBeginning()
    {
        factor = 0f;
        Apply(0f);
    }

    void Update()
    {
        if (factor >= 1f) return;
        factor = System.Math.Min(1f, factor + Time.deltaTime / duration);
        Apply(factor);
    }

    protected abstract void Apply(float t);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Apply(float t)
    {
        UIWidget widget = gameObject.Find<UIWidget>();
        if (widget != null) widget.alpha = from + (to - from) * t;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1);
    public Vector3 to = new Vector3(1, 1, 1);
    protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

/// <summary>Reveals the label's text a few characters a frame; shown is what the reader sees.</summary>
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 40;
    float revealed = float.MaxValue;

    public void ResetToBeginning() { revealed = 0f; }

    void Update() { if (revealed < float.MaxValue) revealed += charsPerSecond * Time.deltaTime; }

    public string shown
    {
        get
        {
            string text = GetComponent<UILabel>().text;
            return revealed >= text.Length ? text : text.Substring(0, (int)revealed);
        }
    }
}
