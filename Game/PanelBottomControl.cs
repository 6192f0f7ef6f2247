/*
 * Keeps the bottom status panel in step with the actor and mission data held by MainGameData.
 * Awake fills in the gold, the name and the title once. Update then polls the data every frame and
 * rewrites each label only when its value differs from the copy cached in a last* field, so
 * unchanged values cost no text or font work. Gold is not shown at once but counted toward the
 * real amount in steps, and several labels are squeezed horizontally by text length to fit. The
 * panel switches between a mission view and a job-and-grade view depending on whether a mission is
 * active.
 */
using UnityEngine;
using System;


public class PanelBottomControl : MonoBehaviour
{
	public UILabel labelTitle;
	public UILabel labelName;
	public UILabel labelAge;
	public GameObject groupJob;
	public UILabel labelGradeType1;		// z.B A+
	public UILabel labelGradeType2;		// z.B 100

	public UILabel labelJob;
	public GameObject groupMission;
	public UILabel labelMission;

	public UILabel labelGold;
	
	// Stamina(Stress)
	public UILabel labelStress;
	public UILabel labelStressSlash;
	public UILabel labelStressMax;
	public GameObject statGaugeStress;
	
	// 강제 엔딩 시간
	public UILabel labelForceEnding;		// 강제 엔딩 시간이 24일 남았습니다

	public UILabel labelRuby;
	
	PPActor actor;
	PPMission mission;
	
	int lastForceEndingIndex = -1;
	/// <summary>
	/// These caches start at -1 so that the first Update finds a difference and fills the stress
	/// and age labels.
	/// </summary>
	int lastStressValueCurrent= -1;
	int lastStressValueMax = -1;
	eActorStatus lastActorStatus = eActorStatus._End;
	int lastActorAge = -1;
	int lastActorEndingIndex = -1;
	
	/// <summary>
	/// Both flags start true, so whichever view applies on the first frame triggers its switch;
	/// after that exactly one of them is true.
	/// </summary>
	bool isShowMission = true;
	bool isShowGrade = true;
	string lastGradeType1 = string.Empty;
	int lastGradeType2 = -1;
	
	/// <summary>
	/// lastGameGold is the amount currently displayed, and gameGold is the real amount it counts
	/// toward.
	/// </summary>
	int lastGameGold;
	int gameGold;
	/// <summary>
	/// Seconds left before the next counting step. It starts at 0, so the first step happens on the
	/// first frame a difference is seen; later steps come every updateGoldDelayMax seconds.
	/// </summary>
	float updateGoldDelay;
	private const float updateGoldDelayMax = 0.03f;

	int lastGameRuby;

	/// <summary>
	/// Indexed by (int)eActorStatus, so the entries must stay in the enum's order and count.
	/// </summary>
	string[] statusStringArr = new string[]{		// 행복한, 더위에 지친, 추위에 떠는, 병에 걸린, 집나간, 불량스러운, 통통해진, 세상에서 제일 잘난척하는, 공주인줄 착각하는, 아리송아리송
		PPUtil.NSLocalizedString("행복한", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("더위에 지친", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("추위에 떠는", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("병에 걸린", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("집나간", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("불량스러운", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("통통해진", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("세상에서 제일 잘난척하는", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("공주인줄 착각하는", "캐릭터 수식어. 예)행복한 홍길동"),
		PPUtil.NSLocalizedString("아리송아리송", "캐릭터 수식어. 예)행복한 홍길동"),
	};

	void Awake()
	{
		actor = MainGameData.Instance.actor;
		mission = MainGameData.Instance.mission;

		lastGameGold = gameGold = MainGameData.Instance.actor.gameGold;
		labelGold.text = lastGameGold.ToString();

		SetGoldStringScale();

		labelName.text = actor.actorName;
		
		// Seeds the title from lastGameActorStatus, while Update compares against
		// currentGameActorStatus, so the title is redrawn only once the two differ.
		lastActorStatus = MainGameData.Instance.actor.lastGameActorStatus;
		labelTitle.text = "[" + statusStringArr[(int)lastActorStatus] + "]";
		SetLabelTitleScale();
	}

	/// <summary>
	/// Moves the displayed gold one step toward the real amount per delay period. The step is the
	/// largest of 1,000,000, 100,000, 10,000, 1,000, 100 and 10 that the gap strictly exceeds, else
	/// 1. A gap of 250 goes down by 100 twice, then by 10 four times, then by 1 ten times, so large
	/// changes settle in few steps.
	/// </summary>
	void updateGoldAnimation()
	{
		gameGold = MainGameData.Instance.actor.gameGold;

		if (lastGameGold == gameGold)
		{
			return;
		}

		// The timer only runs while the values differ, and during counting the label is rewritten
		// every frame even when no step was taken.
		updateGoldDelay -= Time.deltaTime;
		
		if (updateGoldDelay <= 0)
		{
			updateGoldDelay = updateGoldDelayMax;

			if (lastGameGold > gameGold)
			{
				if (lastGameGold - gameGold > 1000000)
				{
					lastGameGold -= 1000000;
				}
				else if (lastGameGold - gameGold > 100000)
				{
					lastGameGold -= 100000;
				}
				else if (lastGameGold - gameGold > 10000)
				{
					lastGameGold -= 10000;
				}
				else if (lastGameGold - gameGold > 1000)
				{
					lastGameGold -= 1000;
				}
				else if (lastGameGold - gameGold > 100)
				{
					lastGameGold -= 100;
				}
				else if (lastGameGold - gameGold > 10)
				{
					lastGameGold -= 10;
				}
				else
				{
					lastGameGold -= 1;
				}
			}
			else if (lastGameGold < gameGold)
			{
				// 방어코드
				if (gameGold - lastGameGold > 1000000)
				{
					lastGameGold += 1000000;
				}
				else if (gameGold - lastGameGold > 100000)
				{
					lastGameGold += 100000;
				}
				else if (gameGold - lastGameGold > 10000)
				{
					lastGameGold += 10000;
				}
				else if (gameGold - lastGameGold > 1000)
				{
					lastGameGold += 1000;
				}
				else if (gameGold - lastGameGold > 100)
				{
					lastGameGold += 100;
				}
				else if (gameGold - lastGameGold > 10)
				{
					lastGameGold += 10;
				}
				else
				{
					lastGameGold += 1;
				}
			}
		}

		labelGold.text = lastGameGold.ToString();

		SetGoldStringScale();
	}

	/// <summary>
	/// Narrows the gold label's x scale as the digit count grows: 1,000,000 and up uses 37.2,
	/// 100,000 to 999,999 uses 42, and anything smaller uses 51. The height stays 51.
	/// </summary>
	void SetGoldStringScale()
	{
		if (lastGameGold > 999999)
		{
			labelGold.transform.localScale = new Vector3(37.2f, 51, 1);
		}
		else if (lastGameGold > 99999)
		{
			labelGold.transform.localScale = new Vector3(42, 51, 1);
		}
		else
		{
			labelGold.transform.localScale = new Vector3(51, 51, 1);
		}

	}
	
	/// <summary>
	/// Picks the title's x scale from its length, including the two brackets: 11 gives 20.4, 12
	/// gives 18.72, 13 gives 17.28, 14 or more gives 16.8, and 10 or fewer keep 24.
	/// </summary>
	void SetLabelTitleScale()
	{
		if (labelTitle.text.Length == 11)			//[세상에서 제일 잘난척하는] 세상에서-17 제일-14 잘난척-14 하는-15
		{
			labelTitle.transform.localScale = new Vector3(20.4f, 24, 1);
		}
		else if (labelTitle.text.Length == 12)		//[공주인줄 착각하는]       공주인줄-16 착각하는-13
		{
			labelTitle.transform.localScale = new Vector3(18.72f, 24, 1);
		}
		else if (labelTitle.text.Length == 13)		//[[추위에 떠는]		7
		{
			labelTitle.transform.localScale = new Vector3(17.28f, 24, 1);
		}
		else if (labelTitle.text.Length >= 14)
		{
			labelTitle.transform.localScale = new Vector3(16.8f, 24, 1);
		}
		else
		{
			labelTitle.transform.localScale = new Vector3(24, 24, 1);
		}
	}
	
	void Update()
	{
		// Re-read every frame so the panel follows whatever objects MainGameData currently holds.
		actor = MainGameData.Instance.actor;
		mission = MainGameData.Instance.mission;

		updateGoldAnimation();
		
		// stress
		int stressValue = actor.GetAbility(eStat.aStress);
		int maxStressValue = actor.GetAbility(eStat.aStamina);
		if (lastStressValueCurrent != stressValue || lastStressValueMax != maxStressValue)
		{
			lastStressValueCurrent = stressValue;
			lastStressValueMax = maxStressValue;

			float stressPercent = 0.0f;
			// With stress 30 and stamina 60 this gives 50.0; a stamina of 0 leaves the percentage
			// at 0.
			if (maxStressValue > 0)
			{
				stressPercent = (stressValue * 100.0f) / maxStressValue;		// 체력이 '0' 인경우가 있어서
			}
			
			labelStress.text = stressValue.ToString();
			labelStressMax.text = maxStressValue.ToString();

			GameObject fontObj;
			if (stressValue < maxStressValue)
			{
				// Yellow digits while stress is below stamina, red once it reaches or passes it.
				fontObj = Resources.Load("Font/ui_common_digit_yellow") as GameObject;
			}
			else
			{
				fontObj = Resources.Load("Font/ui_common_digit_red") as GameObject;
			}
			UIFont font = fontObj.GetComponent<UIFont>();
			labelStress.font = font;
			labelStressSlash.font = font;
			labelStressMax.font = font;
			fontObj = null;

			// The cast applies before the multiply, so 57.8 percent passes 570 of 1000 and the
			// fraction is dropped.
			statGaugeStress.GetComponent<GaugeControl>().Init(string.Empty, Color.white, true, 1400, 
				(int)stressPercent * 10, 1000, // 그라데이션 체력관련 수정
				0, false, 0, 0, 0, 0, 0, 0);
			
			string spriteName;
			// Below 50 is green, 50 up to below 100 is yellow, and 100 or more is red, so the 50.0
			// example above shows yellow.
			if (stressPercent < 50.0f)
			{
				spriteName = "ui_gauge_green";
			}
			else if (stressPercent < 100.0f)
			{
				spriteName = "ui_gauge_yellow";
			}
			else
			{
				spriteName = "ui_gauge_red";
			}
			statGaugeStress.GetComponent<GaugeControl>().spriteGauge.spriteName = spriteName;
		}

		eActorStatus actorStatus = MainGameData.Instance.actor.currentGameActorStatus;
		
		if (lastActorStatus != actorStatus)
		{
			lastActorStatus = actorStatus;
			string label = "[" + statusStringArr[(int)actorStatus] + "]";
			labelTitle.text = label;
			SetLabelTitleScale();
		}

		if (lastActorAge != actor.GetAge())
		{
			lastActorAge = actor.GetAge();
			labelAge.text = actor.GetAge().ToString();
		}

		// 미션 영역
		if (!mission.IsMissionEmpty())		
		{
			// Runs only on the switch into the mission view, so the mission text is set once per
			// switch and not refreshed while the view stays up.
			if (isShowGrade)
			{
				groupJob.SetActiveRecursively(false);
				groupMission.SetActiveRecursively(true);
				
				isShowGrade = false;
				isShowMission = true;
				
				labelMission.text = mission.GetMissionExplain();
			}
		}
		else	// 미션이 없을 때
		{
			if (isShowMission)
			{
				groupJob.SetActiveRecursively(true);
				groupMission.SetActiveRecursively(false);
				
				isShowGrade = true;
				isShowMission = false;
			}
			
			// job
			if (lastActorEndingIndex != actor.actorEndingIndex)
			{
				lastActorEndingIndex = actor.actorEndingIndex;
				
				// The job name is fetched only when actorEndingIndex changes. Its x scale follows
				// its length: 9 gives 21.6, 10 gives 20.4, 12 gives 19.2, 14 or more gives 18, and
				// any other length keeps 28.
				labelJob.text = MainGameData.Instance.GetEndingGoalName(actor.actorEndingIndex);
				
				if (labelJob.text.Length == 9) //짝짝이 짝사랑
				{
					labelJob.transform.localScale = new Vector3(21.6f, 28, 1);
				}
				else if (labelJob.text.Length == 10) //짝짝이 짝사모의 적(12)
				{
					labelJob.transform.localScale = new Vector3(20.4f, 28, 1);
				}
				else if (labelJob.text.Length == 12) //(14)
				{
					labelJob.transform.localScale = new Vector3(19.2f, 28, 1);
				}
				else if (labelJob.text.Length >= 14) //(19)
				{
					labelJob.transform.localScale = new Vector3(18, 28, 1);
				}
				else
				{
					labelJob.transform.localScale = new Vector3(28, 28, 1);
				}
			}
			
			string gradeType1 = string.Empty;
			int gradeType2 = 1;
			// The grade text and number come back through ref arguments every frame. Each label is
			// rewritten only when its own part changed, and the text is wrapped in brackets.
			MainGameData.GetEndingGradeString(actor, ref gradeType1, ref gradeType2);
			if (!lastGradeType1.Equals(gradeType1))
			{
				lastGradeType1 = gradeType1;
				labelGradeType1.text = "[" + gradeType1 + "]";
			}
			
			if (lastGradeType2 != gradeType2)
			{
				lastGradeType2 = gradeType2;
				labelGradeType2.text = gradeType2.ToString();
			}
		}
		
		// lastGameRuby starts at 0, so a ruby count of 0 leaves the label as it was set up in the
		// scene.
		if (lastGameRuby != actor.gameRuby)
		{
			lastGameRuby = actor.gameRuby;
			labelRuby.text = lastGameRuby.ToString();
		}
	}
}
