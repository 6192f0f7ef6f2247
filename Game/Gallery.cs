/*
 * Shows the opened endings of the selected gallery group as pages of nine cards on a 3-column
 * grid, and turns pages by swipe. Start and PressGalleryButton filter MainGameData.endingGoalArray
 * into gradeList. cellList is the nine-item window that begins at currentGalleryPage, an item
 * offset that moves in steps of 9. CreateCalleryCard builds one grid from cellList, and Next and
 * Pre build the new page off to one side, parent the old grid under it and slide both. deleteCard
 * removes the old grid when the tween ends, and until then isMoving blocks further page turns,
 * while GallerySmallCard forwards touches here.
 */
using UnityEngine;
using System.Collections;

public class Gallery : MonoBehaviour 
{	
	private SystemLayerMgr SLMgr;
	
	public GameObject GalleryRoot;
	public GameObject card;	// 갤러리 카드
	
	public bool		isMoving;
	
	/// <summary>
	/// The group button currently shown as selected. ClearbeforeBtn needs it set first, which
	/// UIGalleryEvent does for the ALL button in its Start.
	/// </summary>
	UIGalleryEvent beforeBtn;
	
	GameObject CurrentObject;
	GameObject oldCurrentObjec;
	
	/// <summary>
	/// Every opened ending in the current group, in endingGoalArray order, while cellList holds the
	/// current page's slice of it.
	/// </summary>
	ArrayList 	gradeList	= new ArrayList();
	ArrayList 	cellList	= new ArrayList();
	
	private Vector2 location		= Vector2.zero;
	/// <summary>
	/// Touch position at press time, which drags compare against to detect a swipe.
	/// </summary>
	private Vector2 s_lastTouchPt	= Vector2.zero;
	/// <summary>
	/// True while no press is active, and set again after a swipe turns a page, so one drag turns
	/// at most one page.
	/// </summary>
	public bool		bIsTouchRelease = true;
	
	public void SetBeforeButton(UIGalleryEvent eventBtn)
	{
		beforeBtn = eventBtn;	
	}
	
	public void ClearbeforeBtn()
	{
		beforeBtn.StopAction(false);
	}

	void Start () {

		PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
		PPUtil.AddPanelLetterBoxLayer(this.gameObject);
		
		foreach(CEndingGoalItem item in MainGameData.Instance.endingGoalArray)
		{
			if (item.isOpened == false) continue;
			
			if (MainGameData.Instance.currentGalleryGroup == eGalleryDefines.GALLERY_MENU_INDEX_ALL
				|| (int)MainGameData.Instance.currentGalleryGroup == item.goalGradeType)
				{
					gradeList.Add(item);
				}
		}
		
		// Takes items from currentGalleryPage up to currentGalleryPage + 8 and stops early at the
		// end of the list, so an empty gradeList gives an empty page.
		for(int i = MainGameData.Instance.currentGalleryPage, n = gradeList.Count; i < n; i++)
		{
			if (i < MainGameData.Instance.currentGalleryPage + 9)
			{
				cellList.Add(gradeList[i]);
			}
		}
		
		CreateCalleryCard(0);
	}
	
	void cellListUpdate()
	{
		cellList.Clear();
		
		for(int i = MainGameData.Instance.currentGalleryPage, n = gradeList.Count; i < n; i++)
		{
			if (i < MainGameData.Instance.currentGalleryPage + 9)
			{
				cellList.Add(gradeList[i]);
			}
		}	
		
		Debug.Log(cellList.Count);
		
	}
	
	void ClearList()
	{
		gradeList.Clear();
		cellList.Clear();
	}


	//버튼 선택시 갤러리 갱신
	void PressGalleryButton(int MenuIndex)
	{	
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// Choosing the group already shown only plays the click sound.
		if ((int)MainGameData.Instance.currentGalleryGroup == MenuIndex)
			return;
		
		// Destroying CurrentObject also removes any old grid still parented to it by a running
		// slide.
		Destroy (CurrentObject);
		isMoving = false;
		
		MainGameData.Instance.currentGalleryPage = 0;
		MainGameData.Instance.currentGalleryGroup = (eGalleryDefines)MenuIndex;


		ClearList();
		
		foreach(CEndingGoalItem item in MainGameData.Instance.endingGoalArray)
		{
			if (item.isOpened == false) continue;
			
			if (MainGameData.Instance.currentGalleryGroup == eGalleryDefines.GALLERY_MENU_INDEX_ALL
				|| (int)MainGameData.Instance.currentGalleryGroup == item.goalGradeType)
				{
					gradeList.Add(item);
					Debug.Log(item.goalName);
				}
		}
		
		
		for(int i = MainGameData.Instance.currentGalleryPage, n = gradeList.Count; i < n; i++)
		{
			if (i < MainGameData.Instance.currentGalleryPage + 9)
			{
				cellList.Add(gradeList[i]);
			}
		}
		
		Debug.Log(cellList.Count);

		CreateCalleryCard(0);
	}
	
	void deleteCard()
	{
		Destroy (oldCurrentObjec.transform.gameObject);
		isMoving = false;
	}
	


	void Next()
	{
		if(isMoving) return;
		
		// Advances only while items remain past this page. With 20 items, page 0 goes to 9 and 9
		// goes to 18, which shows items 18 and 19, while with 9 items there is no next page.
		if (MainGameData.Instance.currentGalleryPage < gradeList.Count - 9)
		{
			MainGameData.Instance.currentGalleryPage = MainGameData.Instance.currentGalleryPage + 9;
			cellListUpdate();
			
			oldCurrentObjec = CurrentObject;
			CreateCalleryCard(2);
			
			// The old grid is parented to the new one, so it rides along the slide. The new page
			// moves from x 445 to -205 and carries the old page off to the left until deleteCard
			// destroys it.
			oldCurrentObjec.transform.parent = CurrentObject.transform;
			iTween.MoveTo(CurrentObject,iTween.Hash("isLocal", true,"x",-205,"y",140,"z",-1,"time",0.5f,"oncompletetarget",this.gameObject,"oncomplete","deleteCard"));
			isMoving = true;
		}
	}
	void Pre()
	{
		if(isMoving) return;
		
		if (MainGameData.Instance.currentGalleryPage != 0)
		{
			MainGameData.Instance.currentGalleryPage = MainGameData.Instance.currentGalleryPage - 9;
			cellListUpdate();

			oldCurrentObjec = CurrentObject;
			CreateCalleryCard(1);
			
			oldCurrentObjec.transform.parent = CurrentObject.transform;
			iTween.MoveTo(CurrentObject,iTween.Hash("isLocal", true,"x",-205,"y",140,"z",-1,"time",0.5f,"oncompletetarget",this.gameObject,"oncomplete","deleteCard"));
			isMoving = true;
		}
	}
	
	/// <summary>
	/// Dir 0 places the grid at its resting spot, 1 places it off to the left for Pre and 2 off to
	/// the right for Next. Each card's index is its position within cellList, and GallerySmallCard
	/// adds that index to currentGalleryPage.
	/// </summary>
	void CreateCalleryCard(int Dir)
	{
		GameObject target = new GameObject("Gird");
		target.transform.parent = GalleryRoot.transform;
		CurrentObject = target;
		UIGrid grid = target.AddComponent<UIGrid>();
		
		grid.cellWidth = 205;
		grid.cellHeight = 240;
		grid.maxPerLine = 3;
		
		{
			Vector3 NextPos = new Vector3(-205,140,-1);
			
			if(Dir == 1)
				NextPos = new Vector3(-845,140,-1);
			else if(Dir == 2)
				NextPos = new Vector3(445,140,-1);
			target.transform.localPosition = NextPos;
			target.transform.localScale = new Vector3(1,1,1);
		}
		
		int index = 0;
		
		foreach(CEndingGoalItem cellitem in cellList)
		{
			GameObject icard = (GameObject)Object.Instantiate(card);

			icard.transform.parent = target.transform;
			icard.transform.localPosition = new Vector3(0,0,0);
			icard.transform.localScale = new Vector3(1,1,1);
			
			icard.GetComponent<GallerySmallCard>().Init(cellitem,this);
			icard.GetComponent<GallerySmallCard>().index = index;
			index++;
		}

		grid.repositionNow = true;
		grid.Reposition();
		
		// Stops the grid component from running again after the immediate Reposition has laid out
		// the cards.
		grid.enabled = false;
		
		
	}
	
	void LoadGalleryImage()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("GalleryImageScene");
	}
	
	
	
	void Close()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void OnPress(bool isPressed)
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
	
	public void OnDrag(Vector2 delta)
	{
		if(bIsTouchRelease == true)
			return;
		
		UICamera.MouseOrTouch touch = UICamera.currentTouch;
		location = touch.pos;
		
		int Dir = 0;
		
		// A swipe needs a 100-pixel move from the press point, and horizontal is tested before
		// vertical. Right or up gives Dir 2 (Pre), and left or down gives Dir 1 (Next).
		if(location.x > s_lastTouchPt.x && location.x - s_lastTouchPt.x > 100f)
		{
			Dir = 2;
		}
		else if(location.x < s_lastTouchPt.x && s_lastTouchPt.x - location.x > 100f)
		{
			Dir = 1;
		}
		else if(location.y > s_lastTouchPt.y && location.y - s_lastTouchPt.y > 100f)
		{
			Dir = 2;
		}
		else if(location.y < s_lastTouchPt.y && s_lastTouchPt.y - location.y > 100f)
		{
			Dir = 1;//앞으로 한페이지 넘어가기
		}
		
		if(Dir == 1 )	//다음 쪽
		{
			PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
			
			// Resetting the press point and bIsTouchRelease keeps the rest of this drag from
			// triggering another turn.
			s_lastTouchPt = Vector2.zero;
			Next();
			bIsTouchRelease = true;
		}	
		else if(Dir == 2)	//이전 쪽
		{
			PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
			
			s_lastTouchPt = Vector2.zero;
			Pre();
			bIsTouchRelease = true;
		}
		
	}
	
	void Update () 
	{
		// On Android, the Escape key returns to MainMenu.
		if (Application.platform == RuntimePlatform.Android) 
		{
			if (Input.GetKeyUp (KeyCode.Escape)) 
			{
				Close();
		    		return;
	    		}
		}
	}	
}
