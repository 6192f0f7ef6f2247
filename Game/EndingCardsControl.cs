/*
 * Builds an animated grid of ending cards around one highlighted ending, reveals that ending and
 * then notifies endingScript through a chain of iTween callbacks. Run puts the highlighted card at
 * the centre, enlarged and in its own panel. It surrounds that card with fourteen neighbours that
 * fly in from outside. For a new ending the card starts turned away and hidden, and MoveComplete,
 * Rotate1Complete, Rotate2Complete and ScaleComplete then run in that order. For a known ending
 * the chain starts at Rotate2Complete, and _newCard and _frontEnabled carry state between these
 * callbacks.
 */
using UnityEngine;

public class EndingCardsControl : MonoBehaviour {

	public Ending endingScript;
	
	private bool _isNewEnding;
	private GameObject _newCard;
	/// <summary>
	/// Holds front_s's visibility as Init set it, so Rotate1Complete can restore it after the card
	/// has been hidden for the flip.
	/// </summary>
	private bool _frontEnabled;
	private int _endingIndex = -1;
	
	void Awake() 
	{	
		
	}
	
	public void Run() {
		Run (70, false);
	}
	
	/// <summary>
	/// Each iTween oncomplete names one of this class's methods as a string, so renaming a callback
	/// silently breaks the chain.
	/// </summary>
	public void Run(int endingIndex, bool isNewEnding) {
		
		_endingIndex 	= endingIndex;
		_isNewEnding	= isNewEnding;
		
		MainGameData data = MainGameData.Instance;
		GameObject itemPrefab = Resources.Load("Gallery/Cardsmall") as GameObject;
		GameObject item = PPUtil.AddPrefabsObject(itemPrefab, this.gameObject.transform);
		
		item.name = string.Format("EndingCard_{0:d3}", _endingIndex);
		CEndingGoalItem goal = (CEndingGoalItem)data.endingGoalArray[ _endingIndex];
		item.GetComponent<GallerySmallCard>().Init(goal, null);
		item.GetComponent<GallerySmallCard>().ribbon.enabled = false;
		item.GetComponent<GallerySmallCard>().JobName.enabled = false;
		item.collider.enabled = false;
		
		_newCard = item;
		// The centre card gets its own UIPanel and a z of -10, while the neighbours sit at z 0.
		_newCard.AddComponent<UIPanel>();
		
		_newCard.transform.localPosition 	= new Vector3(_newCard.transform.localPosition.x, _newCard.transform.localPosition.y, -10);
		_newCard.transform.localScale 		= new Vector3(1.2f, 1.2f, 1);
		
		if (_isNewEnding) {
			
			_newCard.GetComponent<GallerySmallCard>().Ending.enabled = false;
			_frontEnabled = _newCard.GetComponent<GallerySmallCard>().front_s.enabled;
			_newCard.GetComponent<GallerySmallCard>().front_s.enabled = false;

			_newCard.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
			_newCard.GetComponent<GallerySmallCard>().background.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
		
		} else {
			// Ending ends up enabled here, overriding Init, which disables it for locked endings.
			_newCard.GetComponent<GallerySmallCard>().Ending.enabled = false;
			_newCard.GetComponent<GallerySmallCard>().Ending.enabled = true;
		}
		
		// Fills a 5-by-3 grid, and i = 7 is the centre cell, which _newCard takes. For example, i
		// = 0 gives row -1 and col -2, so the position is (-400, -230), while i = 7 gives row 0
		// and col 0.
		for(int i = 0 ; i < 15 ; i++) {
			
			if( i == 7 ) continue;
			
			int index = endingIndex - 7 + i;
			
			// Wraps the neighbour index once around the list. With endingIndex 2 and i = 0, index
			// -5 becomes Count - 5.
			if( index < 0 ) index += data.endingGoalArray.Count;
			if( index >= data.endingGoalArray.Count ) index -= data.endingGoalArray.Count;
			
			item = PPUtil.AddPrefabsObject(itemPrefab, this.gameObject.transform);
		
			item.name = string.Format("EndingCard_{0:d3}", index);
			
			int row = i / 5 - 1;
			int col = i % 5 - 2;
			
			float baseX = col * 200f;
			float baseY = row * 230f;
			
			item.transform.localPosition = new Vector3(baseX, baseY, 0);
			
			goal = (CEndingGoalItem)data.endingGoalArray[ index];
			item.GetComponent<GallerySmallCard>().Init(goal, null);
			
			item.GetComponent<GallerySmallCard>().ribbon.enabled = false;
			item.GetComponent<GallerySmallCard>().JobName.enabled = false;
			item.collider.enabled = false;
	
			// Cards start at three times their grid position and slide in. The duration uses
			// integer i / 2, so i = 0 takes 1.7 s and i = 14 takes 1.0 s.
			iTween.MoveFrom(item, iTween.Hash("x", item.transform.localPosition.x * 3f, "y", item.transform.localPosition.y * 3f, "time", (7 - (i / 2)) * 0.1f + 1, "islocal", true, "easetype", iTween.EaseType.easeOutQuart));	
		}
		
		// No target coordinates are given, so this tween serves to fire its oncomplete on this
		// object after one second.
		if (_isNewEnding) {
			iTween.MoveTo(this.gameObject, iTween.Hash("time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", "MoveComplete"));					
		} else {
			iTween.MoveTo(this.gameObject, iTween.Hash("time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutCirc, "oncomplete", "Rotate2Complete"));					
		}
	}	
	
	void MoveComplete() {
		
		Debug.Log("MoveComplete");

		// RotateBy counts in full turns, so 0.25 is a quarter turn, and two of them make the
		// half-turn flip.
		iTween.RotateBy(_newCard, iTween.Hash("y", 0.25f, "time", 1f, "easetype", iTween.EaseType.easeInQuint,
											"oncompletetarget", this.gameObject, "oncomplete", "Rotate1Complete"));	
	}
	
	void Rotate1Complete() {
		
		Debug.Log("Rotate1Complete");
		
		// At the edge-on midpoint, un-flips the background and shows the face, so the second
		// quarter turn reveals it.
		_newCard.GetComponent<GallerySmallCard>().background.transform.localRotation = Quaternion.identity;
		
		_newCard.GetComponent<GallerySmallCard>().Ending.enabled = true;
		_newCard.GetComponent<GallerySmallCard>().front_s.enabled = _frontEnabled;
		
		iTween.RotateBy(_newCard, iTween.Hash("y", 0.25f, "time", 1f, "easetype", iTween.EaseType.easeOutQuint, 
											"oncompletetarget", this.gameObject, "oncomplete", "Rotate2Complete"));	
	}
	
	void Rotate2Complete() {
		
		Debug.Log("Rotate2Complete");
		
		iTween.ScaleTo(_newCard, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce,
											"oncompletetarget", this.gameObject, "oncomplete", "ScaleComplete"));	
	}
	
	void ScaleComplete() {
		
		Debug.Log("ScaleComplete");
		
		// SendMessage here requires a receiver, so finCallback must exist on a component of
		// endingScript's object.
		endingScript.gameObject.SendMessage("finCallback");
	}
}
