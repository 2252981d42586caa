// Stand-in for the NGUI widgets, tweens and helpers that the game uses. Widgets keep their state
// (texture, text, size, fill, alpha); tweens move their value over their duration; nothing is drawn.
using System.Linq;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public float alpha = 1;
}

public class UIWidget : UIRect
{
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

    public AspectRatioSource keepAspectRatio;
    [SerializeField] int mWidth = 100;
    [SerializeField] int mHeight = 100;

    public int width { get { return mWidth; } set { mWidth = value; } }

    /// <summary>
    /// Based on height, the width follows a new height in the same ratio.
    /// </summary>
    public int height
    {
        get { return mHeight; }
        set
        {
            if (keepAspectRatio == AspectRatioSource.BasedOnHeight && mHeight > 0)
                mWidth = Mathf.RoundToInt(mWidth * (float)value / mHeight);
            mHeight = value;
        }
    }

    public virtual void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
    public float fillAmount = 1;

    /// <summary>
    /// Takes the texture's own size.
    /// </summary>
    public override void MakePixelPerfect()
    {
        if (mainTexture != null)
        {
            width = mainTexture.width;
            height = mainTexture.height;
        }
    }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UIPanel : UIRect
{
    public float width = 1280;
    public float height = 720;
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200;

    /// <summary>
    /// Lays the active children out in a row, one cell apart.
    /// </summary>
    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
            if (child.gameObject.activeSelf)
                child.localPosition = new Vector3(cellWidth * i++, 0, 0);
    }
}

public class UIButton : MonoBehaviour
{
    /// <summary>
    /// A disabled button also turns its collider off, so it takes no touch.
    /// </summary>
    public bool isEnabled
    {
        get { return enabled; }
        set
        {
            enabled = value;
            Collider c = GetComponent<Collider>();
            if (c != null)
                c.enabled = value;
        }
    }
}

public class UIWrapContent : MonoBehaviour { }

public class UI2DSpriteAnimation : MonoBehaviour { }

/// <summary>
/// Moves its value from `from` to `to` over duration seconds while enabled, forward or in reverse,
/// and disables itself at the end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    float factor;
    int direction = 1;

    void Update()
    {
        factor = Mathf.Clamp01(factor + direction * (duration > 0 ? Time.deltaTime / duration : 1));
        Sample(factor);
        if (factor == (direction > 0 ? 1 : 0))
            enabled = false;
    }

    public void PlayForward() { direction = 1; enabled = true; }
    public void PlayReverse() { direction = -1; enabled = true; }

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0 : 1;
        Sample(factor);
    }

    protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localEulerAngles = Vector3.Lerp(from, to, t); }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;
    protected override void Sample(float t) { GetComponent<UIRect>().alpha = from + (to - from) * t; }
}

public static class NGUITools
{
    /// <summary>
    /// Instantiates the prefab under the parent, at its origin and unit scale, under the prefab's name.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// SendMessage to every active object of the scene.
    /// </summary>
    public static void Broadcast(string funcName, object param = null)
    {
        foreach (GameObject go in Host.Scene(true).ToList())
            go.SendMessage(funcName, param);
    }
}
