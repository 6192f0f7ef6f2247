/*
 * Report panel that lists nonzero stat changes and the income and expense totals from the actor's
 * month or year results, then clears those results. Init comes first to set the scene, actor and
 * type and to lock touch. openCallback builds the labels and starts a 0.3 s timer that calls
 * touchON, after which one click closes the report through the scene.
 */
using UnityEngine;
using PP_Localization;

public class panelReport_Control : MonoBehaviour
{
	public UISprite spriteFrontBlack;
	
	private DefaultScene defaultSceneScript;
    private PPActor actor;
    
	private int reportType;
	/// <summary>
	/// Blocks clicks until touchON runs and again after the first click, so CloseReport runs at
	/// most once per unlock.
	/// </summary>
	private bool _touchLocked;
	
	private void Awake()
	{

	}
	
	public void Init(GameObject goRoot, int type)
	{
		this.defaultSceneScript	= goRoot.GetComponent<DefaultScene>();
		this.actor				= MainGameData.Instance.actor;
	    
		this.collider.enabled	= false;
		_touchLocked = true;
		
		this.reportType = type;
	}
	
	/// <summary>
	/// These label helpers differ only in color: black by default, blue for increases, red for
	/// decreases.
	/// </summary>
	private void AddLabel(string text, Vector2 position, Vector2 pivotOffset, Color textColor, int fontSize)
	{
		PPUtil.AddLabel_SD(this.gameObject.transform, text, position, pivotOffset, textColor, fontSize);
	}
	private void AddLabel(string text, Vector2 position, Vector2 pivotOffset, int fontSize)
	{
		PPUtil.AddLabel_SD(this.gameObject.transform, text, position, pivotOffset, Color.black, fontSize);
	}
	private void AddLabelForUp(string text, Vector2 position, Vector2 pivotOffset, int fontSize)
	{
		PPUtil.AddLabel_SD(this.gameObject.transform, text, position, pivotOffset, Color.blue, fontSize);
	}
	private void AddLabelForDown(string text, Vector2 position, Vector2 pivotOffset, int fontSize)
	{
		PPUtil.AddLabel_SD(this.gameObject.transform, text, position, pivotOffset, Color.red, fontSize);
	}
	
	private void openCallback()
	{
		string title = string.Empty;
		string title2 = string.Empty;
		
		float[] resultArray = null;
		
		int year = 0;
		int month = 0;
		int day = 0;
		
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		if (this.reportType == 0)
		{
			// Type 0 titles the report with the previous month, wrapping 0 to 12.
			month--;
			if (month == 0)
				month = 12;
			
			title = string.Format(PPUtil.NSLocalizedString("{0}월 보고서", string.Empty), month);
			title2 = PPUtil.NSLocalizedString("수치변화", string.Empty);
			resultArray = this.actor.monthScheduleResults;
		}
		else
		{
			year--;
			
			title = PPUtil.NSLocalizedString("연간 보고서", string.Empty);
			title2 = PPUtil.NSLocalizedString("수치변화", string.Empty);
			resultArray = this.actor.yearScheduleResults;
		}
		
		
		this.AddLabel(title, new Vector2(160, 425), new Vector2(0.5f, 0.5f), Color.white, 18);
		
		this.AddLabel(title2, new Vector2(135, 369),  new Vector2(0, 0), 18);
		Vector2 currentLabelPosition = Vector2.zero;
		currentLabelPosition.y = 347;
		currentLabelPosition.x = 105;
		
		int index = 0;
		// Stat indices 0 to 18 are shown three per row starting at x 105, spaced 90 units apart,
		// with each new row 17 units lower. Values are cast to int, so 2.7 shows as +2 and 0.4 is
		// skipped as unchanged.
		for (int i = 0; i < 19; i++)
		{
			int number = (int)resultArray[i];
			if (number == 0)
				continue;
			index++;
			
			if (number > 0)
			{
				this.AddLabelForUp(string.Format("{0}", PPUtil.GetStatName(i)), new Vector2(currentLabelPosition.x - 30, currentLabelPosition.y + 3), new Vector2(1, 0), 13);
				this.AddLabelForUp(string.Format("+{0}", number), new Vector2(currentLabelPosition.x + 6, currentLabelPosition.y + 3),  new Vector2(1, 0), 13);
			}
			else
			{
				this.AddLabelForDown(string.Format("{0}", PPUtil.GetStatName(i)), new Vector2(currentLabelPosition.x - 30, currentLabelPosition.y + 3), new Vector2(1, 0), 13);
				// Negative numbers already carry a minus sign, so no prefix is added.
				this.AddLabelForDown(string.Format("{0}", number), new Vector2(currentLabelPosition.x + 6, currentLabelPosition.y + 3),  new Vector2(1, 0), 13);
			}
			
			currentLabelPosition.x += 90;
			if ((index % 3) == 0)
			{
				currentLabelPosition.y -= 17;
				currentLabelPosition.x = 105;
			}
		}
		
		if (index > 0)
		{
			
		}
		else
		{
			this.AddLabel(
				PPUtil.NSLocalizedString("변경된 수치가 없습니다.", string.Empty), new Vector2(160, 339),
				new Vector2(0.5f, 0.5f), 13);
		}
		
		this.AddLabel(PPUtil.NSLocalizedString("수입/지출", string.Empty), new Vector2(135, 227), new Vector2(0, 0), 18);
		
		
		
		// Slots 20 and 21 hold earnings and spending, and the total adds them; a total of 0 with
		// some activity therefore shows in red as 0 G.
		int earningMoney = (int)resultArray[20];
		int usingMoney = (int)resultArray[21];
		
		if ((earningMoney == 0) && (usingMoney == 0))
		{
			this.AddLabel(PPUtil.NSLocalizedString("수입과 지출이 없습니다.", string.Empty), new Vector2(160, 195),
				new Vector2(0.5f, 0.5f), 13);
		}
		else
		{
			this.AddLabelForUp(PPUtil.NSLocalizedString("수입", string.Empty),  new Vector2(150, 200), new Vector2(1, 0), 13);
			this.AddLabelForDown(PPUtil.NSLocalizedString("지출", string.Empty), new Vector2(150, 185), new Vector2(1, 0), 13);
			
			this.AddLabelForUp(string.Format("+{0:d} G", earningMoney), new Vector2(210, 200), new Vector2(1, 0), 13);
			this.AddLabelForDown(string.Format("{0:d} G", usingMoney), new Vector2(210, 185), new Vector2(1, 0), 13);
			this.AddLabel("-----------------", new Vector2(210, 170), new Vector2(1, 0), 13);
			
			if ((earningMoney + usingMoney) > 0)
			{
				this.AddLabelForUp(string.Format("+{0:d} G", (earningMoney + usingMoney)), new Vector2(210, 155), new Vector2(1, 0), 13);
			}
			else
			{
				this.AddLabelForDown(string.Format("{0:d} G", (earningMoney + usingMoney)), new Vector2(210, 155), new Vector2(1, 0), 13);
			}
		}
		
		 
		// An iTween with no target values acts only as a 0.3 s timer that unlocks touch through
		// touchON.
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.3f, "oncomplete", "touchON"));	
		
		// The actor's result array is cleared only after its values have been turned into labels.
		if (this.reportType == 0)
		{
			this.actor.ClearMonthScheduleResultArray();
		}
		else
		{
			this.actor.ClearYearScheduleResultArray();
		}
	}
	
	private void touchON()
	{
		collider.enabled = true;
		_touchLocked = false;
	}
	
	private void CloseReport()
	{
		defaultSceneScript.CloseReport();
	}
	
	private void OnClick()
	{
		if (_touchLocked)
		{
			return;
		}
		_touchLocked = true;
		CloseReport();
	}
}
