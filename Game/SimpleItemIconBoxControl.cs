/*
 * Item box showing only an icon sprite named by a two-digit index, plus a click tag.
 */
using UnityEngine;

public class SimpleItemIconBoxControl : MonoBehaviour {
	public UISprite spriteItemIcon;

	private int itemtag;
	
	public void SetItemtag(int index)
	{
		itemtag = index;
	}
	public int GetItemtag()
	{
		return itemtag;
	}

	public void InitEmpty()
	{
		spriteItemIcon.enabled = false;
	}
	
	public void Init(int index)
	{
		// Index 5 becomes sprite name "05".
		spriteItemIcon.spriteName = string.Format("{0:d2}",index);
		spriteItemIcon.MakePixelPerfect();
	}
}
