/*
 * Draws one vertical stat gauge from the values given to Init and, if asked, animates it in
 * Update. Init turns each value into a percent of maxValue and then into a fill of 0.083 to 0.917.
 * When addValue shows a recent change, Init puts a coloured total layer behind the main gauge,
 * places a marker line at the start or goal value, and fills in the labels. It leaves start fills,
 * fill changes and delays in fields, which Update spreads over 0.5 seconds scaled by aniSpeed
 * before it reveals the stat-change label. Init must run after Awake, which records the marker's
 * base height.
 */
using UnityEngine;

public class GaugeControl : MonoBehaviour
{
	public UILabel labelStatName;
	public UILabel labelStat;
	public UILabel labelStatChange;
	public UILabel labelGrade;
	public UISprite spriteBG;
	public UIFilledSprite spriteGaugeTotal;
	public UIFilledSprite spriteGauge;
	public UIFilledSprite spriteGaugeBlind;
	public UISprite spriteGaugeAniline;
	public UISprite spriteGaugeEdge;
	public UISprite spriteAddStatUp;
	public UILabel labelAddStatUp;
	public UISprite spriteAddStatDown;
	public UILabel labelAddStatDown;
	
	/// <summary>
	/// Set from Init's isAnimation; Update clears it once the fill tween has used up its time.
	/// </summary>
	private bool isGaugeAnimation = false;
	/// <summary>
	/// Seconds to wait, at the scaled rate, before the fill tween starts.
	/// </summary>
	private float aniDealyTime = 0;
	/// <summary>
	/// Length of the fill tween, 0.5 seconds in every Init branch; each frame adds delta /
	/// gaugeAniTime of the total fill change.
	/// </summary>
	private float gaugeAniTime;
	private float gaugeAniTimeLeft;
	/// <summary>
	/// Change still to apply to spriteGauge over the tween: target fill minus the start fill that
	/// Init set.
	/// </summary>
	private float gaugeAniFillAmount;
	/// <summary>
	/// Same as gaugeAniFillAmount for the total layer; stays 0 unless addValue is nonzero, and then
	/// that layer is not moved.
	/// </summary>
	private float gaugeTotalAniFillAmount;
	
	private bool isStatAddAnimation = false;
	/// <summary>
	/// Seconds before labelStatChange is shown, counted down in Update at the scaled rate.
	/// </summary>
	private float statChangeAniDelayTimeLeft;
	
	/// <summary>
	/// Marker Y recorded in Awake, so Init places the marker relative to this base and not to where
	/// it was last left.
	/// </summary>
	private float spriteGaugeAnilineLocalPositionY;
	/// <summary>
	/// Multiplies elapsed time in Update; a value of 2 halves every delay and the 0.5 second tween.
	/// </summary>
	private float aniSpeed = 1;
	/// <summary>
	/// When false, Update strips the label tween's finish receiver and message before showing the
	/// label.
	/// </summary>
	private bool isWillDestoryLabelStatChange = true;
	
	private void Awake()
	{
		labelStatChange.enabled = false;
		spriteGaugeAnilineLocalPositionY = spriteGaugeAniline.transform.localPosition.y;
	}
	
	public void Init(string statName,
	                 Color statNameColor,
	                 bool isGoalStat,
	                 int maxValue,
	                 int currValue,
	                 int goalValue,
	                 int addValue,
	                 bool isAnimation,
	                 float aniDealyTime = 0f,
	                 int aniStartValue = 0,
	                 int gradeValue = 0,
	                 int statChangeValue = 0,
	                 float statChangeAniDelayTime = 0f,
	                 float aniSpeed = 1f)
	{
		isGaugeAnimation = isAnimation;
		this.aniDealyTime = aniDealyTime;
		this.aniSpeed = aniSpeed;
		
		// Percent of maxValue, capped at 100 but not floored here; with maxValue 0 the float
		// division gives infinity or NaN and does not throw.
		float currFillAmount = (float)currValue * 100 / maxValue;
		
		if (currFillAmount > 100) currFillAmount = 100;
		
		// Keeps the value as passed, before the addValue branch rewrites currValue, for the number
		// label.
		int currShowStat = currValue;
		int currTotal = 0;
		float currTotalFillAmount = 0;
		
		if (addValue != 0)
		{	
			string spriteName = "ui_gauge_green";
			// With a gain the total layer shows the new value and the main gauge the old one
			// beneath it; currValue 60, addValue 20 and max 100 give main 40% (fill 0.4166) and
			// total 60% (fill 0.5834).
			if (addValue > 0)
			{
				currTotal = currValue;
				currValue = currValue - addValue;
				spriteName = "ui_gauge_green";
			}
			else if (addValue < 0)
			{	
				// With a loss the total layer shows the old value, currValue minus a negative
				// addValue, in red, and the main gauge shows the current one.
				currTotal = currValue - addValue;
				spriteName = "ui_gauge_red";
			}
			
			// Recomputed from the rewritten currValue and floored at 0, since subtracting a gain
			// can go below zero.
			currFillAmount = (float)currValue * 100 / maxValue;
			if (currFillAmount > 100)
				currFillAmount = 100;
			else if (currFillAmount < 0)
				currFillAmount = 0;
			
			currTotalFillAmount = ((float)currTotal * 100 / maxValue);
			if (currTotalFillAmount > 100) currTotalFillAmount = 100;
			
			spriteGaugeTotal.spriteName = spriteName;
			spriteGaugeTotal.invert = false;
			// Animated layers start empty at 0.083 or at the start value's fill; for a value below
			// aniStartValue the layer is inverted and starts at one minus that fill.
			if (isAnimation)
			{
				if (aniStartValue == 0)
				{
					spriteGaugeTotal.fillAmount = 0.083f;
				}
				else
				{
					spriteGaugeTotal.fillAmount = 0.083f;
					if (currValue >= aniStartValue)
						spriteGaugeTotal.fillAmount = 0.01f * (8.3f + 0.834f * ((float)aniStartValue * 100 / maxValue));
					else
					{
						spriteGaugeTotal.invert = true;
						spriteGaugeTotal.fillAmount = 0.01f * (100 - (8.3f + 0.834f * ((float)aniStartValue * 100 / maxValue)));
					}
				}
			}
			else
			{
				// Without animation the layer goes straight to its final fill, where 0% maps to
				// 0.083 and 100% to 0.917.
				spriteGaugeTotal.fillAmount = 0.01f * (8.3f + 0.834f * currTotalFillAmount);
			}
		}
		else
		{
			spriteGaugeTotal.enabled = false;
		}
		
		// Blue without a start value, green when the value reached or passed aniStartValue, red
		// when it fell below.
		string spriteNameGauge = "ui_gauge_blue";
		if (aniStartValue == 0)
		{
			spriteNameGauge = "ui_gauge_blue";
		}
		else if (currValue >= aniStartValue)
		{
			spriteNameGauge = "ui_gauge_green";
		}
		else
		{
			spriteNameGauge = "ui_gauge_red";
		}
		
		spriteGauge.spriteName = spriteNameGauge;
		spriteGauge.invert = false;
		if (isAnimation == true)
		{
			if (aniStartValue == 0)
			{
				spriteGauge.fillAmount = 0.083f;
			}
			else
			{
				spriteGauge.fillAmount = 0.083f;
				if (currValue >= aniStartValue)
					spriteGauge.fillAmount = 0.01f * (8.3f + 0.834f * ((float)aniStartValue * 100 / maxValue));
				else
				{
					spriteGauge.invert = true;
					spriteGauge.fillAmount = 0.01f * (100 - (8.3f + 0.834f * ((float)aniStartValue * 100 / maxValue)));
				}
			}
		}
		else
		{
			spriteGauge.fillAmount = 0.01f * (8.3f + 0.834f * currFillAmount);
		}
		
		// The blind copies the main gauge's starting fill and direction, and Update never moves
		// it, so it stays at the start mark.
		if (aniStartValue != 0)
		{
			spriteGaugeBlind.spriteName = "ui_gauge_bg";
			spriteGaugeBlind.invert = !(currValue >= aniStartValue);
			spriteGaugeBlind.fillAmount = spriteGauge.fillAmount;
		}
		else
		{
			spriteGaugeBlind.enabled = false;
		}
		
		if (aniStartValue != 0)
		{
			// The start marker offset runs from -15 at 0 to +15 at maxValue.
			float locateY = -15 + 30 * ((float)aniStartValue / (float)maxValue);
			spriteGaugeAniline.spriteName = "ui_gauge_line";
			spriteGaugeAniline.transform.localPosition = new Vector3(spriteGaugeAniline.transform.localPosition.x, spriteGaugeAnilineLocalPositionY + locateY, spriteGaugeAniline.transform.localPosition.z);
		}
		else if (isGoalStat == true)
		{
			// The goal marker runs from -30 to +30, so a goal of 50 out of 100 sits at the base
			// height.
			float locateY = -30 + 60 * ((float)goalValue / (float)maxValue);
			spriteGaugeAniline.spriteName = "ui_gauge_line";
			spriteGaugeAniline.transform.localPosition = new Vector3(spriteGaugeAniline.transform.localPosition.x, spriteGaugeAnilineLocalPositionY + locateY, spriteGaugeAniline.transform.localPosition.z);
		}
		else
		{
			spriteGaugeAniline.enabled = false;
		}
		
		// Each fill change is target fill minus the fill just set, with the complement target for
		// the inverted case; Update applies them only while isGaugeAnimation is set.
		if (addValue != 0)
		{
			if (aniStartValue == 0)
			{
				gaugeTotalAniFillAmount = 0.01f * (8.3f + 0.834f * currTotalFillAmount) - spriteGaugeTotal.fillAmount;
			}
			else
			{
				if (currValue >= aniStartValue)
				{
					gaugeTotalAniFillAmount = 0.01f * (8.3f + 0.834f * currTotalFillAmount) - spriteGaugeTotal.fillAmount;
				}
				else
				{
					gaugeTotalAniFillAmount = 0.01f * (100 - (8.3f + 0.834f * currTotalFillAmount)) - spriteGaugeTotal.fillAmount;
				}
			}
		}
		
		if (aniStartValue == 0)
		{
			gaugeAniTime = gaugeAniTimeLeft = 0.5f;
			gaugeAniFillAmount = 0.01f * (8.3f + 0.834f * currFillAmount) - spriteGauge.fillAmount;
		}
		else
		{
			if (currValue >= aniStartValue)
			{
				gaugeAniTime = gaugeAniTimeLeft = 0.5f;
				gaugeAniFillAmount = 0.01f * (8.3f + 0.834f * currFillAmount) - spriteGauge.fillAmount;
			}
			else
			{
				gaugeAniTime = gaugeAniTimeLeft = 0.5f;
				gaugeAniFillAmount = 0.01f * (100 - (8.3f + 0.834f * currFillAmount)) - spriteGauge.fillAmount;
			}
		}
		
		string spriteNameGaugeEdge = "ui_gauge_edge";
		if (isGoalStat == true)
		{
			spriteNameGaugeEdge = "ui_gauge_edge1";
		}
		else
		{
			spriteNameGaugeEdge = "ui_gauge_edge";
		}
		spriteGaugeEdge.spriteName = spriteNameGaugeEdge;
		
		// The number label is shown only without a start value, and then shows the value as passed
		// in.
		if (aniStartValue == 0)
		{
			int currShowDirection = currShowStat;
			if (aniStartValue != 0) currShowDirection = currShowDirection - aniStartValue;
			labelStat.text = (currShowDirection < 0 ? "-" : string.Empty) + currShowDirection;
		}
		else
		{
			labelStat.text = string.Empty;
		}
		
		if (addValue !=0)
		{
			// Positive values get a plus sign; negative ones already carry a minus sign from int
			// formatting.
			string strAddValue = (addValue > 0 ? "+" : string.Empty) + addValue;
			
			if (addValue > 0)
			{
				spriteAddStatDown.enabled = false;
				labelAddStatDown.enabled = false;
				// Shifts the up marker by minus half the background's Y scale plus that scale
				// times the main gauge fill, placing it at the top of the main gauge; scale 200 at
				// 40% gives -100 + 83.3.
				spriteAddStatUp.transform.localPosition = new Vector3(spriteAddStatUp.transform.localPosition.x, spriteAddStatUp.transform.localPosition.y - spriteBG.transform.localScale.y / 2 + spriteBG.transform.localScale.y * 0.01f * (8.3f + 0.834f * currFillAmount), spriteAddStatUp.transform.localPosition.z);
				labelAddStatUp.text = strAddValue;
				labelAddStatUp.transform.localPosition = new Vector3(labelAddStatUp.transform.localPosition.x, labelAddStatUp.transform.localPosition.y - spriteBG.transform.localScale.y / 2 + spriteBG.transform.localScale.y * 0.01f * (8.3f + 0.834f * currFillAmount), labelAddStatUp.transform.localPosition.z);
			}
			else if (addValue < 0)
			{
				spriteAddStatUp.enabled = false;
				labelAddStatUp.enabled = false;
				spriteAddStatDown.transform.localPosition = new Vector3(spriteAddStatDown.transform.localPosition.x, spriteAddStatDown.transform.localPosition.y - spriteBG.transform.localScale.y / 2 + spriteBG.transform.localScale.y * 0.01f * (8.3f + 0.834f * currFillAmount), spriteAddStatDown.transform.localPosition.z);
				labelAddStatDown.text = strAddValue;
				labelAddStatDown.transform.localPosition = new Vector3(labelAddStatDown.transform.localPosition.x, labelAddStatDown.transform.localPosition.y - spriteBG.transform.localScale.y / 2 + spriteBG.transform.localScale.y * 0.01f * (8.3f + 0.834f * currFillAmount), labelAddStatDown.transform.localPosition.z);
			}
		}
		else
		{
			spriteAddStatUp.enabled = false;
			labelAddStatUp.enabled = false;
			spriteAddStatDown.enabled = false;
			labelAddStatDown.enabled = false;
		}
		
		if (statNameColor != Color.white)
		{
			// A non-white colour is wrapped in PPUtil's colour markup; in both branches the
			// label's X scale is set from the name length.
			labelStatName.text = PPUtil.GetUILabelColorString(statNameColor) + statName + PPUtil.GetUILabelColorCloseString();
			labelStatName.transform.localScale = PPUtil.SetUILabelTextScaleX(labelStatName.transform.localScale, statName.Length);
		}
		else
		{
			labelStatName.text = statName;
			labelStatName.transform.localScale = PPUtil.SetUILabelTextScaleX(labelStatName.transform.localScale, statName.Length);
		}
		
		// Grades outside 1 to 5, including the default 0, hide the grade label.
		if (gradeValue >= 1 && gradeValue <= 5)
		{
			labelGrade.text = gradeValue.ToString();
		}
		else
		{
			labelGrade.enabled = false;
		}
		
		
		if (statChangeValue != 0)
		{
			isStatAddAnimation = true;
			statChangeAniDelayTimeLeft = statChangeAniDelayTime;
			
			if (statChangeValue < 0)
			{
				// Drops swap in the red digit font loaded from Resources; gains keep the label's
				// current font.
				GameObject go = Resources.Load("Font/ui_common_digit_red") as GameObject;
				labelStatChange.font = go.GetComponent<UIFont>();
			}
			
			labelStatChange.text = (statChangeValue > 0 ? "+" : string.Empty) + statChangeValue;
			// Kept hidden until Update has counted down statChangeAniDelayTime.
			labelStatChange.enabled = false;
			// Only an animated gauge with a start value gets false, which makes Update strip the
			// label tween's finish callback.
			if (aniStartValue != 0 && isAnimation == true)
			{
				isWillDestoryLabelStatChange = false;
			}
			else
			{
				isWillDestoryLabelStatChange = true;
			}
		}
		else
		{
			labelStatChange.enabled = false;
		}
	}
	
	private void Update()
	{
		if (isGaugeAnimation == true)
		{
			float delta = Time.deltaTime * aniSpeed;
			
			if (aniDealyTime > 0)
			{
				aniDealyTime = aniDealyTime - delta;
				// The return also skips the stat-change countdown below, so that delay only starts
				// running once aniDealyTime has elapsed.
				return;
			}
			else if (gaugeAniTimeLeft > 0)
			{
				gaugeAniTimeLeft = gaugeAniTimeLeft - delta;
				
				if (gaugeAniTimeLeft < 0)
				{
					// On the last frame delta is cut to the time that was left, so the steps add
					// up to exactly the full fill change; 0.02 left and a 0.05 step give -0.03, so
					// only 0.02 is used.
					delta = delta + gaugeAniTimeLeft;
					isGaugeAnimation = false;
				}

				if (gaugeAniFillAmount != 0)
				{
					spriteGauge.fillAmount += gaugeAniFillAmount * (delta / gaugeAniTime);
				}
				
				if (gaugeTotalAniFillAmount != 0)
				{
					spriteGaugeTotal.fillAmount += gaugeTotalAniFillAmount * (delta / gaugeAniTime);
				}
			}
		}
		
		
		if (isStatAddAnimation == true)
		{
			float delta = Time.deltaTime * aniSpeed;
			// A negative starting delay never enters this branch, so the label stays hidden.
			if (statChangeAniDelayTimeLeft >= 0)
			{
				statChangeAniDelayTimeLeft = statChangeAniDelayTimeLeft - delta;
				if (statChangeAniDelayTimeLeft <= 0)
				{
					if (isWillDestoryLabelStatChange == false)
					{
						// Leaves the tween with no finish receiver or message name before the
						// label is shown.
						labelStatChange.GetComponent<TweenPosition>().eventReceiver = null;
						labelStatChange.GetComponent<TweenPosition>().callWhenFinished = string.Empty;
						
					}
					labelStatChange.enabled = true;
					// Scale the label tween so it matches the animation speed
					labelStatChange.GetComponent<TweenPosition>().duration = labelStatChange.GetComponent<TweenPosition>().duration / aniSpeed;
					
					isStatAddAnimation = false;
				}
			}
		}
	}
}
