/*
 * Runs the birthday step of character creation with two picker wheels, one for month and one for
 * day. Start restores any saved month and day from MainGameData, where -1 means unset, fills the
 * month wheel with 1 to 12 and sizes the day wheel to the chosen month. Update polls both wheels
 * each frame. A month change rebuilds the day wheel when its length differs and may reset the day.
 * Any change writes the date back and calls updateBirthdayInfo, which picks one of twelve
 * star-sign ranges and shows its icon, name, date span and description.
 */
using UnityEngine;

public class NewCharacterBirthDayScene : MonoBehaviour
{
	public GUIPickerView MonthPicker;
	public GUIPickerView DayPicker;
	
	/// <summary>
	/// Zero-based wheel positions last seen by Update; comparing them to selectedIndexReadOnly each
	/// frame is how changes are detected.
	/// </summary>
	int lastMonthPickerPage = 0;
	int lastDayPickerPage = 0;
	/// <summary>
	/// Days per month with February fixed at 28, so February 29 can't be picked.
	/// </summary>
	int[] endOfMonth = {31,28,31,30,31,30,31,31,30,31,30,31};
	
	public UISprite starSprite;
	public UILabel starLabel;
	public UILabel starComment;
	
	public UILabel birthLabel;
	public UILabel whenbirthLabel;
	
	public UILabel monthLabel;
	public UILabel dayLabel;

	void Start()
	{
		PPUtil.AddPanelLetterBoxLayer(gameObject);
		
		birthLabel.text = PPUtil.NSLocalizedString("생일", string.Empty);
		whenbirthLabel.text = PPUtil.NSLocalizedString("아이의 생일은 언제입니까?", string.Empty);
		
		monthLabel.text = PPUtil.NSLocalizedString("월", string.Empty);
		dayLabel.text = PPUtil.NSLocalizedString("일", string.Empty);
		
		// Stored values are one-based, so month 4 becomes page 3; an unset -1 leaves page 0, which
		// is January 1.
		if(MainGameData.Instance.new_actorBirthMonth != -1)
			lastMonthPickerPage = MainGameData.Instance.new_actorBirthMonth - 1;
		if(MainGameData.Instance.new_actorBirthDay != -1)
			lastDayPickerPage = MainGameData.Instance.new_actorBirthDay - 1;
		
		MonthPicker.pickerParams[0].column = new string[12];
		for(int i=0; i<MonthPicker.pickerParams[0].column.Length; i++)
		{
			MonthPicker.pickerParams[0].column[i] = string.Format("{0:d}", i+1);
		}
		MonthPicker.pickerParams[0].initialIndex = lastMonthPickerPage;
		MonthPicker.pickerParams[0].selectedIndexReadOnly = lastMonthPickerPage;
		
		DayPicker.pickerParams[0].initialIndex = lastDayPickerPage;
		DayPicker.pickerParams[0].selectedIndexReadOnly = lastDayPickerPage;
		
		// The day wheel length follows the restored month, e.g. month page 1 gives 28 entries.
		int tmpMaxDay = endOfMonth[lastMonthPickerPage];
		DayPicker.pickerParams[0].column = new string[tmpMaxDay];
		for(int i=0; i<DayPicker.pickerParams[0].column.Length; i++)
		{
			DayPicker.pickerParams[0].column[i] = string.Format("{0:d}", i+1);
		}
		DayPicker.pickerParams[0].initialIndex = lastDayPickerPage;
		
		updateBirthdayInfo();
	}
	
	void Update()
	{
		if ( Application.platform == RuntimePlatform.Android
			&& Input.GetKeyUp(KeyCode.Escape))
		{
			BackCallBack();
			return;
		}

		// A month change stores the one-based month and rebuilds the day wheel only when its
		// length differs: January to March keeps 31 entries, and March to April rebuilds to 30.
		if(lastMonthPickerPage != MonthPicker.pickerParams[0].selectedIndexReadOnly)
		{
			lastMonthPickerPage = MonthPicker.pickerParams[0].selectedIndexReadOnly;
			MainGameData.Instance.new_actorBirthMonth = lastMonthPickerPage + 1;
			
			// 28 30 31 
			int tmpMaxDay = endOfMonth[lastMonthPickerPage];
			if(DayPicker.pickerParams[0].column.Length != tmpMaxDay)
			{
				DayPicker.pickerParams[0].column.Initialize();
				DayPicker.pickerParams[0].column = new string[tmpMaxDay];
				for(int i=0; i<DayPicker.pickerParams[0].column.Length; i++)
				{
					DayPicker.pickerParams[0].column[i] = string.Format("{0:d}", i+1);
				}
				
				// A day past the new month's end resets to the first day, not the last: with day
				// 31 picked, choosing April gives day 1.
				if(lastDayPickerPage >= tmpMaxDay)
				{
					lastDayPickerPage = 0;
					MainGameData.Instance.new_actorBirthDay = lastDayPickerPage + 1;
				}
				
				Debug.Log(lastDayPickerPage);
				Debug.Log(tmpMaxDay);
				
				// Writes the kept day into the picker's index fields and zeroes its smoothing
				// values; since selectedIndexReadOnly now equals lastDayPickerPage, the day check
				// below does not fire this frame.
				DayPicker.pickerParams[0].initialIndex = lastDayPickerPage;
				DayPicker.pickerParams[0].indexChange = lastDayPickerPage;
				
				DayPicker.pickerParams[0].deltaSmooth = 0f;
				DayPicker.pickerParams[0].smoothFactor = 0f;
				DayPicker.pickerParams[0].selectedIndexReadOnly = lastDayPickerPage;
			}
			
			updateBirthdayInfo();
		}
		
		// A day change stores the one-based day and refreshes the sign.
		if(lastDayPickerPage != DayPicker.pickerParams[0].selectedIndexReadOnly)
		{
			lastDayPickerPage = DayPicker.pickerParams[0].selectedIndexReadOnly;
			MainGameData.Instance.new_actorBirthDay = lastDayPickerPage + 1;
			updateBirthdayInfo();
		}
	}
	
	void OkCallBack()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterJobScene");
	}
	
	void BackCallBack()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Application.LoadLevel("NewCharacterNameScene");
	}
	
	/// <summary>
	/// Reads the current wheel positions directly rather than the cached pages and matches them
	/// against twelve consecutive date ranges. The last range wraps the year end, so every valid
	/// date lands in one. Example: March 21 gives month 3, day 21, the third range, index 2.
	/// </summary>
	void updateBirthdayInfo()
	{
		int tmpMonth = MonthPicker.pickerParams[0].selectedIndexReadOnly + 1;
		int tmpDay = DayPicker.pickerParams[0].selectedIndexReadOnly + 1;
		
		int zodiacIndex = 0;
		string zodiacName = string.Empty;
		string zodiacComment = string.Empty;
		
		int zodiacStartMonth = 0;
		int zodiacStartDay = 0;
		int zodiacEndMonth = 0;
		int zodiacEndDay = 0;
		
		if((tmpMonth == 1 && tmpDay >= 20) || (tmpMonth == 2 && tmpDay <= 18))
		{
			zodiacIndex = 0;
			zodiacName = PPUtil.NSLocalizedString("물병자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("물병자리 아이는 매년 생일마다 지능이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 1;
			zodiacStartDay = 20;
			zodiacEndMonth = 2;
			zodiacEndDay = 18;
		}
		else if((tmpMonth == 2 && tmpDay >= 19) || (tmpMonth == 3 && tmpDay <= 20))
		{
			zodiacIndex = 1;
			zodiacName = PPUtil.NSLocalizedString("물고기자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("물고기자리 아이는 매년 생일마다 감수성이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 2;
			zodiacStartDay = 19;
			zodiacEndMonth = 3;
			zodiacEndDay = 20;
		}
		else if((tmpMonth == 3 && tmpDay >= 21) || (tmpMonth == 4 && tmpDay <= 19))
		{
			zodiacIndex = 2;
			zodiacName = PPUtil.NSLocalizedString("양자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("양자리 아이는 매년 생일마다 근력이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 3;
			zodiacStartDay = 21;
			zodiacEndMonth = 4;
			zodiacEndDay = 19;
		}
		else if((tmpMonth == 4 && tmpDay >= 20) || (tmpMonth == 5 && tmpDay <= 20))
		{
			zodiacIndex = 3;
			zodiacName = PPUtil.NSLocalizedString("황소자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("황소자리 아이는 매년 생일마다 체력이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 4;
			zodiacStartDay = 20;
			zodiacEndMonth = 5;
			zodiacEndDay = 20;
		}
		else if((tmpMonth == 5 && tmpDay >= 21) || (tmpMonth == 6 && tmpDay <= 21))
		{
			zodiacIndex = 4;
			zodiacName = PPUtil.NSLocalizedString("쌍둥이자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("쌍둥이자리 아이는 매년 생일마다 도덕심이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 5;
			zodiacStartDay = 21;
			zodiacEndMonth = 6;
			zodiacEndDay = 21;
		}
		else if((tmpMonth == 6 && tmpDay >= 22) || (tmpMonth == 7 && tmpDay <= 22))
		{
			zodiacIndex = 5;
			zodiacName = PPUtil.NSLocalizedString("게자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("게자리 아이는 매년 생일마다 매력이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 6;
			zodiacStartDay = 22;
			zodiacEndMonth = 7;
			zodiacEndDay = 22;
		}
		else if((tmpMonth == 7 && tmpDay >= 23) || (tmpMonth == 8 && tmpDay <= 22))
		{
			zodiacIndex = 6;
			zodiacName = PPUtil.NSLocalizedString("사자자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("사자자리 아이는 매년 생일마다 기품이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 7;
			zodiacStartDay = 23;
			zodiacEndMonth = 8;
			zodiacEndDay = 22;
		}
		else if((tmpMonth == 8 && tmpDay >= 23) || (tmpMonth == 9 && tmpDay <= 23))
		{
			zodiacIndex = 7;
			zodiacName = PPUtil.NSLocalizedString("처녀자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("처녀자리 아이는 매년 생일마다 성품이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 8;
			zodiacStartDay = 23;
			zodiacEndMonth = 9;
			zodiacEndDay = 23;
		}
		else if((tmpMonth == 9 && tmpDay >= 24) || (tmpMonth == 10 && tmpDay <= 22))
		{
			zodiacIndex = 8;
			zodiacName = PPUtil.NSLocalizedString("천칭자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("천칭자리 아이는 매년 생일마다 지능과 도덕심이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 9;
			zodiacStartDay = 24;
			zodiacEndMonth = 10;
			zodiacEndDay = 22;
		}
		else if((tmpMonth == 10 && tmpDay >= 23) || (tmpMonth == 11 && tmpDay <= 22))
		{
			zodiacIndex = 9;
			zodiacName = PPUtil.NSLocalizedString("전갈자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("전갈자리 아이는 매년 생일마다 매력과 기품이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 10;
			zodiacStartDay = 23;
			zodiacEndMonth = 11;
			zodiacEndDay = 22;
		}
		else if((tmpMonth == 11 && tmpDay >= 23) || (tmpMonth == 12 && tmpDay <= 24))
		{
			zodiacIndex = 10;
			zodiacName = PPUtil.NSLocalizedString("사수자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("사수자리 아이는 매년 생일마다 성품과 감수성이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 11;
			zodiacStartDay = 23;
			zodiacEndMonth = 12;
			zodiacEndDay = 24;
		}
		else if((tmpMonth == 12 && tmpDay >= 25) || (tmpMonth == 1 && tmpDay <= 19))
		{
			zodiacIndex = 11;
			zodiacName = PPUtil.NSLocalizedString("염소자리", string.Empty);
			zodiacComment = PPUtil.NSLocalizedString("염소자리 아이는 매년 생일마다 체력과 근력이 상승합니다."
			                                         , string.Empty);
			zodiacStartMonth = 12;
			zodiacStartDay = 25;
			zodiacEndMonth = 1;
			zodiacEndDay = 19;
		}
		
		// Prefixes the sign's description with its date span through a localized pattern, e.g. 3,
		// 21, 4, 19 for index 2.
		zodiacComment = string.Format(PPUtil.NSLocalizedString("{0}월{1}일 ~ {2}월{3}일\\n{4}",string.Empty)
			, zodiacStartMonth,zodiacStartDay,zodiacEndMonth,zodiacEndDay,zodiacComment);
		
		// Sprite names are the index padded to two digits, so index 2 selects "02".
		starSprite.spriteName = string.Format("{0:d2}", zodiacIndex);
		starLabel.text = zodiacName;
		starComment.text = zodiacComment;
		
		// Writes the one-based date back so the store holds the displayed date, including right
		// after Start.
		MainGameData.Instance.new_actorBirthDay = tmpDay;
		MainGameData.Instance.new_actorBirthMonth = tmpMonth;
	}
}
