/*
 * Draws the top panel's date, current schedule and actor status icon from MainGameData, polling in
 * Update every frame. The date row is rebuilt only when the game day changes, and it is laid out
 * left to right on the assumption that each digit is 50 units wide. The schedule icon, name and
 * grade follow lastScheduleItem. The status icon sits at one of two heights depending on whether a
 * schedule layout is showing. Awake records the icon's starting height so that it can be restored
 * later.
 */
using UnityEngine;

public class PanelTopControl : MonoBehaviour {
	
	public UILabel labelYear;
	public UILabel labelMonth;
	public UILabel labelDay;
	public UISprite spriteMonth;
	public UISprite spriteDay;
	public UISprite spriteDayOfWeek;
	public UISprite spriteStatus;
	public UISprite spriteScheduleIcon;
	public UISprite spriteScheduleGradeIcon;
	public UISprite spriteScheduleNameBG;
	public UILabel labelScheduleName;

	public bool isShowDay;
	private bool isShowYear = true;
	
	public bool isShowActorStatusIcon = true;
	
	int shiftPositionX;
	int lastGameDay = -1;
	int gameDay = 1;
	eActorStatus lastActorStatus = eActorStatus._End;
	eSchedule lastSchedule = eSchedule._End;
	float spriteStatusDefaultLocalPositionY;
	
	void Awake()
	{
		spriteStatusDefaultLocalPositionY = spriteStatus.transform.localPosition.y;
	}

	// Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// Shows or hides the year label directly; Update still writes its text either way.
	/// </summary>
	public void SetIsShowYear(bool enable)
	{
		isShowYear = enable;
		if (isShowYear)
		{
			labelYear.enabled = true;
		}
		else
		{
			labelYear.enabled = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		gameDay = MainGameData.Instance.actor.gameDay;

		// The public isShowDay is overwritten here every frame. The day, day sprite and weekday
		// appear only while a schedule item other than index 0 is set, and a change shows only at
		// the next day change, since the date row is rebuilt only then.
		if (MainGameData.Instance.lastScheduleItem.itemIndex == 0 )
		{
			isShowDay = false;
		}
		else
		{
			isShowDay = true;
		}

		if (gameDay != lastGameDay)
		{
			lastGameDay = gameDay;
			
			int year = 0;
			int month = 0;
			int day = 0;

			PPUtil.GetCurrentDate(ref year, ref month, ref day);

			// A returned year of 3 displays as 2013.
			year += 2010;

			labelYear.text = year.ToString();
			labelMonth.text = month.ToString();
			// With each digit taken as 50 units wide, a month "12" whose label sits at x 100 puts
			// the month sprite at 200. A one-digit day then puts the day label at 244, the day
			// sprite at 294 and the weekday at 346.
			shiftPositionX = (int)labelMonth.transform.localPosition.x + labelMonth.text.Length * 50;
			spriteMonth.transform.localPosition = new Vector3(shiftPositionX, spriteMonth.transform.localPosition.y, spriteMonth.transform.localPosition.z);			

			if (isShowDay)
			{
				labelDay.enabled = true;
				spriteDay.enabled = true;
				spriteDayOfWeek.enabled = true;

				labelDay.text = day.ToString();

				// 간격 보정
				shiftPositionX = shiftPositionX + 44;

				labelDay.transform.localPosition = new Vector3(shiftPositionX, labelDay.transform.localPosition.y, labelDay.transform.localPosition.z);			

				shiftPositionX = shiftPositionX + labelDay.text.Length * 50;
				spriteDay.transform.localPosition = new Vector3(shiftPositionX, spriteDay.transform.localPosition.y, spriteDay.transform.localPosition.z);			

				// For non-negative days, gameDay % 7 picks weekday sprites _0 to _6.
				int dayOfWeek = gameDay % 7;
				// 간격 보정
				shiftPositionX = shiftPositionX + 52;

				spriteDayOfWeek.spriteName = "ui_default_day_of_week_" + dayOfWeek;				
				spriteDayOfWeek.transform.localPosition = new Vector3(shiftPositionX, spriteDayOfWeek.transform.localPosition.y, spriteDayOfWeek.transform.localPosition.z);			
			}
			else
			{
				labelDay.enabled = false;
				spriteDay.enabled = false;
				spriteDayOfWeek.enabled = false;
			}
		}

		// This is true only while a schedule layout is shown, which matters only for
		// the status icon below when the status changes too.
		bool isExistScheduleLayout = false;
		if (MainGameData.Instance.lastScheduleItem.itemIndex == 0)
		{
			// Resetting to _End makes the next non-zero schedule redraw even if it equals the
			// previous one.
			lastSchedule = eSchedule._End;
			spriteScheduleIcon.enabled = false;
			spriteScheduleGradeIcon.enabled = false;
			spriteScheduleNameBG.enabled = false;
			labelScheduleName.enabled = false;
		}
		else
		{
			eSchedule currentSchedule = (eSchedule)MainGameData.Instance.lastScheduleItem.itemIndex;
			// When the schedule is unchanged, whether a layout is shown is read back from the
			// icon's current enabled state.
			isExistScheduleLayout = spriteScheduleIcon.enabled;
			if (currentSchedule != lastSchedule)
			{
				lastSchedule = currentSchedule;
				
				// Every schedule after tiNone in the enum shows the icon, name and grade.
				if (currentSchedule > eSchedule.tiNone)
				{
					spriteScheduleIcon.enabled = true;
					spriteScheduleGradeIcon.enabled = true;
					spriteScheduleNameBG.enabled = true;
					labelScheduleName.enabled = true;
					string itemName = string.Empty;
					string info = string.Empty;
					int layout = 0;
					int grade = 0;
					int price = 0;
					int endingAddValue = 0;
					PPSchedule.GetScheduleInfo(MainGameData.Instance.actor, currentSchedule, ref itemName, ref info, ref layout, ref grade, ref price, ref endingAddValue, false);
					// A layout of 7 gives the sprite name "07".
					spriteScheduleIcon.spriteName = string.Format("{0:d2}", layout); 
					labelScheduleName.text = itemName;
					// The grade icon is hidden when the grade is 0 or below, and for rest,
					// vacation and house watering, while the icon and name stay shown.
					if (grade > 0 && currentSchedule != eSchedule.tiRest && currentSchedule != eSchedule.tiVacation && currentSchedule != eSchedule.tiHouseWatering)
					{
						spriteScheduleGradeIcon.spriteName = string.Format("ui_schedule_item_grade_{0:d2}", grade);
					}
					else
					{
						spriteScheduleGradeIcon.enabled = false;
					}
					isExistScheduleLayout = true;
				}
				else
				{
					spriteScheduleIcon.enabled = false;
					spriteScheduleGradeIcon.enabled = false;
					spriteScheduleNameBG.enabled = false;
					labelScheduleName.enabled = false;
					isExistScheduleLayout = false;
				}	
			}
		}

		if (isShowActorStatusIcon)
		{
			eActorStatus actorStatus = MainGameData.Instance.actor.currentGameActorStatus;
			if (lastActorStatus != actorStatus)
			{
				lastActorStatus = actorStatus;
				if (actorStatus == eActorStatus.Normal)
				{
					spriteStatus.enabled = false;
				}
				else
				{
					spriteStatus.enabled = true;
					spriteStatus.spriteName = string.Format("status_icon_{0:d2}", (int)actorStatus);
					// With a schedule showing, the icon returns to its Awake height; otherwise it
					// takes the schedule icon's height. This runs only when the status changes.
					if (isExistScheduleLayout)
					{
						spriteStatus.transform.localPosition = new Vector3(spriteStatus.transform.localPosition.x, spriteStatusDefaultLocalPositionY, spriteStatus.transform.localPosition.z);			
					}
					else
					{
						spriteStatus.transform.localPosition = new Vector3(spriteStatus.transform.localPosition.x, spriteScheduleIcon.transform.localPosition.y, spriteStatus.transform.localPosition.z);			
					}
				}
			}
		}
		else
		{
			// Hidden every frame while the flag is off. lastActorStatus is left as it is, so after
			// the flag is turned back on the icon is redrawn only when the status next changes.
			spriteStatus.enabled = false;
		}
	}
}
