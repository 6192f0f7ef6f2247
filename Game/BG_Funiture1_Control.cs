/*
 * Places furniture sprites using the same scheme as the wall and floor builder. Reload clears the
 * previous sprites, then loads prefabs for the first equipped item in each group. LoadBG converts
 * layout positions to local positions and records each instance in arrBG. Unlike the wall builder,
 * LoadBG here is public, returns the new instance and sets its render camera. Reload runs in
 * Awake.
 */
using UnityEngine;

public class BG_Funiture1_Control : MonoBehaviour
{
		private int iBGIndex = 0;
		private PPActor actor;
		/// <summary>
		/// Reload loads at most eight sprites, so the 64 slots are never filled.
		/// </summary>
		private GameObject[] arrBG = new GameObject[64];

		// Use this for initialization
		void Awake ()
		{
				actor = MainGameData.Instance.actor;

				Reload();
		}

		public void Clear()
		{
				for(int i = 0; i < iBGIndex; i++)
				{
						arrBG[i].SetActiveRecursively(false);
						Destroy(arrBG[i]);
						arrBG[i] = null;
				}

				iBGIndex = 0;

				PPUtil.TryMemoryClear();
		}
		
		public GameObject LoadBG(string prefabsName, float localPositionX, float localPositionY)
		{
				return LoadBG (prefabsName, localPositionX, localPositionY, 1);
		}

		public GameObject LoadBG(string prefabsName, float localPositionX, float localPositionY, int dir)
		{
				localPositionX *= 2.0f;
				localPositionY *= 2.0f;
				
				GameObject goPrefabs = Resources.Load("Default/BG/" + prefabsName) as GameObject;
				GameObject go = Instantiate(goPrefabs) as GameObject;
				go.transform.parent = gameObject.transform;
				
				localPositionX = (int)(localPositionX + (go.GetComponent<exSprite>().width / 2.0f)) - 750;
				if(dir == -1)
						localPositionX -= go.GetComponent<exSprite>().width;
				
				localPositionY = (int)(localPositionY + (go.GetComponent<exSprite>().height / 2.0f));
				go.transform.localPosition = new Vector3(localPositionX, localPositionY, goPrefabs.transform.localPosition.z + (iBGIndex * -0.001f));
				go.transform.localScale = new Vector3(goPrefabs.transform.localScale.x * dir, goPrefabs.transform.localScale.y, goPrefabs.transform.localScale.z);

				goPrefabs = null;
				// Requires a GameObject named Camera with a Camera component in the scene.
				go.GetComponent < exSprite >().renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
				arrBG[iBGIndex] = go;
				iBGIndex++;

				return go;
		}

		public void Reload()
		{
				Clear();
if(actor.IsEquipedItem(19))
				{
						// The 255/495 pair, like the 21/729 pair below, sums to 750, so the
						// mirrored copies land symmetric about x 0. After doubling and the -750
						// shift, the centers are -240 + w/2 and 240 - w/2.
						LoadBG("bg_default_19_0", 255.0f, 225.0f);
						LoadBG("bg_default_19_0", 495.0f, 225.0f, -1);
						// Equipping item 97 suppresses the outer pieces of items 19 and 46.
						if(!actor.IsEquipedItem(97))
						{
								LoadBG("bg_default_19_1", 21,  209);
								LoadBG("bg_default_19_1", 729.0f, 209.0f, -1);
						}
				}
				else if(actor.IsEquipedItem(46))
				{
						LoadBG("bg_default_46_0", 255.0f, 225.0f);
						LoadBG("bg_default_46_0", 495.0f, 225.0f, -1);
						if(!actor.IsEquipedItem(97))
						{
								LoadBG("bg_default_46_1", 21.0f, 209.0f);
								LoadBG("bg_default_46_1", 729.0f, 209.0f, -1);
						}
				}else if(actor.IsEquipedItem(74))
				{
						LoadBG("bg_default_74_0", 255.0f, 225.0f);
						LoadBG("bg_default_74_0", 495.0f, 225.0f, -1);
				}else if(actor.IsEquipedItem(110))
				{
						LoadBG("bg_default_110", 292.0f, 317.0f);
				}


				//바닥위에 붙는 가구 조명이 영향을 못준다.

				if(actor.IsEquipedItem(17)){

				}else if(actor.IsEquipedItem(83)){
				}else if(actor.IsEquipedItem(99))
				{
					LoadBG("bg_default_99", 118.0f, 97.0f);
				}


				//책상기준bg_default_11
				if(actor.IsEquipedItem(11))
				{
						LoadBG("bg_default_11", 111.0f, 81.0f);
				}else if(actor.IsEquipedItem(42))
				{
					LoadBG("bg_default_42", 75.0f, 81.0f);
				}else if(actor.IsEquipedItem(69))
				{
					LoadBG("bg_default_69", 121.0f, 81.0f);
				}else if(actor.IsEquipedItem(79))
				{
					LoadBG("bg_default_79", 93.0f, 75.0f);
				}else if(actor.IsEquipedItem(100))
				{
					LoadBG("bg_default_100", 100.0f, 75.0f);
				}

				//식탁(우측)bg_default_62

				if(actor.IsEquipedItem(62))
				{
						LoadBG("bg_default_62", 520.0f, 72.0f);
				}
				if(actor.IsEquipedItem(66))
				{
						LoadBG("bg_default_66", 600.0f, 45.0f);
				}
		}
}
