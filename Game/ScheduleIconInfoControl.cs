using UnityEngine;

/// <summary>
/// Detail card for one schedule: name, grade, stat changes, base success rate, or the age needed
/// when the actor is too young.
/// </summary>
public class ScheduleIconInfoControl : MonoBehaviour {

	// 스케쥴 명칭
	public UILabel txtName;
	// 스탯 변화 설명 5개 별도 라벨..
	public UILabel txtStat1;
	public UILabel txtStat2;
	// 성공율
	public UILabel txtSucc;
	// 필요 나이
	public UILabel txtNeedAge;
	// 스케쥴 등급 표시
	public UISprite spGrade;
	// 해당(선택, 표시) 스케쥴 작은 그림 아이콘...
	public UISprite spIcon;

	private MainGameData game;
	
	private Vector3	posTemp;
	// 스케쥴 명칭 라벨의 원래 스케일..
	private Vector3 nameBaseScale;
	private bool nameBaseScaleSaved = false;
	// Use this for initialization
	void Start () {
		game = MainGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void Hide()
	{
		// stop애니메이션 ...
		iTween.Stop(this.gameObject);
		
		// 숨기고..
		posTemp.Set(1000, 1000, 0f);
		// Hiding moves the card to 1000, 1000, out of view, after stopping its slide.
		this.transform.localPosition = posTemp;

		Debug.Log (	  "Hide() "
		           	+ this.transform.localPosition.x + " " 
		           	+ this.transform.localPosition + " "
		           	+ this.name);
		
	}
	
	public void init(GameObject owner, int index)
	{
		#region 사용 변수...
		// 스케쥴 정보창 초기화 위치.
		posTemp.Set(-1f,-169f,-950f);
		// The card starts low at y -169 and slides up to y 7.5.
		this.transform.localPosition = posTemp;

		// animtion...
		iTween.MoveTo(this.gameObject, iTween.Hash("isLocal", true, "y", 7.5));

		// 스케쥴 정보창 이동 시작..
		owner.GetComponent<ScheduleSelectPageScene>()._isOpenScheduleInfo = true;
		// While the card is open the page is told not to add schedule items.
		owner.GetComponent<ScheduleSelectPageScene>()._canAddScheduleItems = false;

		/// 탬플릿에서 읽어올 스케쥴 정보...
		string localName = null;
		string localExtName = null;
		string schduleCommnet = null;
		int iconIndex = 0;
		int iconGrade = 0;
		int gold = 0;
		int needAge = 0;
		#endregion

		PPSchedule.GetScheduleInfo(game.actor, (eSchedule) index,
		                          ref localName,
		                          ref schduleCommnet,
		                          ref iconIndex,
		                          ref iconGrade,
		                          ref gold,
		                          ref needAge,
		                          true);
		
		// 현재 플레이어 나이..
		int age = game.actor.GetAge();
		
		bool cond = true;
		// Under the needed age only the age line is filled; stats and success rate stay empty.
		if (needAge > age) {
			// 조건 달성하지 못했으면..
			cond = false;
		}

		// 스케쥴 제목들만 삽입
		string[] out1 = localName.Split(new char[] { '(' });
		if (out1.Length > 1) {
			localName = out1[0];
			localExtName = out1[1];
		}
		
		// 스케쥴 아이콘 그림 설정..
		this.spIcon.spriteName = PPUtil.NS("{0,2:D2}", iconIndex);

		// 스케쥴 명칭의 크기를 미세하게 조정해 본다... 
		// 9자 이상이면 XY스케일 , / 8자 이상은 X축 스케일 감소..
		if(!nameBaseScaleSaved){
			nameBaseScale = this.txtName.transform.localScale;
			nameBaseScaleSaved = true;
		}
		this.txtName.transform.localScale = nameBaseScale;
		if(localName.Length >= 8){
			// 8자 이상이면 X축만 강제로 감소시켜본다..
			this.txtName.transform.localScale = 
				new Vector3(this.txtName.transform.localScale.x * 0.85f
				            , this.txtName.transform.localScale.y
				            , this.txtName.transform.localScale.z);
		}else{
			this.txtName.transform.localScale = 
				new Vector3(this.txtName.transform.localScale.x * 1f
				            , this.txtName.transform.localScale.y
				            , this.txtName.transform.localScale.z);
		}
		
		if(localName.Length >= 9){
			// 9자 이상이면 X,Y축을 강제로 감소시켜 본다...
			this.txtName.transform.localScale = 
				new Vector3(this.txtName.transform.localScale.x
				            , this.txtName.transform.localScale.y * 0.72f
				            , this.txtName.transform.localScale.z);
		}else{
			// Under 9 characters y is set equal to x.
			this.txtName.transform.localScale = 
				new Vector3(this.txtName.transform.localScale.x
				            , this.txtName.transform.localScale.x
				            , this.txtName.transform.localScale.z);
		}


		// 특정 스케쥴(집회식사, 백수, 장학금 탐색..) 이 아닌 경우
		// 별 이미지 처리함..
		
		if(index == (int)eSchedule.tiHouseWatering ||
		   index == (int)eSchedule.tiRest ||
		   index == (int)eSchedule.tiVacation){
			// 집회식사, 백수, 장학금 탐색..
			this.spGrade.enabled = false;
		}else{
			this.spGrade.enabled = true;
			this.spGrade.spriteName = game.GetScheduleIconSprite(iconGrade);
		}
		
		// 스케쥴명 표시..
		this.txtName.text = localName;
		
		// All text lines are cleared first so text from the last schedule shown does not remain.
		this.txtStat1.text = string.Empty;
		this.txtStat2.text = string.Empty;
		this.txtSucc.text = string.Empty;
		this.txtNeedAge.text = string.Empty;
		
		// cond 조건충족이면..
		if(cond){
			#region 스케쥴 성공확률...
			// 섯케쥴, 1단계 스텟 상승효과 표시해주기..
			// 전용 양식(정확히는 원하는 양식..) 스탯 등록 배열..
			CScheduleStatItem	mainStatItem = null;
			// 모든 스케쥴 순환..
			foreach(CScheduleStatItem temp in game.scheduleStatArray){
				// 특정 스케쥴 인덱스에서..
				if(temp.scheduleType == index){
					
					// 모든 스케쥴 등급에서..
					if(temp.scheduleGrade == 0 || temp.scheduleGrade == iconGrade){
						mainStatItem = temp;
						break;
					}
				}
			}
			
			if(mainStatItem != null){
				string stat1 = null;
				string stat2 = null;
				string statTemp = null;
				
				// Each row holds five stat slots; Defines.aNone marks an empty one.
				for(int j = 0 ; j < 5 ; j ++){
					if(mainStatItem.statType[j] != Defines.aNone){
						// Positive values get an explicit plus; negative values carry their own
						// minus, so 2.5 shows "+2.5" and -1 shows "-1.0".
						if(mainStatItem.statValue[j] > 0){
							statTemp = PPUtil.NS("{0}+{1:F1}", MainGameData.GetStatName((eStat)mainStatItem.statType[j])
							                     , mainStatItem.statValue[j]);
						}else{
							statTemp = PPUtil.NS("{0}{1:F1}", MainGameData.GetStatName((eStat)mainStatItem.statType[j])
							                     , mainStatItem.statValue[j]);
						}
						
						// Gained gold and lost stats go to the second line, the costs of the
						// schedule.
						if(((eStat)mainStatItem.statType[j] == eStat.aGoldIncome
						    && mainStatItem.statValue[j] > 0.0f)
						   || ((eStat)mainStatItem.statType[j] != eStat.aGoldIncome
						       && mainStatItem.statValue[j] < 0.0f)){
							if(stat2 == null){
								stat2 = statTemp;
							}else{
								// Several entries on one line are joined by spaces.
								stat2 = PPUtil.NS("{0} {1}", stat2, statTemp);
							}
							
						}else if(((eStat)mainStatItem.statType[j] == eStat.aGoldIncome
						          && mainStatItem.statValue[j] < 0.0f)
						         || (mainStatItem.statValue[j] > 0.0f)){
							if(stat1 == null){
								stat1 = statTemp;
							}else{
								stat1 = PPUtil.NS("{0} {1}", stat1, statTemp);
							}
						}
					}
				}
				
				
				if( stat1 != null) this.txtStat1.text = stat1;
				if( stat2 != null) this.txtStat2.text = stat2;
			}
			#endregion
			// 성공확률..
			string percent = PPUtil.NS(PPUtil.NSLocalizedString("기본 성공확률 {0:F1}%"),
			                           PPSchedule.GetScheduleSuccBasicPercentage(index));
			this.txtSucc.text = percent;
			
		}else{
			#region 필요나이...
			// 필요나이.
			string needAgeString = PPUtil.NS(PPUtil.NSLocalizedString("{0}세 이상부터 가능합니다."), needAge);
			this.txtNeedAge.text = needAgeString;
			
			#endregion

		}
	}
}
