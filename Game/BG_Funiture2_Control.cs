/*
 * Builds the furniture layer of the room background from the actor's equipped items. Start takes
 * the actor from MainGameData and calls Reload. Reload clears the earlier pieces, then goes
 * through each furniture group and loads the chosen prefab, or for some items two prefabs, through
 * LoadBG. LoadBG instantiates each prefab under this object, turns layout coordinates into a local
 * position, and records the instance in arrBG so Clear can destroy it.
 */
using UnityEngine;
using System;

public class BG_Funiture2_Control : MonoBehaviour {
	/// <summary>
	/// Count of live pieces in arrBG; the next LoadBG writes at this slot, and Clear destroys every
	/// slot below it.
	/// </summary>
	private int iBGIndex;
	private PPActor actor;
	/// <summary>
	/// Fixed room for 64 pieces between two Clear calls; slots at or above iBGIndex are null.
	/// </summary>
	private GameObject[] arrBG = new GameObject[64];
	
	void Start ()
	{
		// Reload reads actor, which is assigned only here, so Reload needs Start to have run
		// first.
		actor = MainGameData.Instance.actor;
		Reload ();
	}
	
	/// \~English
	/// \brief It clears bg.
	/// \~Korean
	/// \brief 배경을 초기화 한다
	public void Clear()
	{
		for(int i = 0; i < iBGIndex; i++){
			// Destroy only takes effect at the end of the frame, so the piece is deactivated first
			// to hide it at once, before Reload adds its replacements in the same frame.
			arrBG[i].SetActiveRecursively(false);
			UnityEngine.GameObject.Destroy (arrBG[i]);
			arrBG[i] = null;	
		}
		iBGIndex = 0;
		
		PPUtil.TryMemoryClear();
	}
	
	private GameObject LoadBG(string prefabsName, float localPositionX, float localPositionY)
	{
		return LoadBG(prefabsName, localPositionX, localPositionY, 1);
	}

	private GameObject LoadBG(string prefabsName, float localPositionX, float localPositionY, int dir)
	{
		localPositionX *= 2;
		localPositionY *= 2;
		
		GameObject bgObj = Resources.Load ("Default/BG/" + prefabsName) as GameObject;
		GameObject bgInstance = UnityEngine.Object.Instantiate (bgObj) as GameObject;
		bgInstance.transform.parent = this.gameObject.transform;			
		
		if(bgInstance.GetComponent<exSprite>() != null){
			// Layout coordinates are doubled, moved by half the sprite size, truncated to int, and
			// shifted left by 750. For example, x 75 with a sprite width of 100 gives (int)(150 +
			// 50) - 750 = -550.
			localPositionX = (int)(localPositionX + bgInstance.GetComponent<exSprite>().width/2) - 750;
			if(dir == -1)
			{
				// A mirrored piece also moves left by its full width. For width w, x 750 gives
				// 1500 + w/2 - 750 - w = 750 - w/2, which mirrors x 0 at -750 + w/2; the lamp
				// pairs in Reload rely on this.
				localPositionX -= bgInstance.GetComponent<exSprite>().width;
			}
			localPositionY = (int)(localPositionY + bgInstance.GetComponent<exSprite>().height/2);
			// Each later piece gets a z 0.001 lower than the one before it, counted from the
			// prefab's own z, so the load order in Reload decides the depth order.
			bgInstance.transform.localPosition = new Vector3(localPositionX, localPositionY, bgObj.transform.localPosition.z + (iBGIndex * -0.001f));
			bgInstance.transform.localScale = new Vector3(bgObj.transform.localScale.x * dir, bgObj.transform.localScale.y,  bgObj.transform.localScale.z);
		}
		else{
			// Without an exSprite, the local scale, with dir already applied, stands in for the
			// piece size in the same formula.
			bgInstance.transform.localScale = new Vector3(bgObj.transform.localScale.x * dir, bgObj.transform.localScale.y,  bgObj.transform.localScale.z);
			
			localPositionX = (int)(localPositionX + bgInstance.transform.localScale.x/2)  - 750;
			if(dir == -1)
			{
				localPositionX -= bgInstance.transform.localScale.x;
			}
			localPositionY = (int)(localPositionY + bgInstance.transform.localScale.y/2);
			bgInstance.transform.localPosition = new Vector3(localPositionX, localPositionY, bgObj.transform.localPosition.z + (iBGIndex * -0.001f));
		}
		
		
		bgObj = null;
		
		arrBG[iBGIndex] = bgInstance;
		iBGIndex ++;
		
		
		return bgInstance;		
	}
	
	public void Reload()
	{
		// Clear runs first, so a repeated Reload replaces pieces instead of stacking duplicates.
		// In each group below, only the first equipped item in the listed order is drawn. Items
		// 11, 69, 79 and 100 take their branch without loading anything, so they block the items
		// checked after them.
		Clear ();
		//////////////////////////////////////////		
		if(actor.IsEquipedItem(11))
		{
			//nothing
		}
		else if(actor.IsEquipedItem(42))
		{
			LoadBG("bg_default_42_1", 75, 81);
		}
		else if(actor.IsEquipedItem(69) ||
				actor.IsEquipedItem(79) ||
			 	actor.IsEquipedItem(100))
		{			
		}
		//////////////////////////////////////		
		//bill
		if(actor.IsEquipedItem(61))
		{
			LoadBG("bg_default_61", 185, 72);
		}
		/////////////////////////////////////////
		//frame
		if(actor.IsEquipedItem(13))
		{
			LoadBG("bg_default_13", 75, 57);
		}
		else if(actor.IsEquipedItem(14))
		{
			LoadBG("bg_default_14", 75, 57);
		}
		else if(actor.IsEquipedItem(80))
		{
			// Both parts of item 80 share one position; the second one loaded gets the lower z.
			LoadBG("bg_default_80_0", 63, 52);
			LoadBG("bg_default_80_1", 63, 52);
		}
		else if(actor.IsEquipedItem(102))
		{
			LoadBG("bg_default_102", 62, 46);
		}
		
		//doll
		if(actor.IsEquipedItem(10))
		{
			LoadBG("bg_default_10", 332, 77);
		}
		else if(actor.IsEquipedItem(41))
		{
			LoadBG("bg_default_41", 332, 77);
		}
		else if(actor.IsEquipedItem(70))
		{
			LoadBG("bg_default_70", 332, 77);
		}
		else if(actor.IsEquipedItem(101))
		{
			LoadBG("bg_default_101", 363, 73);
		}
		
		//lamp
		if(actor.IsEquipedItem(12))
		{
			LoadBG("bg_default_12", 0, 210);
			// Same prefab at the opposite edge with dir -1, so the two lamps come out as mirror
			// images about x 0.
			LoadBG("bg_default_12", 750, 210, -1);
		}
		else if(actor.IsEquipedItem(104))
		{
			LoadBG("bg_default_104", 40, 300);
			LoadBG("bg_default_104", 650, 300, -1);
		}		
		
		//TV
		if(actor.IsEquipedItem(18))
		{
			// The two TV parts are loaded in this order, so part 0 gets the lower z.
			LoadBG("bg_default_18_1",478, 326);
			LoadBG("bg_default_18_0",154, 269);
		}
		else if(actor.IsEquipedItem(45))
		{
			LoadBG("bg_default_45",  154, 269);
		}
		else if(actor.IsEquipedItem(82))
		{
			LoadBG("bg_default_82",  162, 303);
		}
		else if(actor.IsEquipedItem(103))
		{
			LoadBG("bg_default_103", 168, 272);
		}
		
	}
		
}
