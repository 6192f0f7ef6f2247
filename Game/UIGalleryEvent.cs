/*
 * Group menu button for Gallery. A click sends the group index to Gallery, returns the previously
 * selected button to its normal look and marks this one as selected. Selection is shown by
 * swapping the UIImageButton's normal and pressed sprites, using the pair cached in Start.
 */
using UnityEngine;

public class UIGalleryEvent : MonoBehaviour {
	
	public GameObject target;				// 이벤트 타겟 오브젝트
	public eGalleryDefines eCurrent;		// 이벤트 메시지 변수
	
	private UIImageButton button;			// buttonClick 스크립트 변수
	private string pressedSprite; 
	private string normalSprite;
	
	Gallery gallery;
	
	void Start()
	{
		gallery = target.GetComponent<Gallery>();
		button 	= GetComponent<UIImageButton>();
		
		pressedSprite 	= button.pressedSprite;
		normalSprite	= button.normalSprite;
		
		//처음에 활성화 될때
		if(eCurrent == eGalleryDefines.GALLERY_MENU_INDEX_ALL)
		{
			gallery.SetBeforeButton(this);
			
			//선택됬을때의 작동에 대한 코드
			StartAction();			
		}
	}
	
	void OnClick()
	{
		// 클릭했을 때 타겟 오브젝트의 함수 실행
		if(target != null) target.SendMessage( "PressGalleryButton", (int)eCurrent, SendMessageOptions.DontRequireReceiver);		
	
		gallery.ClearbeforeBtn();
		gallery.SetBeforeButton(this);
		
		//선택됬을때의 작동에 대한 코드
		StartAction();
	}
	
	public void StartAction()
	{
		button.normalSprite = pressedSprite;
		button.pressedSprite = normalSprite;
		
		// Sets the child sprite now, as well as swapping the button's sprite pair.
		GetComponentInChildren<UISprite>().spriteName = pressedSprite;
	}
	
	public void StopAction( bool showDisable )
	{
		iTween.Stop(gameObject);
		transform.localScale = new Vector3(1, 1, 1);
		
		// true keeps the selected look, while false restores the cached normal and pressed
		// sprites.
		if( showDisable )
		{	
			button.normalSprite = pressedSprite;
			button.pressedSprite = normalSprite;
			GetComponentInChildren<UISprite>().spriteName = pressedSprite;
		}
		else
		{
			button.normalSprite = normalSprite;
			button.pressedSprite = pressedSprite;			
			GetComponentInChildren<UISprite>().spriteName = normalSprite;			
		}
	}
}
