/*
 * Shows the seasonal view behind the window. Reload compares the current season from PPUtil with
 * the last one loaded. Only when they differ does it destroy the old prefab through Clear and
 * instantiate the prefab for the new season under this object.
 */
using UnityEngine;

/// \~Korean
/// \brief background 아이템을 제어하는 클래스입니다.
public class BG_Window_Control : MonoBehaviour {	
	private GameObject mBG;
	
	/// <summary>
	/// Starts at eSeason._End, so the first Reload loads a prefab unless GetCurrentSeason returns
	/// that same value.
	/// </summary>
	private eSeason lastSeason = eSeason._End;
	
	void Start ()
	{
		Reload ();
	}
	
	public void Clear()
	{
		UnityEngine.GameObject.Destroy (mBG);
		mBG = null;
		PPUtil.TryMemoryClear();
	}
	
	public void Reload()
	{
		eSeason currentSeason = PPUtil.GetCurrentSeason();
		if(lastSeason != currentSeason)
		{
			lastSeason = currentSeason;			
			Clear ();
			
			switch (currentSeason) {
			case eSeason.Spring:
				mBG = PPUtil.AddPrefabsObject(Resources.Load("Default/Window/spring") as GameObject, this.gameObject.transform, new Vector3(0,0,0), new Vector3(1,1,1));
				break;
			case eSeason.Summer:
				mBG = PPUtil.AddPrefabsObject(Resources.Load("Default/Window/summer") as GameObject, this.gameObject.transform, new Vector3(0,0,0), new Vector3(1,1,1));
				// The summer and fall prefabs have their child sprite's renderCamera set to the
				// object named "Camera".
				mBG.GetComponentInChildren<exSprite>().renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
				break;
			case eSeason.Fall:
				mBG = PPUtil.AddPrefabsObject(Resources.Load("Default/Window/fall") as GameObject, this.gameObject.transform, new Vector3(0,0,0), new Vector3(1,1,1));
				mBG.GetComponentInChildren<exSprite>().renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
				break;
			case eSeason.Winter:
			// Winter and any other season value share the winter prefab.
			default:
				mBG = PPUtil.AddPrefabsObject(Resources.Load("Default/Window/winter") as GameObject, this.gameObject.transform, new Vector3(0,0,0), new Vector3(1,1,1));
				break;
			};
		}
	}
}
