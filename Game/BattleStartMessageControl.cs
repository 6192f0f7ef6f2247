/*
 * Shows a battle-start banner and then animates it: Init fills the labels, and the Move1, Move2,
 * Move3 chain slides the banner to the centre, then off to the left, then asks the stored
 * SystemLayerMgr to close the message.
 */
using UnityEngine;

public class BattleStartMessageControl : MonoBehaviour {
	
	public UILabel labelRoundValue;
	public UILabel labelRound;

	private SystemLayerMgr SLMgr;

	public void Init(SystemLayerMgr SLMgr, int type,int round)
	{
		this.SLMgr = SLMgr;

		if( type == 1 ) {
			labelRound.text = PPUtil.NSLocalizedString("회전", "경기라운드, 몇회전");
			labelRoundValue.text = round.ToString();
			labelRound.transform.localPosition = new Vector3(labelRound.transform.localPosition.x + 20, labelRound.transform.localPosition.y, labelRound.transform.localPosition.z);
		}else if( type == 2 ) {
			if( round == 1 ) labelRound.text = PPUtil.NSLocalizedString("예선전");
			else if( round == 2 )labelRound.text = PPUtil.NSLocalizedString("본선전");
			else labelRound.text = PPUtil.NSLocalizedString("결승전");

			labelRoundValue.enabled = false;
		}else{
			Debug.Log("@@@ showBattleStartWithType type error:" + type);
			return;
		}
	}
	
	void Move1()
	{
		// Each step names the next one by string in callWhenFinished, so renaming Move2 or Move3
		// silently breaks the chain; Move3 needs Init to have stored SLMgr first.
		TweenPosition tp = TweenPosition.Begin(gameObject, 2.0f, new Vector3(0,0,0) );
		tp.callWhenFinished = "Move2";
	}
	
	void Move2()
	{
		TweenPosition tp = TweenPosition.Begin(gameObject, 0.5f, new Vector3(-640,0,0) );
		tp.callWhenFinished = "Move3";
	
		tp.method = UITweener.Method.EaseOut;
	}
	
	void Move3()
	{
		SLMgr.CloseMessage();
	}
}
