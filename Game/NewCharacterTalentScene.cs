/*
 * Screen for choosing the child's talent type, with one checkbox per type. Awake picks the
 * starting type from MainGameData.new_actorType, or Genius when none is set, and marks that
 * checkbox. Start then writes that type's fixed stat list and type into MainGameData. A coroutine
 * attaches the checkbox handlers after a short delay. Each handler rewrites the shared stat list
 * only when the type actually changes. OK moves on to NewCharacterTypeScene, which reads the list
 * and type. Back, or Escape on Android, returns to NewCharacterAgeScene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Lets the player pick a talent type, which writes fixed starting stats and the type into
/// MainGameData.
/// </summary>
public class NewCharacterTalentScene : MonoBehaviour {
  /// <summary>
  /// Holds the eInstinctType last written to MainGameData, as an int. The handlers compare against
  /// it to skip rewrites, and Awake also uses it as an index into Checkbox.
  /// </summary>
  int selectedTypeTag;
  /// <summary>
  /// Indexed by eInstinctType values. It needs an entry for each of the five types wired in
  /// InitCheckBox, or those lines throw an index error.
  /// </summary>
  public UICheckbox[] Checkbox;

  public UILabel talentlabel;
  public UILabel titlelabel;
  void Awake()
  {
    // A type of -1 means none was chosen yet, so the default is Genius. The stored value indexes
    // Checkbox directly, so it must be in range.
    if (MainGameData.Instance.new_actorType != -1)
    {
      selectedTypeTag = MainGameData.Instance.new_actorType;
    }
    else
    {
      selectedTypeTag = (int)eInstinctType.Genius;
    }
     // Set in Awake so the checkbox starts checked before its own Start runs.
     Checkbox[selectedTypeTag].startsChecked = true;
  }
  // Use this for initialization
  void Start () {


		// Sets the localized labels, then adds the letterbox layer, all as three statements on one
		// line.
		talentlabel.text = PPUtil.NSLocalizedString("재능", "");		titlelabel.text = PPUtil.NSLocalizedString("아이의 재능은 어떻습니까?", "");		PPUtil.AddPanelLetterBoxLayer(gameObject);
		// Runs on every scene entry, even when a type was already saved. The stat list is
		// therefore always rebuilt from the fixed table below, and any other changes to
		// new_actorAbilityArray are replaced.
		this.updateIntroMenuSceneActorAblityArrayWithSelectedTypeTag(selectedTypeTag);
    // Started by its name string, so StopCoroutine("InitCheckBox") can cancel it before the
    // handlers are attached.
    StartCoroutine("InitCheckBox");
  }
  /// <summary>
  /// Handlers are attached after a 0.1 s delay, so the initial check does not fire an activate
  /// callback that would rebuild the stats.
  /// </summary>
  IEnumerator InitCheckBox()
  {
    // WaitForSeconds uses scaled time. If Time.timeScale is 0, the handlers are never attached.
    yield return new WaitForSeconds(0.1f);
    // The checkbox looks up its handler by this string. Each name must match an OnActivateTypeN
    // method below exactly, or activation calls nothing.
    Checkbox[(int)eInstinctType.Genius].functionName = "OnActivateType0";
    Checkbox[(int)eInstinctType.Learner].functionName = "OnActivateType1";
    Checkbox[(int)eInstinctType.Athlete].functionName = "OnActivateType2";
    Checkbox[(int)eInstinctType.Caring].functionName = "OnActivateType3";
    Checkbox[(int)eInstinctType.Etcetera].functionName = "OnActivateType4";

  }


	/// <summary>
	/// Replaces the ability list with 19 values for the given type and records the type. Slot 0 is
	/// always 0. NewCharacterTypeScene reads these by eStat index, starting from aStamina. An
	/// unknown tag leaves the list empty and the type unchanged.
	/// </summary>
	void updateIntroMenuSceneActorAblityArrayWithSelectedTypeTag(int typeTag)
	{
		// Clearing first makes each known tag produce exactly 19 entries. Without it, the new
		// values would be appended after the previous type's.
		MainGameData.Instance.new_actorAbilityArray.Clear();
		switch (typeTag)
		{
		case (int)eInstinctType.Genius:
			MainGameData.Instance.new_actorAbilityArray.Add(0f);
			// Positions line up with eStat values, so inserting or removing one value here shifts
			// every later stat that NewCharacterTypeScene reads.
			MainGameData.Instance.new_actorAbilityArray.Add(45f);
			MainGameData.Instance.new_actorAbilityArray.Add(45f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			
			MainGameData.Instance.new_actorAbilityArray.Add(55f);
			MainGameData.Instance.new_actorAbilityArray.Add(16f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(15f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(38f);
			MainGameData.Instance.new_actorAbilityArray.Add(14f);
			MainGameData.Instance.new_actorAbilityArray.Add(41f);
			MainGameData.Instance.new_actorAbilityArray.Add(40f);
			MainGameData.Instance.new_actorAbilityArray.Add(35f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			// NewCharacterTypeScene switches on this value to decide which gauges get a red mark.
			// It must stay in step with the list written just above.
			MainGameData.Instance.new_actorType = (int)eInstinctType.Genius;
			break;
		// Same layout as Genius: a leading 0, then 18 stats in the same order. Only the numbers
		// differ.
		case (int)eInstinctType.Learner:
			MainGameData.Instance.new_actorAbilityArray.Add(0f);
			MainGameData.Instance.new_actorAbilityArray.Add(25f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(17f);
			MainGameData.Instance.new_actorAbilityArray.Add(15f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			
			MainGameData.Instance.new_actorAbilityArray.Add(58f);
			MainGameData.Instance.new_actorAbilityArray.Add(43f);
			MainGameData.Instance.new_actorAbilityArray.Add(19f);
			MainGameData.Instance.new_actorAbilityArray.Add(22f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(10f);
			MainGameData.Instance.new_actorAbilityArray.Add(21f);
			MainGameData.Instance.new_actorAbilityArray.Add(25f);
			MainGameData.Instance.new_actorAbilityArray.Add(28f);
			MainGameData.Instance.new_actorAbilityArray.Add(27f);
			MainGameData.Instance.new_actorAbilityArray.Add(69f);
			MainGameData.Instance.new_actorAbilityArray.Add(25f);
			MainGameData.Instance.new_actorAbilityArray.Add(23f);
			MainGameData.Instance.new_actorType = (int)eInstinctType.Learner;
			break;
		case (int)eInstinctType.Athlete:
			MainGameData.Instance.new_actorAbilityArray.Add(0f);
			MainGameData.Instance.new_actorAbilityArray.Add(29f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(36f);
			MainGameData.Instance.new_actorAbilityArray.Add(19f);
			MainGameData.Instance.new_actorAbilityArray.Add(19f);
			
			MainGameData.Instance.new_actorAbilityArray.Add(37f);
			MainGameData.Instance.new_actorAbilityArray.Add(35f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(25f);
			MainGameData.Instance.new_actorAbilityArray.Add(30f);
			MainGameData.Instance.new_actorAbilityArray.Add(24f);
			MainGameData.Instance.new_actorAbilityArray.Add(21f);
			MainGameData.Instance.new_actorAbilityArray.Add(26f);
			MainGameData.Instance.new_actorAbilityArray.Add(29f);
			MainGameData.Instance.new_actorAbilityArray.Add(25f);
			MainGameData.Instance.new_actorAbilityArray.Add(41f);
			MainGameData.Instance.new_actorType = (int)eInstinctType.Athlete;
			break;
		case (int)eInstinctType.Caring:
			MainGameData.Instance.new_actorAbilityArray.Add(0f);
			MainGameData.Instance.new_actorAbilityArray.Add(26f);
			MainGameData.Instance.new_actorAbilityArray.Add(15f);
			MainGameData.Instance.new_actorAbilityArray.Add(37f);
			MainGameData.Instance.new_actorAbilityArray.Add(32f);
			MainGameData.Instance.new_actorAbilityArray.Add(51f);
			
			MainGameData.Instance.new_actorAbilityArray.Add(51f);
			MainGameData.Instance.new_actorAbilityArray.Add(35f);
			MainGameData.Instance.new_actorAbilityArray.Add(16f);
			MainGameData.Instance.new_actorAbilityArray.Add(14f);
			MainGameData.Instance.new_actorAbilityArray.Add(24f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			MainGameData.Instance.new_actorAbilityArray.Add(15f);
			MainGameData.Instance.new_actorAbilityArray.Add(10f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(26f);
			MainGameData.Instance.new_actorAbilityArray.Add(28f);
			MainGameData.Instance.new_actorAbilityArray.Add(41f);
			MainGameData.Instance.new_actorAbilityArray.Add(19f);
			MainGameData.Instance.new_actorType = (int)eInstinctType.Caring;
			break;
		case (int)eInstinctType.Etcetera:
			MainGameData.Instance.new_actorAbilityArray.Add(0f);
			MainGameData.Instance.new_actorAbilityArray.Add(25f);
			MainGameData.Instance.new_actorAbilityArray.Add(22f);
			MainGameData.Instance.new_actorAbilityArray.Add(30f);
			MainGameData.Instance.new_actorAbilityArray.Add(24f);
			MainGameData.Instance.new_actorAbilityArray.Add(20f);
			
			MainGameData.Instance.new_actorAbilityArray.Add(41f);
			MainGameData.Instance.new_actorAbilityArray.Add(26f);
			MainGameData.Instance.new_actorAbilityArray.Add(16f);
			MainGameData.Instance.new_actorAbilityArray.Add(15f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(18f);
			MainGameData.Instance.new_actorAbilityArray.Add(28f);
			MainGameData.Instance.new_actorAbilityArray.Add(14f);
			MainGameData.Instance.new_actorAbilityArray.Add(15f);
			MainGameData.Instance.new_actorAbilityArray.Add(47f);
			MainGameData.Instance.new_actorAbilityArray.Add(46f);
			MainGameData.Instance.new_actorAbilityArray.Add(44f);
			MainGameData.Instance.new_actorAbilityArray.Add(45f);
			MainGameData.Instance.new_actorType = (int)eInstinctType.Etcetera;
			break;
		}
	}

  /// <summary>
  /// Invoked by the checkbox through the name set in InitCheckBox. The click sound plays before the
  /// guard, so tapping the current type again still sounds.
  /// </summary>
  void OnActivateType0()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    // Logs the tag as it was before this activation, since the tag is updated only after the
    // rewrite.
    Debug.Log(this.selectedTypeTag);
    // Re-selecting the current type is ignored, so the stats are not rewritten.
    if (this.selectedTypeTag == (int)eInstinctType.Genius)
      return;
    this.updateIntroMenuSceneActorAblityArrayWithSelectedTypeTag((int)eInstinctType.Genius);
    // Updated after the rewrite, so the tag and MainGameData.new_actorType name the same type once
    // the handler returns.
    this.selectedTypeTag = (int)eInstinctType.Genius;
  }

  /// <summary>
  /// Follows the OnActivateType0 pattern for Learner. The five handlers differ only in the type
  /// constant, so a new type needs its own handler, a Checkbox entry, an InitCheckBox line and a
  /// case in the switch.
  /// </summary>
  void OnActivateType1()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Debug.Log(this.selectedTypeTag);
    if (this.selectedTypeTag == (int) eInstinctType.Learner)
      return;
    this.updateIntroMenuSceneActorAblityArrayWithSelectedTypeTag((int)eInstinctType.Learner);
    this.selectedTypeTag = (int) eInstinctType.Learner;
  }

  void OnActivateType2()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Debug.Log(this.selectedTypeTag);
    if (this.selectedTypeTag == (int) eInstinctType.Athlete)
      return;
    this.updateIntroMenuSceneActorAblityArrayWithSelectedTypeTag((int)eInstinctType.Athlete);
    this.selectedTypeTag = (int)eInstinctType.Athlete;
  }

  void OnActivateType3()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Debug.Log(this.selectedTypeTag);
    if (this.selectedTypeTag == (int) eInstinctType.Caring)
      return;
    this.updateIntroMenuSceneActorAblityArrayWithSelectedTypeTag((int)eInstinctType.Caring);
    this.selectedTypeTag = (int)eInstinctType.Caring;
  }

  void OnActivateType4()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Debug.Log(this.selectedTypeTag);
    if (this.selectedTypeTag == (int)eInstinctType.Etcetera)
      return;
    this.updateIntroMenuSceneActorAblityArrayWithSelectedTypeTag((int)eInstinctType.Etcetera);
    this.selectedTypeTag = (int) eInstinctType.Etcetera;
  }

  /// <summary>
  /// Does no check, because Start or the last handler has already written a full list and type into
  /// MainGameData.
  /// </summary>
  void OkCallBack()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Application.LoadLevel("NewCharacterTypeScene");
  }

  /// <summary>
  /// Leaves the last written stats in MainGameData. Coming back to this scene rebuilds them from
  /// the saved type in Awake and Start.
  /// </summary>
  void BackCallBack()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Application.LoadLevel("NewCharacterAgeScene");
  }

  void Update()
  {
    // The Escape check runs only on Android. GetKeyUp is true only in the frame the key is
    // released, so one press triggers one scene change.
    if (Application.platform == RuntimePlatform.Android)
    {
      if (Input.GetKeyUp(KeyCode.Escape))
      {
        BackCallBack();
				return;
      }
    }
  }
}
