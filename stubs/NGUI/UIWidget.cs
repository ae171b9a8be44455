// Replacement of NGUI 2.x widgets (UIWidget, UISprite, UILabel, UITexture, UIPanel, ...), written from the game's calls; nothing is drawn, a widget holds its values.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot { Left, Center }

    public Color color { get; set; } = Color.white;
    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }
    public int depth { get; set; }
    public Pivot pivot { get; set; } = Pivot.Center;
    public Transform cachedTransform { get { return transform; } }

    /// <summary>Size in the widget's own units; its pixel size is this times its localScale.</summary>
    public virtual Vector2 relativeSize { get { return new Vector2(1f, 1f); } }

    /// <summary>Snaps position and scale to whole pixels.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition, s = transform.localScale;
        transform.localPosition = new Vector3(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), p.z);
        transform.localScale = new Vector3(Mathf.Max(1f, Mathf.RoundToInt(s.x)), Mathf.Max(1f, Mathf.RoundToInt(s.y)), s.z);
    }
}

public class UISprite : UIWidget
{
    public UIAtlas atlas { get; set; }
    public string spriteName { get; set; }
}

public class UISlicedSprite : UISprite { }

public class UILabel : UIWidget
{
    public string text { get; set; } = "";
    public int lineWidth { get; set; }

    /// <summary>One unit per visible character (colour codes such as [FFFFFF] and [-] left out) by one per line.</summary>
    public override Vector2 relativeSize
    {
        get
        {
            string[] lines = Regex.Replace(text ?? "", @"\[([0-9A-Fa-f]{6}|-)\]", "").Split('\n');
            int width = 0;
            foreach (string line in lines) width = Mathf.Max(width, line.Length);
            return new Vector2(width, lines.Length);
        }
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
    public Shader shader { get; set; }
}

public class UIAtlas : MonoBehaviour { }

public class UISpriteAnimation : MonoBehaviour
{
    /// <summary>Sprites whose names start with this prefix are the frames.</summary>
    public string namePrefix { get; set; }
}

public class UIPanel : MonoBehaviour
{
    readonly List<UIWidget> mWidgets = new List<UIWidget>();

    public void AddWidget(UIWidget w)
    {
        if (w != null && !mWidgets.Contains(w)) mWidgets.Add(w);
    }

    public void RemoveWidget(UIWidget w)
    {
        mWidgets.Remove(w);
    }
}
