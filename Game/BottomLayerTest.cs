using UnityEngine;

/// <summary>
/// Test scene that attaches only the bottom panel layer to this object.
/// </summary>
public class BottomLayerTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		PPUtil.AddPanelBottomLayer(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
