/*
 * One small gallery card, which shows either a locked back or the ending's thumbnail, name and
 * front overlay, and forwards touches and clicks to its Gallery. Init must run before use.
 * EndingCardsControl calls it with a null Gallery and disables the collider, so those cards never
 * forward input.
 */
using UnityEngine;

public class GallerySmallCard : MonoBehaviour {

	public UISprite background;
	public UILabel JobName;
	public UISprite Ending;
	
	public UISprite front_s;
	public UISprite ribbon;
	
	public Gallery	m_gallery;
	
	public int index = 0;
	private UIButtonMessage btnMsg;
	
	// Use this for initialization
	void Start () 
	{
		btnMsg = gameObject.GetComponent<UIButtonMessage>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnPress(bool isPressed)
	{
		m_gallery.OnPress(isPressed);
	}
	
	void OnDrag(Vector2 delta)
	{
		m_gallery.OnDrag(delta);
	}
	
	void OnClick()
	{
		// index is the card's slot on the page, so slot 2 at page offset 9 selects item 11 in
		// Gallery's list, the same position GalleryImage reads.
		MainGameData.Instance.clickGalleryIndex = index + MainGameData.Instance.currentGalleryPage;
	
		Debug.Log(MainGameData.Instance.clickGalleryIndex);
		
		if(!m_gallery.isMoving)
			m_gallery.SendMessage("LoadGalleryImage",SendMessageOptions.DontRequireReceiver);
	}
	
	public void Init(CEndingGoalItem goalItem, Gallery gallery)
	{
		m_gallery = gallery;
		
		int difficult = goalItem.goalDifficult1;
		
		bool lork = false;
		
		// A zero flag means the ending is locked. Difficulty 0 picks the _s sprites and keeps
		// front_s visible.
		if(MainGameData.Instance.actor.endingFlags[goalItem.goalIndex] == 0)
			lork = true;
		
		if(lork == true)
		{
			if(difficult == 0)
			{
				background.spriteName = "ui_gallery_card_back_s";
			}		
			else
				background.spriteName = "ui_gallery_card_back";
			Ending.enabled = false;
			this.front_s.enabled = false;
		}
		else
		{
			background.spriteName = "ui_gallery_card_front_bg";
			Ending.spriteName = string.Format("ui_gallery_ending_image_{0:0#}", goalItem.goalIndex);
			Ending.MakePixelPerfect();

			if(difficult != 0)
			{
				front_s.enabled = false;
			}
			
		}
		
		JobName.text = goalItem.goalName;
		
		JobName.transform.localScale = 
			PPUtil.SetUILabelTextScaleX(JobName.transform.localScale, JobName.text.Length);
	}
}
