using UnityEngine;

/// <summary>
/// Lets iTween's ValueTo fade an ex2D sprite: each value it sends to onAlphaUpdate (0..1) becomes
/// the alpha of the exSprite on this object.
/// </summary>
public class exSpriteColorHelper : MonoBehaviour
{
	void onAlphaUpdate(float alpha)
	{
		exSprite sprite = GetComponent<exSprite>();
		Color color = sprite.color;
		color.a = alpha;
		sprite.color = color;
	}
}
