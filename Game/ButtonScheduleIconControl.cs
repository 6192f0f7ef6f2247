using UnityEngine;

/// <summary>
/// One schedule icon: shows name, comment, gold and grade, dims itself under the age limit, and
/// reports click, long press and release by index.
/// </summary>
public class ButtonScheduleIconControl : MonoBehaviour {

	public	GameObject	Target;
	private MainGameData game;
	
	// 스케쥴 아이콘 배열 내에서의 버튼 인덱스
	public	int			iconButtonIndex;
	
	// 버튼에 표시되는 스케쥴 이미지 오브젝트
	public	UIImageButton	btnImage;
	// 스케쥴 등급 표시
	public UISprite spGrade;
	// 스케쥴 코멘트
	public UILabel txtComment;
	// 스케쥴 명칭
	public UILabel txtName;
	// 스케쥴 Gold (최하단에 2개 한꺼번에 표시하는 방식을 고려해서 자동선택받는 라벨..
	public UILabel txtGold;

	// 스케쥴 이미지 배경
	public UISprite btnImageBackground;

	// 최하단 Gold이미지 (투명도 조절을 위한 코드)
	public exSprite spGoldPerDay;


	/// <summary>
	/// Set by Init; false when the actor is younger than the schedule needs, which blocks clicks.
	/// </summary>
	private bool isEnableButton;
	
	private bool isStartPressEvent;
	/// <summary>
	/// Seconds a press must be held before it counts as a long press; reset to 1 after each press
	/// ends.
	/// </summary>
	private float	fPressEventTime = 1f;
	
	
	// Use this for initialization
	void Start () {
		game = MainGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs only between a press and its release.
		if(isStartPressEvent == false) return ;

		this.fPressEventTime -= Time.deltaTime;
		// After a one second hold the long press fires once, then the timer resets so it does not
		// repeat.
		if(this.fPressEventTime <= 0){
			this.isStartPressEvent = false;
			this.fPressEventTime = 1f;
			
			Target.SendMessage("OnPressScheduleIcon", this.iconButtonIndex, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	//  ##### 이벤트 함수들 ######
	//  스케쥴 아이센 클릭 되었을 때 처리..
	void OnClickScheduleIcon(){
		// Icons under the age limit swallow clicks but still take part in press and drag.
		if(isEnableButton == false) return ;
		
		Debug.Log("button OnClick = " + this.iconButtonIndex);

		Target.SendMessage("OnClickScheduleIcon", this.iconButtonIndex, SendMessageOptions.DontRequireReceiver);
	}
	
	//  스케쥴 아이센 Pressed/Released 되었을 때 처리..
	void OnPressScheduleIcon(bool isPress) {
		Debug.Log("button OnPress = " + this.iconButtonIndex + "isPress= " + isPress);
		if (isPress) {
			// 스케쥴 제거 중이면 압력조건에서 제거
			if(Target.GetComponent<ScheduleSelectPageScene>().isMoving == false){
				// Enlarging to 1.2 marks the held icon; release brings it back to 1.
				this.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
				this.isStartPressEvent = true;
				this.fPressEventTime = 1f;
			}
		}
		else {
			
			// Release cancels a pending long press before it fires.
			this.isStartPressEvent = false;
			this.fPressEventTime = 1f;
			
			this.Target.SendMessage("OnPressRelease", this.iconButtonIndex, SendMessageOptions.DontRequireReceiver);
			this.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// Press state goes to Target in both cases, after any release handling.
		Target.SendMessage("OnPressIcon", isPress, SendMessageOptions.DontRequireReceiver);
		
	}
	//  스케쥴 아이센 Dragged 되었을 때 처리..
	void OnDragIcon(Vector2 delta) {
		Target.SendMessage("OnDragIcon", delta, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Fills the icon for schedule index and places it at pos; index is cast straight to eSchedule.
	/// </summary>
	public void Init(Vector3 pos, int index)
	{
		#region 사용 변수...
		MainGameData game = MainGameData.Instance;
		// 탬플릿에서 읽어올 스케쥴 정보...
		string localName = null;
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
		float disTransparent = 1f;
		// Under the age limit everything is drawn at 0.4 alpha and the button is disabled.
		if (needAge > age) {
			// 조건 달성하지 못했으면..
			cond = false;
			disTransparent = 0.4f;
		}

		// 버튼 인덱스...
		iconButtonIndex = iconIndex;
		
		// 버튼 이미지 설정과 배경 그림 설정....
		setButton(iconIndex);
		// 버튼 위치 잡기..
		this.transform.localPosition = pos;

		// Spaces become the literal two characters \n, which the label reads as a line break, so
		// each word of the comment sits on its own line.
		string tempComment = schduleCommnet.Replace(" ", "\\n");

		// 스케쥴 코멘트 표시하기..
		this.txtComment.text = tempComment;
		
		//////////////////////////////////////////////////
		// 스케쥴 명칭 구하기...
		// 스케쥴명( 제목 )만 얻어냅니다.
		string localExtName = null;
		// Text from the first "(" on is cut off the shown name; with no "(" the whole name is
		// kept.
		string[] out1 = localName.Split(new char[] { '(' });
		if (out1.Length > 1) {
			this.txtName.text = out1[0];
			localExtName = out1[1];
		}
		else {
			this.txtName.text = localName;
		}

		// 일반 스케쥴모드에서는 아무 문제 없슴..
		this.isEnableButton = true;

		if(cond == false){
			// 비활성화조건시 처리..
			this.txtName.alpha = disTransparent;
			this.txtComment.alpha = disTransparent;
			
			this.isEnableButton = false;
		}
		
		// 스케쥴 명칭의 크기를 미세하게 조정해 본다... 
		// 9자 이상이면 XY스케일 , / 8자 이상은 X축 스케일 감소..
		if(this.txtName.text.Length >= 8){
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

		if(this.txtName.text.Length >= 9){
			// 9자 이상이면 X,Y축을 강제로 감소시켜 본다...
			this.txtName.transform.localScale = 
				new Vector3(this.txtName.transform.localScale.x
				            , this.txtName.transform.localScale.y * 0.72f
				            , this.txtName.transform.localScale.z);
		}else{
			// Under 9 characters y is set equal to x, so for a 7 character name both axes share
			// the x scale.
			this.txtName.transform.localScale = 
				new Vector3(this.txtName.transform.localScale.x
				            , this.txtName.transform.localScale.x
				            , this.txtName.transform.localScale.z);
		}
		
		// 스케쥴 금액과 등급을 표시한다..
		if(gold < 0) gold *= -1;
		string goldString = PPUtil.NS("{0:D}", gold);
		this.txtGold.text = goldString;
		// The gold label scale is fixed at 40 by 45 each time.
		this.txtGold.transform.localScale = new Vector3(40f, 45f, 1f);
		this.txtGold.alpha = disTransparent;
		
		this.spGoldPerDay.color = new Color(spGoldPerDay.color.r, spGoldPerDay.color.g
		                                    , spGoldPerDay.color.b, disTransparent);
		// House watering, rest and vacation have no grade star.
		if(index == (int)eSchedule.tiHouseWatering ||
		   index == (int)eSchedule.tiRest ||
		   index == (int)eSchedule.tiVacation){
			// 집회식사, 백수, 장학금 탐색..
			this.spGrade.enabled = false;
		}else{
			this.spGrade.enabled = true;
			// The grade star takes the sprite for iconGrade and the same dimming as the rest.
			this.spGrade.spriteName = game.GetScheduleIconSprite(iconGrade);
			spGrade.color = new Color(spGrade.color.r, spGrade.color.g
			                          , spGrade.color.b, disTransparent);
		}
		
		// 버튼 이미지의 배경도 투명도 조절...
		this.btnImageBackground.alpha = disTransparent;

	}

	// 스케쥴 아이콘 숨기기 - 비활성/V표 설정..
	public void hide()
	{
		// Hiding moves the icon to 1000, 1000, outside the view, rather than disabling it.
		this.transform.localPosition = new Vector3(1000, 1000, 0f);
	}
	
	// 버튼 세팅 (정상상태, 클릭시, 이미지..)
	private void setButton(int iconIndex)
	{
		// Sprite names are the icon index padded to two digits, so 7 gives "07" and 12 gives "12".
		string spriteName = PPUtil.NS("{0,2:D2}", iconIndex);
		btnImage.normalSprite = spriteName;
		btnImage.hoverSprite = spriteName;
		btnImage.pressedSprite = spriteName;
		btnImageBackground.spriteName = spriteName;
		
	}
	
}
