/*
 * Holds font, prefab and panel references on one scene component and exposes it through a
 * singleton that finds it once, on first access.
 */
using UnityEngine;
public class GlobalPrefabsMgr_ : MonoBehaviour
{
	public UIFont fontDigitRed;
	public UIFont fontDigitGreen;
	public UIFont fontDigitYellow;

	public GameObject	statGauge;

	public GameObject	itemIconBox;

	//----------------------------------------------------------------------
	public GameObject panelTopLayer;
	public GameObject panelBottomLayer;

	public GameObject panelSystemLayer;
	public GameObject systemMessage;
	public GameObject itemEquipMessage;
	public GameObject simpleSystemMessage;
	public GameObject talkMessage;
	public GameObject ageUpMessage;
	public GameObject scheduleInfoMessage;
	public GameObject statReportMessage;
	public GameObject buyBirthdayPresentMessage;
	public GameObject battleStartMessage;
}


public sealed class GlobalPrefabs_
{
	public GlobalPrefabsMgr_ prefabs;
	
	private GlobalPrefabs_()
	{
		// If no object named GlobalInit exists at first access, Find returns null and this line
		// throws inside the type initializer.
		prefabs = GameObject.Find("GlobalInit").GetComponentInChildren<GlobalPrefabsMgr_>();
	}
	
	static GlobalPrefabs_()
	{
	}
	
	/// <summary>
	/// The empty static constructor delays creating this until the type is first used, so the scene
	/// lookup runs on the first read of Instance, not earlier.
	/// </summary>
	private static readonly GlobalPrefabs_ instance = new GlobalPrefabs_();
	
	public static GlobalPrefabs_ Instance
	{
		get
		{
			return instance;
		}
	}
}
