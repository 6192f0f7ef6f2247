/*
 * Builds the room's walls and floor from the actor's equipped items. Reload destroys the sprites
 * of the previous build, then loads prefabs for the first equipped item found in each group, plus
 * a few extras that depend on other items. LoadBG turns each layout position into a centered local
 * position under this object and records the instance in arrBG so that Clear can remove it. Start
 * runs Reload once, and Reload is public so the room can be rebuilt after equipment changes.
 */
using UnityEngine;


public class BGF_Control : MonoBehaviour
{
		private int iBGIndex = 0;
		private PPActor actor;
		/// <summary>
		/// Reload loads at most eight sprites, well below these 64 slots; iBGIndex counts the
		/// filled slots.
		/// </summary>
		private GameObject[] arrBG = new GameObject[64];

		// Use this for initialization
		void Start ()
		{
				actor = MainGameData.Instance.actor;

				Reload();
		}

		public void Clear()
		{
				for(int i = 0; i < iBGIndex; i++)
				{
						// Destroy is deferred to the end of the frame, so deactivating first hides
						// the old sprite before Reload adds its replacements.
						arrBG[i].SetActiveRecursively(false);
						Destroy(arrBG[i]);
						arrBG[i] = null;
				}

				iBGIndex = 0;

				PPUtil.TryMemoryClear();
		}
	
		private void LoadBG(string prefabsName, float localPositionX, float localPositionY)
		{
				LoadBG(prefabsName, localPositionX, localPositionY, 1);
		}
	
		private void LoadBG(string prefabsName, float localPositionX, float localPositionY, int dir)
		{
				// Layout coordinates are given in half units and are doubled here.
				localPositionX *= 2.0f;
				localPositionY *= 2.0f;
		
				GameObject goPrefabs = Resources.Load("Default/BG/" + prefabsName) as GameObject;
				GameObject go = Instantiate(goPrefabs) as GameObject;
				go.transform.parent = gameObject.transform;

				// Converts the left-edge coordinate to a center by adding half the sprite width
				// and shifts it by 750. Example: x 290 becomes 580, and a 40-wide sprite gives
				// (int)(580 + 20) - 750 = -150.
				localPositionX = (int)(localPositionX + (go.GetComponent<exSprite>().width / 2.0f)) - 750;
				if(dir == -1)
						localPositionX -= go.GetComponent<exSprite>().width;

				localPositionY = (int)(localPositionY + (go.GetComponent<exSprite>().height / 2.0f));
				// Each load gets a z 0.001 lower than the one before, so the order of LoadBG calls
				// in Reload decides which sprite covers which.
				go.transform.localPosition = new Vector3(localPositionX, localPositionY, goPrefabs.transform.localPosition.z + (iBGIndex * -0.001f));
				// A dir of -1 mirrors the sprite horizontally; the width subtracted above keeps it
				// anchored at the same edge.
				go.transform.localScale = new Vector3(goPrefabs.transform.localScale.x * dir, goPrefabs.transform.localScale.y, goPrefabs.transform.localScale.z);
				
				goPrefabs = null;
				arrBG[iBGIndex] = go;
				iBGIndex++;
		}
        
		

		public void Reload()
		{
				Clear();

				/*구조물, 가구1 순서는주의*/

				//우측벽"bg_default_63","bg_default_09","bg_default_107"
				if(actor.IsEquipedItem(63))
				{
						LoadBG("bg_default_63", 0x0192, 0x000d);
				}
				if(actor.IsEquipedItem(9))
				{
						LoadBG("bg_default_09", 0x01a4, 0x0);
				}else if(actor.IsEquipedItem(107))
				{
						LoadBG("bg_default_107", 0x0199, 0x0);
				}


				//좌측벽
				if(actor.IsEquipedItem(15))
				{
						LoadBG("bg_default_15_0", 0x02a8, 0x06);
				}else if(actor.IsEquipedItem(87))
				{
						LoadBG("bg_default_87", 0x028f, 0x2);
				}else if(actor.IsEquipedItem(111))
				{
						LoadBG("bg_default_111", 0x0269, 0x0);
				}



				/***************장판***************/ 

				bool bYellow = false;
				//노장판
				if(actor.IsEquipedItem(24))
				{
					LoadBG("bg_default_24", 0x0, 0x01);
				bYellow = true;
				}//자색장판
				else if(actor.IsEquipedItem(49))
				{
					LoadBG("bg_default_49", 0x0, 0x01);
				bYellow = true;
				}//분홍장판
				else if(actor.IsEquipedItem(50))
				{
					LoadBG("bg_default_50", 0x0, 0x01);
				bYellow = true;
				}//강판장판
				else if(actor.IsEquipedItem(68))
				{
					LoadBG("bg_default_68", 0x0, 0x01);
				bYellow = true;
				}else if(actor.IsEquipedItem(78))
				{
						LoadBG("bg_default_78", 0x0, 0x0);
						bYellow = true;	
				}else if(actor.IsEquipedItem(106))
				{
						LoadBG("bg_default_106", 0x0, 0x0);
						bYellow = true;
				}


				// bYellow is set by any of the six floor items, and it is the only way item 64
				// gets drawn.
				if(bYellow && actor.IsEquipedItem(64))
				{
						LoadBG("bg_default_64", 290.0f, 26.0f);
				}		
		//느티나무바닥
				if(actor.IsEquipedItem(21))
				{
						// With item 21, this floor piece is loaded only when no floor item is
						// equipped, while its other two pieces always load.
						if(!bYellow)
								LoadBG("bg_default_21_1", 0.0f, 0.0f);//장판이 있으면 나무바닥은 출력하지 않음
				
						LoadBG("bg_default_21_0", 92.0f, 5.0f);
						LoadBG("bg_default_21_2", 14.0f, 0.0f);
				}
		//물푸른장판
				else if(actor.IsEquipedItem(48))
				{
						LoadBG("bg_default_48", 81.5f, 1.0f);
				}else if(actor.IsEquipedItem(73))
				{
						LoadBG("bg_default_73", 70.0f, 1.0f);
				}else if(actor.IsEquipedItem(81))
				{
						LoadBG("bg_default_81", 85.0f, 3.0f);
				}else if(actor.IsEquipedItem(105))
				{
					LoadBG("bg_default_105", 22.0f, 10.0f);
				}

				//  지도(우측)bg_default_23
				if(actor.IsEquipedItem(23))
				{
					LoadBG("bg_default_23", 560.0f, -15.0f);
				}
		}
}
