/*
 * Full-size view of one ending, paged left and right through the opened endings of the current
 * gallery group. Start rebuilds collect with the same filter Gallery uses, so
 * MainGameData.clickGalleryIndex, set from the small-card grid, names the same ending here.
 * CreateBigCard instantiates a GalleryBigCard and stores the ending's name in jobname, and
 * SetJobLabel must run after it. Next and Pre step the index with wrap-around, slide the new card
 * in with the old one parented to it, and update the label after the one-second slide. atlasEnding
 * caches the loaded ending atlases shared by the cards.
 */
using UnityEngine;
using System.Collections;

public class GalleryImage : MonoBehaviour 
{
	private PPDataTableLoad	m_tablel;

	public UIAtlas atlasCardBig;						// 큰 카드
	
	/// <summary>
	/// Indexed by GetAtlasIndex, and a null slot means GalleryBigCard still has to download that
	/// atlas.
	/// </summary>
	public GameObject[]	atlasEnding;

	public GameObject targetGird;
	public UILabel nameLabel;			//직업 이름
	public UILabel artistLabel;
	public UISprite galleryType;

	ArrayList	collect	= new ArrayList();
	
	string 		jobname	= string.Empty;
	
	GameObject CurrentObject;
	GameObject oldCurrentObjec;
	
	public	GameObject obj;
	
	/// <summary>
	/// Set while a slide runs, and deleteCard clears it.
	/// </summary>
	bool isMoving;
	
	private Vector2 location		= Vector2.zero;
	private Vector2 s_lastTouchPt	= Vector2.zero;
	private bool	bIsTouchRelease = true;
	
	/// <summary>
	/// Six endings share one atlas, so 0-5 gives 0 and so on up to 66-71, which gives 11. For
	/// example, index 40 gives 6, and anything outside 0-71 falls back to 0.
	/// </summary>
	public int GetAtlasIndex(int index)
	{
		if(index >=0 && index <=5 )
			return 0;
		if(index >=6 && index <=11 )
			return 1;
		if(index >=12 && index <=17 )
			return 2;
		if(index >=18 && index <=23 )
			return 3;
		if(index >=24 && index <=29 )
			return 4;
		if(index >=30 && index <=35 )
			return 5;
		if(index >=36 && index <=41 )
			return 6;
		if(index >=42 && index <=47 )
			return 7;
		if(index >=48 && index <=53 )
			return 8;
		if(index >=54 && index <=59 )
			return 9;
		if(index >=60 && index <=65 )
			return 10;
		if(index >=66 && index <=71 )
			return 11;
		
		return 0;
			
	}
	
	void Awake()
	{
		// Releases existing bundle download handles as this scene starts.
		BundleLoader.Instance.ReleaseAllHandles();
	}
	
	void Start () 
	{
		{
			PPUtil.AddPanelLetterBoxLayer(this.gameObject);
		}
		
		// Uses the same filter as Gallery.Start, which keeps positions in collect equal to those
		// in Gallery's list.
		foreach(CEndingGoalItem item in MainGameData.Instance.endingGoalArray)
		{
			if (item.isOpened == false) continue;
			
			if (MainGameData.Instance.currentGalleryGroup == eGalleryDefines.GALLERY_MENU_INDEX_ALL
				|| (int)MainGameData.Instance.currentGalleryGroup == item.goalGradeType)
				{
					collect.Add(item);
				}	
		}

		Debug.Log("MainGameData.Instance.clickGalleryIndex" + MainGameData.Instance.clickGalleryIndex);
		CreateBigCard(MainGameData.Instance.clickGalleryIndex);
		SetJobLabel();
		
		
		//갤러리갤러리 그룹에 따른 표시 경
		switch(MainGameData.Instance.currentGalleryGroup)
		{
			// Groups not named in this switch leave galleryType's sprite unchanged.
			case eGalleryDefines.GALLERY_MENU_INDEX_ALL:
				galleryType.spriteName ="ui_gallery_menu_button_00_0";
				break;
			case eGalleryDefines.GALLERY_MENU_INDEX_ART:
				galleryType.spriteName ="ui_gallery_menu_button_05_0";
				break;
			case eGalleryDefines.GALLERY_MENU_INDEX_HOUSEWORK:
				galleryType.spriteName ="ui_gallery_menu_button_03_0";
				break;
			case eGalleryDefines.GALLERY_MENU_INDEX_MARTIALARTS:
				galleryType.spriteName ="ui_gallery_menu_button_02_0";
				break;
			case eGalleryDefines.GALLERY_MENU_INDEX_SOCIAL:
				galleryType.spriteName ="ui_gallery_menu_button_04_0";
				break;
			case eGalleryDefines.GALLERY_MENU_INDEX_TOTAL:
				galleryType.spriteName ="ui_gallery_menu_button_01_0";
				break;
		}
	}
	
	
	void SetJobLabel()
	{
		nameLabel.text = jobname;
		
		// These endings also get an artist credit, so the name label moves up and is drawn smaller
		// to fit. clickGalleryIndex is a place in the group's list; the credit goes by the ending.
		int goalIndex = ((CEndingGoalItem)collect[MainGameData.Instance.clickGalleryIndex]).goalIndex;
		if(goalIndex == 61 ||
			goalIndex == 62 ||
			goalIndex == 63 ||
			goalIndex == 64 ||
			goalIndex == 65  ||
			goalIndex == 70)
		{
			switch(goalIndex)
			{
				case 61:
					artistLabel.text = "by Sample Artist 1";	
					break;
				
				case 62:
					artistLabel.text = "by Sample Artist 2";
					break;
				case 63:
					artistLabel.text = "by Sample Artist 3";
					break;
				case 64:
					artistLabel.text = "by Sample Artist 4";
					break;
				case 65:
					artistLabel.text = "by Sample Artist 5";
					break;
				case 70:
					artistLabel.text = "by Sample Artist 6";
					break;					
			}
			
			nameLabel.gameObject.transform.localPosition = new Vector3(0,-385,-5);
			nameLabel.gameObject.transform.localScale = new Vector3(32,32,0);
		}
		else
		{
			// The label object is shared by every card shown, so this branch resets the position,
			// scale and credit that the other branch may have changed.
			nameLabel.gameObject.transform.localPosition = new Vector3(0,-390,-5);
			nameLabel.gameObject.transform.localScale = new Vector3(35,35,0);
			artistLabel.text = string.Empty;
		}
		
		
	}
	
	void deleteCard()
	{
		Destroy (oldCurrentObjec.transform.gameObject);
		isMoving = false;
	}
	
	/// <summary>
	/// dir 0 puts the card at the centre, 1 at x -640 (left) and 2 at x 640 (right), and Next and
	/// Pre then slide it to 0.
	/// </summary>
	void CreateBigCard(int index,int dir = 0)
	{
		float NextPos = 0;
		if(dir == 1)
			NextPos = -640;
		else if(dir == 2)
			NextPos = 640;
		
		GameObject icard = (GameObject)Object.Instantiate(obj);
		icard.transform.parent = targetGird.transform;
		icard.transform.localPosition = new Vector3(NextPos,0,0);
		icard.transform.localScale = new Vector3(1,1,1);
		
		// index must lie within collect, and jobname is only read later by SetJobLabel.
		CEndingGoalItem cellitem = (CEndingGoalItem)collect[index];
		jobname = cellitem.goalName;
		icard.GetComponent<GalleryBigCard>().Init(cellitem);
		
		CurrentObject = icard;
	}
	
	void GetBeforeEnding()
	{
		// Wraps at both ends, so with 5 items the previous of 0 is 4 and the next of 4 is 0.
		if (MainGameData.Instance.clickGalleryIndex == 0)
			MainGameData.Instance.clickGalleryIndex = collect.Count -1;
		else
			MainGameData.Instance.clickGalleryIndex = MainGameData.Instance.clickGalleryIndex - 1;
	}
	
	void GetNextEnding()
	{
		if(MainGameData.Instance.clickGalleryIndex == collect.Count - 1)
			MainGameData.Instance.clickGalleryIndex = 0;
		else
			MainGameData.Instance.clickGalleryIndex = MainGameData.Instance.clickGalleryIndex + 1;
	}
	
	
	void Next()
	{
		if(isMoving) return;
		
		oldCurrentObjec = CurrentObject;
		GetNextEnding();
		// The next ending enters from the right and pushes the current card off to the left,
		// because the old card is a child of the moving one.
		CreateBigCard(MainGameData.Instance.clickGalleryIndex,2);
		
		oldCurrentObjec.transform.parent = CurrentObject.transform;
		iTween.MoveTo(CurrentObject,iTween.Hash("isLocal", true,"x",0,"y",0,"z",0,"time",1f,"oncompletetarget",this.gameObject,"oncomplete","deleteCard"));
		
		isMoving = true;
		
		// The label changes one second later, matching the slide time.
		Invoke("SetJobLabel",1);

		
	}
	void Pre()
	{
		if(isMoving) return;
		
		oldCurrentObjec = CurrentObject;
		GetBeforeEnding();
		CreateBigCard(MainGameData.Instance.clickGalleryIndex,1);
		
		oldCurrentObjec.transform.parent = CurrentObject.transform;
		iTween.MoveTo(CurrentObject,iTween.Hash("isLocal", true,"x",0,"y",0,"z",0,"time",1f,"oncompletetarget",this.gameObject,"oncomplete","deleteCard"));
	
		isMoving = true;
		
		Invoke("SetJobLabel",1);

	}
	
	void gallerycallback()
	{
		Application.LoadLevel("GalleryScene");
	}
	
		
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			UICamera.MouseOrTouch touch = UICamera.currentTouch; 
			s_lastTouchPt = touch.pos;
			
			bIsTouchRelease = false;
		}
		else
		{
			Debug.Log("dont isPressed");
			bIsTouchRelease = true;
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		if(bIsTouchRelease == true)
			return;
		
		UICamera.MouseOrTouch touch = UICamera.currentTouch;
		location = touch.pos;
		
		Debug.Log(location);
		
		int Dir = 0;
		
		// The threshold is 50 pixels here, and horizontal is tested first. Left or down gives Dir
		// 1 (Next), and right or up gives Dir 2 (Pre).
		if(location.x > s_lastTouchPt.x && location.x - s_lastTouchPt.x > 50f)
		{
			Dir = 2;
		}
		else if(location.x < s_lastTouchPt.x && s_lastTouchPt.x - location.x > 50f)
		{
			Dir = 1;
		}
		else if(location.y > s_lastTouchPt.y && location.y - s_lastTouchPt.y > 50f)
		{
			Dir = 2;
		}
		else if(location.y < s_lastTouchPt.y && s_lastTouchPt.y - location.y > 50f)
		{
			Dir = 1;//앞으로 한페이지 넘어가기
		}
		
		
		if(Dir == 1 )	//다음 쪽
		{
			s_lastTouchPt = Vector2.zero;
			Next();
			bIsTouchRelease = true;
		}	
		else if(Dir == 2)	//이전 쪽
		{
			s_lastTouchPt = Vector2.zero;
			Pre();
			bIsTouchRelease = true;
		}
		
	}
	
	void Update () 
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			if (Input.GetKeyUp (KeyCode.Escape)) 
			{
	    			// On Android, Escape returns to GalleryScene.
	    			gallerycallback();
		    		return;
	    		}
		}
	}
}
