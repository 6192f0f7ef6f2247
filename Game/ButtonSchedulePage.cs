/*
 * Next or previous page button that nudges back and forth along x while active and is parked at a
 * given position when stopped.
 */
using UnityEngine;

public class ButtonSchedulePage : MonoBehaviour {

	// 다음슬롯 버튼이면 true
	public bool	isNext;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Init(Vector3 pos, Vector3 scale, bool next)
	{
		this.transform.localPosition = pos;
		this.transform.localScale = scale;
		this.isNext = next;
	}
	
	public void Action(Vector3 pos)
	{
		// Starting from pos keeps the offset relative to the rest point: pos.x 300 with isNext
		// loops 300 to 310, otherwise 300 to 290, restarting every second.
		this.transform.localPosition = pos;
		int	movePixel = 0;
		if (this.isNext) movePixel = 10;
		else movePixel = -10;
		iTween.MoveTo(this.gameObject, iTween.Hash("isLocal", true, "x"
		                                           , this.transform.localPosition.x + movePixel
		                                           , "easeType", "linear", "time", 1f
		                                           , "loopType","loop"));
	}
	
	public void Stop(Vector3 pos)
	{
		this.transform.localPosition = pos;
		iTween.Stop(this.gameObject);
	}
}
