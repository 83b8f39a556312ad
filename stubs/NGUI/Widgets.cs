// Stand-in for NGUI's widgets: UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIInput, UIToggle, UIButton, UISlider.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	float mAlpha = 1f;

	public virtual float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int width = 100;
	public int height = 100;
	public int depth;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	// Where the pivot sits across the widget: 0 at its left (top) edge, 1 at its right (bottom) edge.
	internal float pivotX { get { return (int)pivot % 3 * 0.5f; } }
	internal float pivotY { get { return (int)pivot / 3 * 0.5f; } }
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
	public int maxLineCount;

	public Vector2 relativeSize
	{
		get { return new Vector2(width, height); }
	}

	/// <summary>
	/// The text is taken as one line across the widget: the point's x picks a visible character,
	/// and the [url=...] around that character gives the link.
	/// </summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		MatchCollection parts = Regex.Matches(text ?? "", @"\[[^\[\]]*\]|[\s\S]");
		int n = 0;
		foreach (Match m in parts)
		{
			if (m.Length == 1) n++;
		}
		int i = Mathf.FloorToInt((transform.InverseTransformPoint(worldPos).x / width + pivotX) * n);
		string url = null;
		foreach (Match m in parts)
		{
			string s = m.Value;
			if (s.StartsWith("[url=")) url = s.Substring(5, s.Length - 6);
			else if (s == "[/url]") url = null;
			else if (s.Length == 1 && i-- == 0) return url;
		}
		return null;
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1f;

	public void MakePixelPerfect()
	{
		UISpriteData sp = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sp != null)
		{
			width = sp.width;
			height = sp.height;
		}
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;

	public void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}

public class UIPanel : UIRect
{
	public int depth;
	public Vector4 baseClipRegion;

	public Vector4 clipRange
	{
		get { return baseClipRegion; }
	}
}

public class UIInput : MonoBehaviour
{
	public enum Validation { None, Integer, Float }

	public string value { get; set; } = "";
	public Validation validation;
	public bool isSelected;

	void OnSelect(bool selected)
	{
		isSelected = selected;
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value { get; set; }

	void OnClick()
	{
		value = !value;
	}
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public float value { get; set; }
}
