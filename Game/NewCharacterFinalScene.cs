/*
 * Shows every choice made for the new child, read from the new_actor fields of MainGameData, and
 * turns those choices into a saved game. Start fills the captions and values and adds the system
 * layer that the confirm dialog needs. It also poses the actor for the chosen age. finalOkCallback
 * opens that dialog and names okCallback and cancelCallback as its answers. okCallback scales the
 * starting abilities, creates and saves the child, and loads the prologue; cancel only closes the
 * dialog. The change callbacks and the Android back key leave for the earlier choice scenes.
 */
using UnityEngine;

/// <summary>
/// Summary of every new-child choice; confirming creates and saves the child and starts the
/// prologue.
/// </summary>
public class NewCharacterFinalScene : MonoBehaviour
{
	public UILabel name;
	public UILabel age;
	public UILabel birthday;
	public UILabel job;
	public UILabel talent;
	public UILabel type;
	public UILabel zodiac;
	int temp = 0;
	public saoActor_Control actor;
	
	/// <summary>
	/// Null until Start's AddPanelSystemLayer fills it through ref; every dialog callback uses it,
	/// so none of them may run before Start.
	/// </summary>
	SystemLayerMgr SLMgr = null;
	
	public UILabel ageLabel;
	public UILabel TotalInfoLabel;
	
	public UILabel birthdaylabel;
	public UILabel zodiaclabel;
	public UILabel Joblabel;
	public UILabel Talentlabel;
	public UILabel Typelabel;
	
	void Start()
	{
		BundleLoader.Instance.ReleaseAllHandles();
		
		PPUtil.AddPanelLetterBoxLayer(gameObject);
		
		ageLabel.text = PPUtil.NSLocalizedString("살", string.Empty);
		TotalInfoLabel.text = PPUtil.NSLocalizedString("종합정보", string.Empty);
		
		birthdaylabel.text = PPUtil.NSLocalizedString("생일", string.Empty);
		zodiaclabel.text = PPUtil.NSLocalizedString("별자리", string.Empty);
		Joblabel.text = PPUtil.NSLocalizedString("장래희망", string.Empty);
		Talentlabel.text = PPUtil.NSLocalizedString("재능", string.Empty);
		Typelabel.text = PPUtil.NSLocalizedString("성격", string.Empty);
		
		
		
		name.text = string.Format("{0}", MainGameData.Instance.new_actorName);
		// The stored age index is 0-based from 13, so index 2 shows 15.
		age.text = string.Format("{0}", MainGameData.Instance.new_actorAgeIndex + 13);
		birthday.text = string.Format(PPUtil.NSLocalizedString("{0}월{1}일", string.Empty)
			, PPUtil.GetMonthString(MainGameData.Instance.new_actorBirthMonth)
			, MainGameData.Instance.new_actorBirthDay);
		// The same ending index is stored as actorEndingIndex in okCallback, so the goal shown
		// here is the one saved.
		job.text = PPEnding.GetEndingGoalString( MainGameData.Instance.new_actorEndingIndex);
		// The talent label gets the text chosen by new_actorType, and the type label below gets
		// the text chosen by new_actorCareIndex.
		talent.text = getTypeString();
		type.text = getCareIndexString();
		// Only the name is used; the sign index given back is ignored.
		zodiac.text = PPUtil.GetZodiacName(
			MainGameData.Instance.new_actorBirthMonth, 
			MainGameData.Instance.new_actorBirthDay, 
			ref temp);
		
		// The system layer shows the confirm dialog and has to exist before finalOkCallback runs.
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
		SLMgr.transform.localPosition = new Vector3(0f,0f,-5f);
		
		actor.gameObject.transform.localPosition = new Vector3(-137f,210f,-4f);
		// Uses the same displayed age as the age label (index 2 gives 15), so the preview animates
		// as that age.
		actor.mLastActorAniType = MainGameData.Instance.actor.GetActorAniType(MainGameData.Instance.new_actorAgeIndex + 13);
		
		actor.DoSimpleIdle();
		
	}
	
	/// <summary>
	/// Maps new_actorType values 0 to 4 to a localized sentence; any other value falls through and
	/// leaves the label empty.
	/// </summary>
	string getTypeString()
	{
		string tmpStr = string.Empty;
		switch(MainGameData.Instance.new_actorType)
		{
		case 0:
			tmpStr = PPUtil.NSLocalizedString("건강하고 튼튼합니다.", string.Empty);
			break;
		case 1:
			tmpStr = PPUtil.NSLocalizedString("집안일을 잘합니다.", string.Empty);
			break;
		case 2:
			tmpStr = PPUtil.NSLocalizedString("감각과 손재주가 좋습니다.", string.Empty);
			break;
		case 3:
			tmpStr = PPUtil.NSLocalizedString("활발하고 사교적입니다.", string.Empty);
			break;
		case 4:
			tmpStr = PPUtil.NSLocalizedString("모든일에 능숙합니다.", string.Empty);
			break;
		}
		return tmpStr;
	}
	
	/// <summary>
	/// Maps new_actorCareIndex values 0 to 2 the same way; any other value gives an empty string.
	/// </summary>
	string getCareIndexString()
	{
		string tmpStr = string.Empty;
		switch(MainGameData.Instance.new_actorCareIndex)
		{
		case 0:
			tmpStr = PPUtil.NSLocalizedString("집중력이 좋습니다", string.Empty);
			break;
		case 1:
			tmpStr = PPUtil.NSLocalizedString("호기심이 많습니다", string.Empty);
			break;
		case 2:
			tmpStr = PPUtil.NSLocalizedString("성실합니다", string.Empty);
			break;
		}
		return tmpStr;
	}
	
	
	void finalOkCallback()
	{
		// The two strings match this class's okCallback and cancelCallback by name, so those
		// methods must keep their names.
		SLMgr.ShowMessage(PPUtil.NSLocalizedString("설정을 마칩니다. 새로운 아이를 키우시겠습니까?", string.Empty), "okCallback", "cancelCallback");
	}
	
	void okCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// Nothing is created unless CloseMessage returns true.
		if(SLMgr.CloseMessage())
		{
			// One slot per eStat value 0 to 18, each starting value scaled by that stat's ratio.
			float [] abilityArray = new float[19];
			
			// Reads new_actorAbilityArray by the same index, so that array needs at least 19
			// entries; for example, a value of 40 with a ratio of 0.5 stores 20.
			for(int i=0; i<19; i++)
			{
				float ratio = MainGameData.Instance.getRatioWithAbilityType((eStat)i);
				float tmpFloat = (float)MainGameData.Instance.new_actorAbilityArray[i] 
				                                      * ratio;
				abilityArray[i] = tmpFloat;
			}
			
			MainGameData.Instance.Create(MainGameData.Instance.new_actorName,
			                             MainGameData.Instance.new_actorBirthMonth,
			                             MainGameData.Instance.new_actorBirthDay,
			                         	 abilityArray, true);
			
			// Starts the game day after the years already lived: age index 2 gives 2 * 365 + 1 =
			// 731.
			MainGameData.Instance.actor.gameDay = MainGameData.Instance.new_actorAgeIndex * 365 + 1;
			// This is the same index whose goal text the job label showed in Start.
			MainGameData.Instance.actor.actorEndingIndex = MainGameData.Instance.new_actorEndingIndex;
			
			// Both rollback fields are zeroed after Create, so the new child begins with no
			// rollback year and no rollback count.
			MainGameData.Instance.actor.timeRollbackExpireYear = 0;
			MainGameData.Instance.actor.timeRollbackCount = 0;
			
			// Saves after the day, ending goal and rollback fields are set, so all of them are
			// stored.
			MainGameData.Instance.Save();
			// Set after Save, so this save does not include the change.
			MainGameData.Instance.bPrologueFirst = false;
			
			Application.LoadLevel("PrologueScene");
		}
	}
	void cancelCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		// Only closes the dialog: no child is created and the summary scene stays.
		SLMgr.CloseMessage();
	}
	
	/// <summary>
	/// Also reached from Update when the Android back key is released.
	/// </summary>
	void BackCallBack()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterTypeScene");
	}
	
	void changeNameCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterNameScene");
	}
	void changeAgeCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterAgeScene");
	}
	void changeBirthdayCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterBirthDayScene");
	}
	void changeJobCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterJobScene");
	}
	void changeTalentCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterTalentScene");
	}
	
	void Update()
	{
		// On any other platform, Escape does nothing in this scene.
		if ( Application.platform == RuntimePlatform.Android
			&& Input.GetKeyUp(KeyCode.Escape))
		{
			BackCallBack();
			return;
		}
	}
}
