/*
 * Builds the evaluation page for the actor's current ending: the goal name, a row of difficulty
 * stars, one or two condition blocks with an optional ruby reward, the current grade and a set of
 * stat gauges. Awake caches MainGameData and its actor, calls UpdateContent once, and then hides
 * the cheat buttons and the ruby slash. Everything UpdateContent creates goes into one child
 * container, so a rebuild only has to destroy that object. The grade labels and ruby widgets are
 * scene-assigned fields that are updated in place instead.
 */
using UnityEngine;

public class StatusEstimation : MonoBehaviour {
	
	private MainGameData _game;
	private PPActor _actor;

	/// <summary>
	/// Template cloned once per difficulty star; its own z is reused for every copy.
	/// </summary>
	public GameObject spriteStarRed;							// 초기화

	public UILabel labelGrade;									// 초기화
	public UILabel labelGradeType;								// 초기화
	public UILabel labelGradeLabel;								// 초기화

	public GameObject buttonCheatON;
	public GameObject[] buttonCheats;

	public UILabel labelRuby;
	public UISprite spriteRuby;
	public UILabel lableRubySlash;

	/// <summary>
	/// Parent of every object UpdateContent creates, replaced on each call so old labels, stars and
	/// gauges go away together.
	/// </summary>
	private GameObject gameObjectsForRefresh;

	int tempStatIndex = -1;
	
	#region Monobehavior Functions
	// Use this for initialization
	void Awake () {
		
		_game = MainGameData.Instance;
		_actor = MainGameData.Instance.actor;

		UpdateContent();
		
		buttonCheatON.SetActiveRecursively(false);
		foreach( GameObject go in buttonCheats ) {
			go.SetActiveRecursively(false);
		}
		
		lableRubySlash.enabled = false;
	}

	#endregion

	#region Functions
	/// <summary>
	/// Rebuilds from scratch on each call: the old container is destroyed, then a new one is
	/// parented under this object at zero offset and unit scale.
	/// </summary>
	void UpdateContent()
	{
		if (gameObjectsForRefresh != null) {
			Destroy(gameObjectsForRefresh);
			gameObjectsForRefresh = null;
		}
		
		if (gameObjectsForRefresh == null) {
			gameObjectsForRefresh = new GameObject();
			gameObjectsForRefresh.transform.parent = this.gameObject.transform;
			gameObjectsForRefresh.transform.localPosition = Vector3.zero;
			gameObjectsForRefresh.transform.localScale = Vector3.one;
		}
		
		GameObject goprea_statGauge = Resources.Load("Gauge/statGauge") as GameObject;
		
		// The goal entry for the actor's ending index drives the stars, the conditions and the
		// gauge highlighting; the cast assumes endingGoalArray holds CEndingGoalItem objects.
		CEndingGoalItem temp = (CEndingGoalItem)_game.endingGoalArray[_actor.actorEndingIndex];

		PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, PPUtil.NSLocalizedString("[장래희망]"), new Vector2(87.5f, 405), new Vector2(0.5f,0.5f), 12);
		PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, _game.GetEndingGoalName(_actor.actorEndingIndex), new Vector2(87.5f, 390 - 5), new Vector2(0.5f,0.5f), 15);

		float startX = -169f;
		float starY = 224;
		float starGap = 48;
		
		int gradeCount = 0;
		// With fewer stars the row starts further right, so it stays centred on -169: n stars
		// shift left by (n-1)/2 gaps. Difficulty 2 gives three stars at -217, -169 and -121, and a
		// difficulty outside 0 to 4 draws no stars.
		switch (temp.goalDifficult1)
		{
		case 0: 
			startX -= starGap * 2;
			gradeCount = 5; 
			break;
		case 1: 
			startX -= starGap * 1.5f;
			gradeCount = 4; 
			break;
		case 2: 
			startX -= starGap;
			gradeCount = 3; 
			break;
		case 3:
			startX -= starGap * 0.5f;
			gradeCount = 2; 
			break;
		case 4: 
			gradeCount = 1; 
			break;
		}
		
		for( int i = 0 ; i < gradeCount ; i++ ) {
			GameObject star = PPUtil.AddPrefabsObject(spriteStarRed, gameObjectsForRefresh.transform);
			star.transform.localPosition = new Vector3(startX+ i * starGap, starY,spriteStarRed.transform.localPosition.z);
		}
		
		// When goalDifficult2 is -1, a single condition is shown centred at x 220, with a ruby
		// when GetRubyCount is positive; otherwise two conditions sit side by side at x 178 and
		// 258.5.
		if( temp.goalDifficult2 == -1 ) {
			lableRubySlash.enabled = false;

			int ruby = PPEnding.GetRubyCount(_actor.actorEndingIndex);
			if( ruby > 0 ) {
				spriteRuby.enabled = true;
				labelRuby.enabled = true;
				labelRuby.text = ruby.ToString();

				// An ending flag of 1 crosses the ruby out and fades it to 20 percent black; any
				// other value shows it in full white.
				if( MainGameData.Instance.actor.endingFlags[_actor.actorEndingIndex] == 1 ) {
					lableRubySlash.enabled = true;
					spriteRuby.color = new Color(0f,0f,0f,0.2f);
					labelRuby.color = new Color(0f,0f,0f,0.2f);
				}else{
					lableRubySlash.enabled = false;
					spriteRuby.color = new Color(1f,1f,1f,1f);
					labelRuby.color = new Color(1f,1f,1f,1f);
				}
				
				// With a ruby, the header sits 10 units higher than in the no-ruby branch, while
				// the grade and memo lines sit 10 units lower.
				PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, PPUtil.NSLocalizedString("[달성조건]"),new Vector2(220, 415), new Vector2(0.5f,0.5f), 12);
				string needGrade1 = temp.goalNeedGrade1;

				PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, needGrade1,new Vector2(220, 391 - 10), new Vector2(0.5f,0.5f), 12);

				GameObject labelGoalNeed1 = PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, temp.goalNeedMemo1,new Vector2(220, 380 - 9), new Vector2(0.5f,1), 12);
				labelGoalNeed1.GetComponent<UILabel>().lineWidth = 320;
				labelGoalNeed1.GetComponent<UILabel>().multiLine = true;

				// Only ending 70 has its memo squeezed to 90 percent width.
				if( _actor.actorEndingIndex == 70 ) {
					labelGoalNeed1.transform.localScale = new Vector3(labelGoalNeed1.transform.localScale.x * 0.9f,labelGoalNeed1.transform.localScale.y,labelGoalNeed1.transform.localScale.z);
				}
			}else{
				spriteRuby.enabled = false;
				labelRuby.enabled = false;

				PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, PPUtil.NSLocalizedString("[달성조건]"),new Vector2(220, 405), new Vector2(0.5f,0.5f), 12);
				string needGrade1 = temp.goalNeedGrade1;
				PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, needGrade1,new Vector2(220, 391), new Vector2(0.5f,0.5f), 12);
				
				GameObject labelGoalNeed1 = PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, temp.goalNeedMemo1,new Vector2(220, 381), new Vector2(0.5f,1), 12);
				labelGoalNeed1.GetComponent<UILabel>().lineWidth = 320;
				labelGoalNeed1.GetComponent<UILabel>().multiLine = true;
				if( _actor.actorEndingIndex == 70 ) {
					labelGoalNeed1.transform.localScale = new Vector3(labelGoalNeed1.transform.localScale.x * 0.9f,labelGoalNeed1.transform.localScale.y,labelGoalNeed1.transform.localScale.z);
				}
			}

		}else{
			PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, PPUtil.NSLocalizedString("[달성조건1]"),new Vector2(178, 405), new Vector2(0.5f,0.5f), 12);
			string needGrade1 = temp.goalNeedGrade1;
			PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, needGrade1,new Vector2(178, 391), new Vector2(0.5f,0.5f), 12);

			GameObject labelGoalNeed1 = PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, temp.goalNeedMemo1,new Vector2(178, 381), new Vector2(0.5f,1), 12);
			labelGoalNeed1.GetComponent<UILabel>().lineWidth = 320;
			labelGoalNeed1.GetComponent<UILabel>().multiLine = true;
			// A memo whose first line has 9 or more characters is squeezed to 80 percent width;
			// Split always returns at least one element, so [0] exists even when there is no
			// newline.
			if( temp.goalNeedMemo1.Split('\n')[0].Length >= 9 ) {
				labelGoalNeed1.transform.localScale = new Vector3(labelGoalNeed1.transform.localScale.x * 0.8f,labelGoalNeed1.transform.localScale.y,labelGoalNeed1.transform.localScale.z);
			}


			PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, PPUtil.NSLocalizedString("[달성조건2]"),new Vector2(258.5f, 405), new Vector2(0.5f,0.5f), 12);
			string needGrade2 = temp.goalNeedGrade2;
			PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, needGrade2,new Vector2(258.5f, 391), new Vector2(0.5f,0.5f), 12);
			
			GameObject labelGoalNeed2 = PPUtil.AddLabel_SD(gameObjectsForRefresh.transform, temp.goalNeedMemo2,new Vector2(258.5f, 381), new Vector2(0.5f,1), 12);
			labelGoalNeed2.GetComponent<UILabel>().lineWidth = 300;
			labelGoalNeed2.GetComponent<UILabel>().multiLine = true;
			if( temp.goalNeedMemo2.Split('\n')[0].Length >= 9 ) {
				labelGoalNeed2.transform.localScale = new Vector3(labelGoalNeed2.transform.localScale.x * 0.8f,labelGoalNeed2.transform.localScale.y,labelGoalNeed2.transform.localScale.z);
			}
		}

		// The grade string is read as a prefix plus one trailing letter: the prefix is shown in
		// brackets and the letter becomes a number. An empty string makes Substring throw, because
		// Length-1 is then -1.
		string getGrade = PPEnding.GetEndingGradeString(_actor);
		string gradeNumberString = getGrade.Substring(0, getGrade.Length-1);
		string gradeCharacter = getGrade.Substring(getGrade.Length-1, 1);
		
		int gradeValue = 0;
		
		// S through D map to 1 through 5, so a string ending in B shows 3; any other letter leaves
		// 0.
		if( gradeCharacter.Equals("S") ) gradeValue = 1;
		else if( gradeCharacter.Equals("A") ) gradeValue = 2;
		else if( gradeCharacter.Equals("B") ) gradeValue = 3;
		else if( gradeCharacter.Equals("C") ) gradeValue = 4;
		else if( gradeCharacter.Equals("D") ) gradeValue = 5;

		string tempString = string.Format("[{0}]", gradeNumberString);
		
		labelGradeType.text = tempString;

		string text = string.Format("{0}", gradeValue);
		
		labelGrade.text = text;
		labelGradeLabel.text = PPUtil.NSLocalizedString("등급");

		
		{
			int maxStatValue = 0;
			int tempStat = 0;
			// The four assessment gauges share one scale, taken from the largest actor value among
			// stat indices 15 to 18.
			for( int i = 15 ; i <= 18 ; i++ ) {
				tempStat = _actor.GetAbility((eStat)i);
				if( maxStatValue < tempStat ) maxStatValue = tempStat;
			}
			
			// Rounds up to the next hundred, always strictly above: 250 becomes 300, 300 becomes
			// 400 and 0 becomes 100.
			maxStatValue = (((int)( maxStatValue / 100) + 1) * 100);
			
			GameObject abilityPrefabs;
			
			abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObjectsForRefresh.transform);
			// Each gauge is highlighted when goalGradeType is 1 or its own value (3 housework, 5
			// arts, 4 sociality, 2 martial arts). The x positions are 35.55555 times -6, -2, 2 and
			// 6, which is about -213, -71, 71 and 213.
			abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetStatName(eStat.aHouseworkAssessment), Color.black, ((temp.goalGradeType == 1 || temp.goalGradeType == 3)?true:false), maxStatValue, (_actor.GetAbility(eStat.aHouseworkAssessment)), 0, 0, true);
			abilityPrefabs.transform.localPosition = new Vector3(35.55555f * -6, 32, 0);
			
			abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObjectsForRefresh.transform);
			abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetStatName(eStat.aArtsAssessment), Color.black, ((temp.goalGradeType == 1 || temp.goalGradeType == 5)?true:false), maxStatValue, (_actor.GetAbility(eStat.aArtsAssessment)), 0, 0, true);
			abilityPrefabs.transform.localPosition = new Vector3(35.55555f * -2, 32, 0);
			
			abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObjectsForRefresh.transform);
			abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetStatName(eStat.aSocialityAssessment), Color.black, ((temp.goalGradeType == 1 || temp.goalGradeType == 4)?true:false), maxStatValue, (_actor.GetAbility(eStat.aSocialityAssessment)), 0, 0, true);
			abilityPrefabs.transform.localPosition = new Vector3(35.55555f * 2, 32, 0);
			
			abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObjectsForRefresh.transform);
			abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetStatName(eStat.aMartialArtsAssessment), Color.black, ((temp.goalGradeType == 1 || temp.goalGradeType == 2)?true:false), maxStatValue, (_actor.GetAbility(eStat.aMartialArtsAssessment)), 0, 0, true);
			abilityPrefabs.transform.localPosition = new Vector3(35.55555f * 6, 32, 0);

			int actorEndIndex = _actor.actorEndingIndex;
			// Endings 37 to 48 form six pairs, and each pair sums the mastery of three schedules.
			// The odd index of a pair targets 30 and the even one 10; for example, ending 41 sums
			// the three care schedules against 30.
			if( actorEndIndex >= 37 && actorEndIndex <= 48 ) {
				string labelText = string.Empty;
				int tempValue= 0;
				int maxValue = 0;
				// 단순 횟수 체크 조건
				if( actorEndIndex >= 37 && actorEndIndex <= 38 ) {
					if( actorEndIndex == 37 ) maxValue = 30;
					else maxValue = 10;
					labelText = PPUtil.NSLocalizedString("집안일횟수");
					tempValue = _actor.GetMasterly(eSchedule.tiHouseWatering) + _actor.GetMasterly(eSchedule.tiHouseClean)
						+ _actor.GetMasterly(eSchedule.tiHouseKnit);
				}else if( actorEndIndex >= 39 && actorEndIndex <= 40 ) {
					if( actorEndIndex == 39 ) maxValue = 30;
					else maxValue = 10;
					labelText = PPUtil.NSLocalizedString("농장일횟수");
					tempValue = _actor.GetMasterly(eSchedule.tiFarmWatering) + _actor.GetMasterly(eSchedule.tiFarmMilking)
						+ _actor.GetMasterly(eSchedule.tiFarmHarvest);
				}else if( actorEndIndex >= 41 && actorEndIndex <= 42 ) {
					if( actorEndIndex == 41 ) maxValue = 30;
					else maxValue = 10;
					labelText = PPUtil.NSLocalizedString("돌보기횟수");
					tempValue = _actor.GetMasterly(eSchedule.tiCareFrog) + _actor.GetMasterly(eSchedule.tiCareDog)
						+ _actor.GetMasterly(eSchedule.tiCareTiger);
				}else if( actorEndIndex >= 43 && actorEndIndex <= 44 ) {
					if( actorEndIndex == 43 ) maxValue = 30;
					else maxValue = 10;
					labelText = PPUtil.NSLocalizedString("가정교사횟수");
					tempValue = _actor.GetMasterly(eSchedule.tiEduElementary) + _actor.GetMasterly(eSchedule.tiEduMiddle)
						+ _actor.GetMasterly(eSchedule.tiEduHigh);
				}else if( actorEndIndex >= 45 && actorEndIndex <= 46 ) {
					if( actorEndIndex == 45 ) maxValue = 30;
					else maxValue = 10;
					labelText = PPUtil.NSLocalizedString("식당일횟수");
					tempValue = _actor.GetMasterly(eSchedule.tiCookFriedEgg) + _actor.GetMasterly(eSchedule.tiCookCurry)
						+ _actor.GetMasterly(eSchedule.tiCookBeef);
				}else{
					if( actorEndIndex == 47 ) maxValue = 30;
					else maxValue = 10;
					labelText = PPUtil.NSLocalizedString("주점일횟수");
					tempValue = _actor.GetMasterly(eSchedule.tiBarClean) + _actor.GetMasterly(eSchedule.tiBarServing)
						+ _actor.GetMasterly(eSchedule.tiBarDance);
				}
				abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObjectsForRefresh.transform);
				// One centred gauge at y -120, with a fixed scale of 120, shows the summed count
				// against the pair's target.
				abilityPrefabs.GetComponent<GaugeControl>().Init(labelText, Color.black, true, 120, tempValue, maxValue, 0, true, 0f, 0, 0);
				abilityPrefabs.transform.localPosition = new Vector3(35.55555f * 0, -120, 0);
			}else{
				int maxValue = 0;
				bool goalHas = false;
				eASGType tempType = eASGType.None;
				int statValue = 0;
				int statIncrease = 0;
				int checkCount = 0;
				bool eventHas = false;
				
				// This first pass only measures. It finds the largest goal value across stat
				// indices 1 to 18 and across event types from MeetMartialRival up to integer 39,
				// and it counts the goals so the layout can be spaced before anything is drawn.
				for( int i = 1 ; i <= 18 ; i++ ) {
					goalHas = PPEnding.GetGoalStatValuesWithStatIndex(_actor.actorEndingIndex, (eStat)i, ref tempType, ref statValue, ref statIncrease);
					if(goalHas ) {
						if( maxValue < statValue ) maxValue = statValue;
						checkCount++;
					}
				}
				
				// The loop increments the enum itself and stops once its integer value reaches 39.
				for( eEventType i = eEventType.MeetMartialRival ; (int)i < 39 ; i++ ) {
					eventHas = PPEnding.GetGoalEventCountWithEventType(_actor.actorEndingIndex, i, ref tempType, ref statValue);
					
					if( eventHas ) {
						if( maxValue < statValue ) maxValue = statValue;
						checkCount++;
					}
				}

				// Uses the same round-up as the assessment gauges, so every counted goal lies
				// below the scale.
				maxValue = ( (int)(maxValue/100) + 1) * 100;
				
				
				Vector2 startPoint = Vector2.zero;
				int gap = 0;
				
				// Spacing is first set in a half-size frame whose unit is 35.55555. One gauge sits
				// at 4.5 units; two start at 3.5 units with a 2-unit gap; three or more start at
				// 1.5 units and spread 6 units evenly. With no goals nothing is drawn.
				if( checkCount == 1 ) {
					startPoint = new Vector2(4.5f*35.55555f, 180);
				}else if( checkCount == 2 ) {
					startPoint = new Vector2(3.5f*35.55555f, 180);
					gap = (int)(35.55555f * 2);
				}else if( checkCount >= 3 ) {
					startPoint = new Vector2(1.5f*35.55555f, 180);
					gap = (int)(35.55555f * 6 / (checkCount-1));
				}

				// start point ajust
				startPoint = new Vector2(startPoint.x*2 - 320, startPoint.y*2 - 480);
				// Together with the line above, this doubles the half-size layout into coordinates
				// centred on 320 and 480, so y becomes -120. One goal lands at x 0, two near -71
				// and 71 (gap 71 doubled to 142), and three start near -213 with gap 106 doubled
				// to 212.
				gap = gap * 2;

				// The second pass repeats the same queries in the same order, so gauges are placed
				// left to right, stats first and then events.
				for( int i = 1 ; i <= 18 ; i++ ) {
					goalHas = PPEnding.GetGoalStatValuesWithStatIndex(_actor.actorEndingIndex, (eStat)i, ref tempType, ref statValue, ref statIncrease);
					// A goal value above the rounded scale is drawn as 0.
					if(statValue > maxValue) statValue = 0;
					if(goalHas ) {
						abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObjectsForRefresh.transform);
						abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)i), Color.black, goalHas, maxValue, (_actor.GetAbility((eStat)i)), statValue, 0, true, 0f, 0, 0);
						abilityPrefabs.transform.localPosition = new Vector3(startPoint.x, startPoint.y, 0);
						startPoint = new Vector2(startPoint.x + gap, startPoint.y);
					}
				}
				
				for( eEventType i = eEventType.MeetMartialRival ; (int)i < 39 ; i++ ) {
					eventHas = PPEnding.GetGoalEventCountWithEventType(_actor.actorEndingIndex, i, ref tempType, ref statValue);
					if(statValue > maxValue) statValue = 0;
					if( eventHas ) {
						abilityPrefabs = PPUtil.AddPrefabsObject(goprea_statGauge, gameObjectsForRefresh.transform);
						// Event gauges show the actor's event count against the goal count, on the
						// same scale as the stat gauges.
						abilityPrefabs.GetComponent<GaugeControl>().Init(PPUtil.GetEventName(i), Color.black, eventHas, maxValue, (_actor.GetEventCount(i)), statValue, 0, true, 0f, 0, 0);
						abilityPrefabs.transform.localPosition = new Vector3(startPoint.x, startPoint.y, 0);
						startPoint = new Vector2(startPoint.x + gap, startPoint.y);
					}
				}
			}
		}	
	}
	#endregion	
}
