// Stand-in for ex2D (the 2D sprite library): the plane and the sprite. A sprite keeps its colour,
// its facing scale and its size; there is no mesh or renderer here to draw them.
// Also declares the namespace ex2D, which the game imports (its ex* types are global).
using UnityEngine;

namespace ex2D
{
	// C# needs a type in a namespace that a file imports; the game uses nothing from it.
	internal static class Ex2DNamespace
	{
	}
}

public class exPlane : MonoBehaviour
{
	// The camera that draws the plane. The game sets it to the scene's camera, so it is not a
	// part that the placeholder wiring should make.
	[System.NonSerialized]
	public Camera renderCamera;

	// The size of the drawn plane (0 for a blank placeholder).
	public float width;
	public float height;
}

public class exSprite : exPlane
{
	public Color color = Color.white;

	// The sprite's own scale, apart from the transform; a negative x faces it the other way.
	public Vector2 scale = new Vector2(1f, 1f);

	// The sprite animation on the same object.
	public exSpriteAnimation spanim
	{
		get { return GetComponent<exSpriteAnimation>(); }
	}

	// Mirrors the sprite left to right.
	public void HFlip()
	{
		scale.x = -scale.x;
	}
}
