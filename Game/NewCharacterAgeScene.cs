/*
 * Drives the child-age step of character creation: one of five ages, 13 to 17, is picked and kept
 * in MainGameData.Instance.new_actorAgeIndex as 0 to 4. Start localizes the labels and replays the
 * stored index through the matching ClickAge method. That method highlights the age's sprite,
 * refreshes the gauge and year label, and swaps the preview actor's idle animation only when the
 * age group changes. The ok and back callbacks load the next or previous creation scene, and the
 * Android back key takes the back path.
 */
using UnityEngine;

public class NewCharacterAgeScene : MonoBehaviour
{
	int _currActorType = 0;
	public UISprite[] AgeSprite;
	public UILabel yearLabel;
	public UISprite[] guageOn;
	public saoActor_Control actor;
	public UILabel howoldLabel;
	public UILabel careLabel;
	public UILabel maxcareLabel;
	
	public UILabel ageLabel;
	
	public UILabel age13label;
	public UILabel age14label;
	public UILabel age15label;
	public UILabel age16label;
	public UILabel age17label;
	public UILabel age18label;
	
	public UILabel age1;
	public UILabel age2;
	public UILabel age3;
	public UILabel age4;
	public UILabel age5;
	
	/// <summary>
	/// Lights the gauge slots at or after the stored index and shows the remaining years as 5 minus
	/// it; for index 2 (age 15), slots 2 to 4 light and the label reads 3.
	/// </summary>
	void Updateguage()
	{
		for(int i=0; i<5; i++)
		{
			if(MainGameData.Instance.new_actorAgeIndex <= i)
				guageOn[i].enabled = true;
			
			else guageOn[i].enabled = false;
		}
		yearLabel.text = string.Format(PPUtil.NSLocalizedString("{0:d}년", string.Empty), 5 - MainGameData.Instance.new_actorAgeIndex);
	}
	
	void Start()
	{
		BundleLoader.Instance.ReleaseAllHandles();
		
		howoldLabel.text = PPUtil.NSLocalizedString("아이는 몇살입니까?", string.Empty);
		careLabel.text = PPUtil.NSLocalizedString("보육기간:", string.Empty);
		maxcareLabel.text = PPUtil.NSLocalizedString("※ 아이는 18세가 되는 날까지 돌보게 됩니다 ※", string.Empty);
		
		ageLabel.text = PPUtil.NSLocalizedString("나이", string.Empty);
		age13label.text = PPUtil.NSLocalizedString("13살", string.Empty);
		age14label.text = PPUtil.NSLocalizedString("14살", string.Empty);
		age15label.text = PPUtil.NSLocalizedString("15살", string.Empty);
		age16label.text = PPUtil.NSLocalizedString("16살", string.Empty);
		age17label.text = PPUtil.NSLocalizedString("17살", string.Empty);
		age18label.text = PPUtil.NSLocalizedString("18살", string.Empty);
		
		age1.text = PPUtil.NSLocalizedString("살",string.Empty);
		age2.text = PPUtil.NSLocalizedString("살",string.Empty);
		age3.text = PPUtil.NSLocalizedString("살",string.Empty);
		age4.text = PPUtil.NSLocalizedString("살",string.Empty);
		age5.text = PPUtil.NSLocalizedString("살",string.Empty);
		
		PPUtil.AddPanelLetterBoxLayer(gameObject);
	
		// Restores an earlier choice, and any stored value outside 1 to 4, including 0, falls to
		// age 13. The actor type written after each ClickAge call matches the group that call
		// sets. The lines after the branch always reposition the actor and restart its idle once,
		// even when the call skipped that.
		if(MainGameData.Instance.new_actorAgeIndex == 1)
		{
			ClickAge14();
			actor.mLastActorAniType = eActorAniType.AGE13;
		}
		else if(MainGameData.Instance.new_actorAgeIndex == 2)
		{
			ClickAge15();
			actor.mLastActorAniType = eActorAniType.AGE15;
		}
		else if(MainGameData.Instance.new_actorAgeIndex == 3)
		{
			ClickAge16();
		    actor.mLastActorAniType = eActorAniType.AGE15;
		}
		else if(MainGameData.Instance.new_actorAgeIndex == 4)
		{
			ClickAge17();
			actor.mLastActorAniType = eActorAniType.AGE17;
		}
		else
		{
			ClickAge13();
			actor.mLastActorAniType = eActorAniType.AGE13;
		}
		
		Updateguage();
		actor.gameObject.transform.localPosition = new Vector3(-78f, 100f, -16f);
		actor.DoSimpleIdle();
	}
	
	void updateAgeInfo()
	{
		int tempType = 0;
		
		tempType = 0;
		
		if(tempType != _currActorType)
		{
			_currActorType = tempType;
		}
	}
	
	/// <summary>
	/// Each ClickAge method follows the same steps: stop every sprite's TweenColor and set its
	/// alpha to 0, re-enable only the chosen sprite's tween, store the index, and refresh the
	/// gauge. Ages 13 and 14 share AGE13, 15 and 16 share AGE15, and 17 uses AGE17, so switching
	/// between 13 and 14 leaves the actor untouched.
	/// </summary>
	void ClickAge13()
	{
		for(int i=0; i<AgeSprite.Length; i++)
		{
			AgeSprite[i].gameObject.GetComponent<TweenColor>().enabled = false;
			AgeSprite[i].color = new Color(255f, 255f, 255f, 0f);
		}
		
		AgeSprite[0].gameObject.GetComponent<TweenColor>().enabled = true;
		
		MainGameData.Instance.new_actorAgeIndex = 0;
		
		Updateguage();
		
		// Skips the reset when the actor already shows this group, so the idle is not restarted on
		// every tap within a group.
		if (actor.mLastActorAniType != eActorAniType.AGE13) {
			actor.mLastActorAniType = eActorAniType.AGE13;
			actor.gameObject.transform.localPosition = new Vector3(-78f, 100f, -16f);
			actor.DoSimpleIdle();
		}
	}
	
	void ClickAge14()
	{
		for(int i=0; i<AgeSprite.Length; i++)
		{
			AgeSprite[i].gameObject.GetComponent<TweenColor>().enabled = false;
			AgeSprite[i].color = new Color(255f, 255f, 255f, 0f);
		}
		
		AgeSprite[1].gameObject.GetComponent<TweenColor>().enabled = true;
		
		MainGameData.Instance.new_actorAgeIndex = 1;
		
		Updateguage();
		
		if (actor.mLastActorAniType != eActorAniType.AGE13) {
			actor.mLastActorAniType = eActorAniType.AGE13;
			actor.gameObject.transform.localPosition = new Vector3(-78f, 100f, -16f);
			actor.DoSimpleIdle();
		}
	}
	
	void ClickAge15()
	{
		for(int i=0; i<AgeSprite.Length; i++)
		{
			AgeSprite[i].gameObject.GetComponent<TweenColor>().enabled = false;
			AgeSprite[i].color = new Color(255f, 255f, 255f, 0f);
		}
		
		AgeSprite[2].gameObject.GetComponent<TweenColor>().enabled = true;
		
		MainGameData.Instance.new_actorAgeIndex = 2;
		
		Updateguage();
		
		if (actor.mLastActorAniType != eActorAniType.AGE15) {
			actor.mLastActorAniType = eActorAniType.AGE15;
			actor.gameObject.transform.localPosition = new Vector3(-78f, 100f, -16f);
			actor.DoSimpleIdle();
		}
	}
	
	void ClickAge16()
	{
		for(int i=0; i<AgeSprite.Length; i++)
		{
			AgeSprite[i].gameObject.GetComponent<TweenColor>().enabled = false;
			AgeSprite[i].color = new Color(255f, 255f, 255f, 0f);
		}
		
		AgeSprite[3].gameObject.GetComponent<TweenColor>().enabled = true;
		
		MainGameData.Instance.new_actorAgeIndex = 3;
		
		Updateguage();
		
		if (actor.mLastActorAniType != eActorAniType.AGE15) {
			actor.mLastActorAniType = eActorAniType.AGE15;
			actor.gameObject.transform.localPosition = new Vector3(-78f, 100f, -16f);
			actor.DoSimpleIdle();
		}
	}
	
	void ClickAge17()
	{
		for(int i=0; i<AgeSprite.Length; i++)
		{
			AgeSprite[i].gameObject.GetComponent<TweenColor>().enabled = false;
			AgeSprite[i].color = new Color(255f, 255f, 255f, 0f);
		}
		
		AgeSprite[4].gameObject.GetComponent<TweenColor>().enabled = true;
		
		MainGameData.Instance.new_actorAgeIndex = 4;
		
		Updateguage();
		
		if (actor.mLastActorAniType != eActorAniType.AGE17) {
			actor.mLastActorAniType = eActorAniType.AGE17;
			actor.gameObject.transform.localPosition = new Vector3(-78f, 100f, -16f);
			actor.DoSimpleIdle();
		}
	}

	void OkCallBack()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterTalentScene");
	}
	
	void BackCallBack()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterJobScene");
	}
	
	/// <summary>
	/// Only on Android, releasing Escape (the hardware back key) returns to the job scene, the same
	/// as the back button.
	/// </summary>
	void Update()
	{
		if ( Application.platform == RuntimePlatform.Android
			&& Input.GetKeyUp(KeyCode.Escape))
		{
			BackCallBack();
			return;
		}
	}

	
}
