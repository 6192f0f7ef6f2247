/*
 * Options panel that mirrors the shared music and sound settings in two radio-style checkbox
 * pairs. Each setting callback plays a click, returns if the setting already has the requested
 * value, and otherwise switches the player, refreshes the boxes and saves the options.
 */
using UnityEngine;

public class panelOption_Control : MonoBehaviour
{
	
	public UICheckbox checkBoxMusicOn;
	public UICheckbox checkBoxMusicOff;
	public UICheckbox checkBoxSoundOn;
	public UICheckbox checkBoxSoundOff;
	
	public GameObject buttonCheatMenu;
	
	private MainGameData _game;
	
	
	private void Awake()
	{
		_game = MainGameData.Instance;		
		UpdateCheckBox();
		// The cheat button is hidden every time the panel wakes.
		buttonCheatMenu.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// In each pair the checked box has its collider off, so only the other choice can be clicked.
	/// </summary>
	private void UpdateCheckBox()
	{
		if (_game.isBGMON)
		{
			this.checkBoxMusicOn.isChecked = true;
			this.checkBoxMusicOn.collider.enabled = false;
			this.checkBoxMusicOff.isChecked = false;
			this.checkBoxMusicOff.collider.enabled = true;
		}
		else
		{
			this.checkBoxMusicOn.isChecked = false;
			this.checkBoxMusicOn.collider.enabled = true;
			this.checkBoxMusicOff.isChecked = true;
			this.checkBoxMusicOff.collider.enabled = false;
		}
		
		if (_game.isSoundON)
		{
			this.checkBoxSoundOn.isChecked = true;
			this.checkBoxSoundOn.collider.enabled = false;
			this.checkBoxSoundOff.isChecked = false;
			this.checkBoxSoundOff.collider.enabled = true;	
		}
		else
		{
			this.checkBoxSoundOn.isChecked = false;
			this.checkBoxSoundOn.collider.enabled = true;
			this.checkBoxSoundOff.isChecked = true;
			this.checkBoxSoundOff.collider.enabled = false;
		}
	}
	
	
	private void CloseCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		Destroy(gameObject);
	}
	
	
	private void GoIntroMenuCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// The game is saved before the main menu scene replaces this one.
		_game.Save();
		Application.LoadLevel("MainMenu");
	}
	
	private void CheatCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		GameObject obj 	= Resources.Load("Default/panelCheat") as GameObject;
		// The cheat panel is added under this panel's parent, as a sibling rather than a child.
		PPUtil.AddPrefabsObject(obj, this.transform.parent);
		obj = null;
		
	}
	
	private void BgmONCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		if (_game.isBGMON)
		{
			return;
		}

		_game.isBGMON = true;
		PPMusicPlayer.Instance.On();
		this.UpdateCheckBox();
		
		_game.SaveGameOption();
	}
	
	private void BgmOFFCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		if (_game.isBGMON == false)
		{
			return;
		}
		
		_game.isBGMON = false;
		PPMusicPlayer.Instance.Off();
		this.UpdateCheckBox();
		
		_game.SaveGameOption();
	}
	
	
	private void SoundONCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		if (_game.isSoundON)
		{
			return;
		}
		
		_game.isSoundON = true;
		PPSoundPlayer.Instance.On();
		this.UpdateCheckBox();
		
		_game.SaveGameOption();
	}
	
	private void SoundOFFCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		if (_game.isSoundON == false)
		{
			return;
		}
		
		_game.isSoundON = false;
		PPSoundPlayer.Instance.Off();
		this.UpdateCheckBox();
		
		_game.SaveGameOption();
	}
}
