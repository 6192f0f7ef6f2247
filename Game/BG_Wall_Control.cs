/*
 * Builds the wall layer of the room background from the actor's equipped items. Start takes the
 * actor from MainGameData and calls Reload. Reload clears the old pieces and then loads, in a
 * fixed order, a base wall, an upper wall band, two corner pieces, and optional calendar or big
 * frame, small frame, light, clock and window pieces. Each piece goes through LoadBG, which
 * instantiates it under this object, turns its layout coordinates into a local position, and
 * records it in arrBG for Clear. The base, band and corner chains fall back to default prefabs, so
 * every Reload loads at least four pieces.
 */
using UnityEngine;
using System;

public class BG_Wall_Control : MonoBehaviour {
	/// <summary>
	/// Number of live pieces in arrBG, which is also the slot the next LoadBG fills.
	/// </summary>
	private int iBGIndex;
	private PPActor actor;
	/// <summary>
	/// Holds up to 64 pieces between two Clear calls.
	/// </summary>
	private GameObject[] arrBG = new GameObject[64];
	
	void Start ()
	{
		// Reload depends on actor, which is assigned only here.
		actor = MainGameData.Instance.actor;
		Reload ();
	}
	
	public void Clear()
	{
		for(int i = 0; i < iBGIndex; i++){
			// Deactivating first hides the piece at once, because Destroy is deferred to the end
			// of the frame.
			arrBG[i].SetActiveRecursively(false);
			UnityEngine.GameObject.Destroy (arrBG[i]);
			arrBG[i] = null;	
		}
		iBGIndex = 0;
		
		PPUtil.TryMemoryClear();
	}
	
	/// <summary>
	/// Places the piece with the furniture layer's formula but without mirroring. For example, (0,
	/// 0) with a sprite width of 100 gives x = (int)(0 + 50) - 750 = -700.
	/// </summary>
	private void LoadBG(string prefabsName, float localPositionX, float localPositionY)
	{
		localPositionX *= 2;
		localPositionY *= 2;
		
		GameObject bgObj = Resources.Load ("Default/BG/" + prefabsName) as GameObject;
		GameObject bgInstance = UnityEngine.Object.Instantiate (bgObj) as GameObject;
		bgInstance.transform.parent = this.gameObject.transform;			
		
		if(bgInstance.GetComponent<exSprite>() != null){
			localPositionX = (int)(localPositionX + bgInstance.GetComponent<exSprite>().width/2) -750;
			localPositionY = (int)(localPositionY + bgInstance.GetComponent<exSprite>().height/2);
			// z steps down by 0.001 per piece already loaded, so pieces loaded later in Reload get
			// lower z values.
			bgInstance.transform.localPosition = new Vector3(localPositionX, localPositionY, bgObj.transform.localPosition.z + (iBGIndex * -0.001f));
			bgInstance.transform.localScale = bgObj.transform.localScale;
		}
		else{
			// Without an exSprite, the prefab's scale is used as the piece size.
			bgInstance.transform.localScale = bgObj.transform.localScale;
			
			localPositionX = (int)(localPositionX + bgInstance.transform.localScale.x/2) -750;
			localPositionY = (int)(localPositionY + bgInstance.transform.localScale.y/2);
			bgInstance.transform.localPosition = new Vector3(localPositionX, localPositionY, bgObj.transform.localPosition.z + (iBGIndex * -0.001f ));
		}
		
		
		bgObj = null;
		
		arrBG[iBGIndex] = bgInstance;
		iBGIndex ++;	
	}
	
	public void Reload()
	{
		// Clear runs first, so calling Reload again rebuilds the wall instead of adding to it.
		Clear ();
		//////////////////////////////////////////

		if(actor.IsEquipedItem(67))
		{
			// Item 67 is checked first in the base, band and corner chains, so it overrides every
			// other wall item in all three.
			LoadBG("bg_default_67_1", 0, 0);	//red
		}		
		else if(actor.IsEquipedItem(57))
		{
			LoadBG("bg_default_57", 0, 0);	//multi
		}
		else if(actor.IsEquipedItem(54))
		{
			LoadBG("bg_default_54", 0, 0);	//lattice
		}
		else if(actor.IsEquipedItem(77))
		{
			LoadBG("bg_default_77", 0, 0);	//beige
		}
		else if(actor.IsEquipedItem(98))
		{
			LoadBG("bg_default_98", 0, 0);	//yellow
		}
		else
		{
			//default or paper wall
			LoadBG("bg_default_00_0",  0, 0);	//wall
		}

		if(actor.IsEquipedItem(67))
		{
			// The upper band always sits at (124, 105); only the prefab changes with the equipped
			// item.
			LoadBG("bg_default_67_0",  124, 105);	//red
		}		
		else if(actor.IsEquipedItem(51))
		{
			LoadBG("bg_default_51",  124, 105);	//plaid
		}
		else if(actor.IsEquipedItem(52))
		{
			LoadBG("bg_default_52",  124, 105);	//grove
		}
		else if(actor.IsEquipedItem(53))
		{
			LoadBG("bg_default_53",  124, 105);	//vertical
		}
		else if(actor.IsEquipedItem(76))
		{
			LoadBG("bg_default_76_0",  124, 105);  //pink
		}
		else if(actor.IsEquipedItem(97))
		{
			LoadBG("bg_default_97_0",  124, 105);  //mint
		}
		else
		{
			//default or paper wall
			LoadBG("bg_default_00_1",  124, 105);	//wall
		}

		//corner
		if(actor.IsEquipedItem(67))
		{
			// The left corner is loaded before the right one, and their x values differ by about
			// 625 layout units.
			LoadBG("bg_default_67_2", 0, 0);
			LoadBG("bg_default_67_3", 626, 1);
		}		
		else if(actor.IsEquipedItem(76))
		{
			LoadBG("bg_default_76_2", 1, 1);
			LoadBG("bg_default_76_3", 625, 1);
		}
		else if(actor.IsEquipedItem(97))
		{
			LoadBG("bg_default_97_2", 1, 1);
			LoadBG("bg_default_97_3", 625, 1);
		}
		else
		{
			//default
			LoadBG("bg_default_00_3",  0, 0);	//LeftCorner
			LoadBG("bg_default_00_4",  626, 1);	//RightCorner
		}
		
		//////////////////////////////////////////		
		//frame of big (calendar)
		if(actor.IsEquipedItem(22))
		{
			// When item 85 is equipped, the calendar and all its overlays move 23 units left,
			// which becomes 46 after LoadBG doubles it.
			int subPos = 0;
			if(actor.IsEquipedItem(85))
			{
				subPos = -23;
			}
			
			LoadBG("bg_default_22_0",  500 + subPos, 240);
			
			// Each set vacation bit adds its own overlay at the calendar position. Several bits
			// can be set at once, and each later overlay gets a lower z.
			if((actor.vacationFlag & (uint)eVacation.SUMMER) > 0)
			{
				LoadBG("bg_default_22_1",  500 + subPos, 240);
			}
			if((actor.vacationFlag & (uint)eVacation.CHRISTMAS) > 0)
			{
				LoadBG("bg_default_22_2",  500 + subPos, 240);
			}
			if((actor.vacationFlag & (uint)eVacation.NEWYEAR) > 0)
			{
				LoadBG("bg_default_22_3",  500 + subPos, 240);
			}
			if((actor.vacationFlag & (uint)eVacation.VALENTINES_DAY) > 0)
			{
				LoadBG("bg_default_22_4",  500 + subPos, 240);
			}
			
		}
		else if(actor.IsEquipedItem(72))	//white
		{
			LoadBG("bg_default_72",  500, 240);
		}
		else if(actor.IsEquipedItem(84))
		{
			LoadBG("bg_default_84",  484, 254);
		}
		else if(actor.IsEquipedItem(109))	//b
		{
			if(actor.IsEquipedItem(85))
			{
				// Item 109 takes a different spot depending on whether item 85 is also equipped.
				LoadBG("bg_default_109",  517, 235);
			}
			else
			{
				LoadBG("bg_default_109",  527, 220);
			}
		}
		
		//frame of small
		if(actor.IsEquipedItem(17))
		{
			LoadBG("bg_default_17",  144, 215);
		}
		else if(actor.IsEquipedItem(83))
		{
			LoadBG("bg_default_83",  136, 249);
		}
		else if(actor.IsEquipedItem(99))	//C
		{
		}
		
		//light
		if(actor.IsEquipedItem(20))
		{
			LoadBG("bg_default_20_1",  32, 17);
			// Part 1 is loaded before part 0, so part 0 gets the lower z.
			LoadBG("bg_default_20_0",  80, 0);
		}
		else if(actor.IsEquipedItem(47))
		{
			LoadBG("bg_default_47",  32, -5);
		}
		else if(actor.IsEquipedItem(86))	//wall light
		{
			LoadBG("bg_default_86",341, 12);
		}
		
		//clock
		if(actor.IsEquipedItem(16))
		{
			LoadBG("bg_default_16_1", 529, 83);
			LoadBG("bg_default_16_0", 552, 135);
		}
		else if(actor.IsEquipedItem(43))
		{
			LoadBG("bg_default_43", 529, 80);
		}
		else if(actor.IsEquipedItem(44))
		{
			LoadBG("bg_default_44", 550, 83);
		}
		else if(actor.IsEquipedItem(71))	//wood
		{
			LoadBG("bg_default_71", 501, 60);
		}
		else if(actor.IsEquipedItem(85))	//trip
		{
			LoadBG("bg_default_85_0", 514, 69);
			// Both parts of item 85 share one position; they differ only in depth.
			LoadBG("bg_default_85_1", 514, 69);
		}
		else if(actor.IsEquipedItem(108))	//C
		{
			LoadBG("bg_default_108", 539, 86);
		}
		////////////////////////////////////
		//only in window
		if(actor.IsEquipedItem(65))
		{
			//in front of the window
			if(actor.IsEquipedItem(85))
			{
				// Item 65's position depends on item 85 first, then item 97, and otherwise uses a
				// default spot.
				LoadBG("bg_default_65", 604, 295);
			}
			else if(actor.IsEquipedItem(97))
			{
				LoadBG("bg_default_65", 654, 239);
			}
			else
			{
				LoadBG("bg_default_65", 636, 255);
			}
		}
	}
		
}
