using UnityEngine;

/// <summary>
/// Holds no logic; it only exists as an attachable component.
/// </summary>
public class ProviderManual : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
