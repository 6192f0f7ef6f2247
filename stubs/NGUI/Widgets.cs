// Stand-in for NGUI (the UI library of the Unity game): the widgets and the assets they use.
// UIWidget keeps colour, depth and pivot; UISprite its sprite name and atlas; UIFilledSprite its
// fill; UILabel its text and font; UITexture its material. Nothing is drawn: there is no art here.
using System;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public int depth;
	public Pivot pivot = Pivot.Center;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	// Sizes the widget to its art's pixels; there is no art here, so the widget keeps its transform.
	public void MakePixelPerfect()
	{
	}
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;

	// Set by the code from an atlas that already exists, so the wiring leaves it alone.
	[NonSerialized] public UIAtlas atlas;
}

// A sprite drawn in part: fillAmount 0..1 of it, from the other end when invert is set.
public class UIFilledSprite : UISprite
{
	float fill = 1f;

	public bool invert;

	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp01(value); }
	}
}

public class UILabel : UIWidget
{
	string shown = string.Empty;

	[NonSerialized] public UIFont font;
	public bool multiLine = true;
	public int lineWidth;

	public string text
	{
		get { return shown; }
		set { shown = value ?? string.Empty; }
	}
}

public class UITexture : UIWidget
{
	public Material material;
}

// The area that holds and draws widgets; the game only finds, adds and moves it.
public class UIPanel : MonoBehaviour
{
}

// A bitmap font asset, handed from prefab to label.
public class UIFont : MonoBehaviour
{
}

// A sprite atlas asset, handed from prefab to sprite.
public class UIAtlas : MonoBehaviour
{
}
