/*
 * Shows the actor's look for its current status. An Out or Sick status hides saoActor and spawns
 * one status prefab under this object. Any other status removes those prefabs, shows saoActor and
 * puts it in its idle state. Start calls Idle once, and Idle is public so it can be called again
 * when the status changes.
 */
using UnityEngine;
using System.Collections;


public class Actor_Control : MonoBehaviour
{
		public GameObject saoActor;

		/// <summary>
		/// Holds the status prefabs spawned by Idle so that ClearActor1 can remove them before
		/// another one is added.
		/// </summary>
		private ArrayList lstGameObject = new ArrayList();

		// Use this for initialization
		void Start ()
		{
				Idle();
		}

		void ClearActor1()
		{
				foreach(GameObject obj in lstGameObject)
				{
						obj.SetActiveRecursively(false);
						// DestroyImmediate removes the object at once, so the prefab spawned right
						// after a clear never coexists with the old one.
						DestroyImmediate(obj);
				}

				lstGameObject.Clear();

				PPUtil.TryMemoryClear();
		}
		
		public void Idle()
		{
				eActorStatus eStatus = MainGameData.Instance.actor.currentGameActorStatus;
				if(eStatus == eActorStatus.Out)
				{
						saoActor.SetActiveRecursively(false);
						ClearActor1();
						GameObject obj = PPUtil.AddPrefabsObject(Resources.Load("Status/bg_status_out") as GameObject, gameObject.transform,
							                                 new Vector3(0, -102.0f, 0), new Vector3(1.0f, 1.0f, 1.0f));
						lstGameObject.Add(obj);
				}
				else if(eStatus == eActorStatus.Sick)
				{
						saoActor.SetActiveRecursively(false);
						ClearActor1();
			GameObject obj = PPUtil.AddPrefabsObject(Resources.Load("Default/actor_sick") as GameObject, gameObject.transform, new Vector3(0, -102.0f, 0), new Vector3(1.0f, 1.0f, 1.0f));
			obj.GetComponent<exSpriteAnimation>().defaultAnimation.speed = 1.0f;
						lstGameObject.Add(obj);
				}
				else
				{
						ClearActor1();
						saoActor.SetActiveRecursively(true);
						saoActor.GetComponent<saoActor_Control>().DoIdle();
				}
		}


}
