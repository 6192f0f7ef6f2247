/*
 * Shows help pages 1 to 15 on a UITexture, one at a time, using materials loaded from Resources.
 * Buttons call the page and menu callbacks, and releasing after a swipe of more than 100 units
 * turns the page; every route goes through SetPage, which ignores out-of-range numbers.
 */
using UnityEngine;

public class HelpbookControl : MonoBehaviour 
{
	public UITexture texturePage;
	
	private int _currentPageNumber;
	private int _movePageNumber;
	
	private bool _canRunPageOperation;
	
	private void Awake()
	{
		_currentPageNumber = 1;
		_movePageNumber = _currentPageNumber;
		_canRunPageOperation = true;
		
		SetPage(_currentPageNumber);
	}

	private void SetPage(int pageNumber)
	{
		// Out-of-range requests leave the current page in place, so going forward on page 15 or
		// back on page 1 does nothing.
		if(pageNumber < 1) return;
		if(pageNumber > 15) return;
		
		if(_canRunPageOperation)
		{
			_canRunPageOperation = false;
			
			_currentPageNumber = pageNumber;
			texturePage.material = null;
			// The d2 format pads to two digits, so page 7 loads bg_helpbook_page_07-png.
			texturePage.material = Resources.Load(string.Format("Helpbook/bg_helpbook_page_{0:d2}-png", _currentPageNumber)) as Material;

			_canRunPageOperation = true;
		}
	}
	
	private void MoveNextPageCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		_movePageNumber = _currentPageNumber + 1;
		SetPage(_movePageNumber);
	}
	
	private void MovePrevPageCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		_movePageNumber = _currentPageNumber - 1;
		SetPage(_movePageNumber);
	}
	
	private void CloseCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		Destroy(this.gameObject);
		// Destroy takes effect at the end of the frame, so the memory clear runs while this object
		// still exists.
		PPUtil.TryMemoryClear();
	}
	
	private void Menu0Callback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		SetPage(1);
	}
	
	private void Menu1Callback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		SetPage(2);
	}
	
	private void Menu2Callback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		SetPage(5);
	}
	
	private void Menu3Callback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		SetPage(7);
	}
	
	private void Menu4Callback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		SetPage(10);
	}
	
	private void Menu5Callback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		SetPage(12);
	}
	
	private void OnPress(bool isPressed)
	{
		if(isPressed)
		{
		}
		else
		{
			Vector2 tempVector2 = UICamera.currentTouch.totalDelta;

			// Horizontal swipes are checked first: left or up goes forward, right or down goes
			// back, and anything within 100 units returns without a sound.
			if(tempVector2.x < -100f)
			{
				_movePageNumber = _currentPageNumber + 1;
			}
			else if(tempVector2.x > 100f)
			{
				_movePageNumber = _currentPageNumber - 1;
			}
			else if(tempVector2.y < -100f)
			{
				_movePageNumber = _currentPageNumber - 1;
			}
			else if(tempVector2.y > 100f)
			{
				_movePageNumber = _currentPageNumber + 1;
			}
			else
			{
				return;
			}

			if(_canRunPageOperation)
			{
				PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
				SetPage(_movePageNumber);
			}
		}
	}
	
	private void OnDrag(Vector2 delta)
	{
		
	}
}
