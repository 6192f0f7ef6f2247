/// <summary>
/// Looks up display data and success odds for the schedules an actor can pick: classes, jobs, rest
/// and vacation. The full GetScheduleInfo reads the actor's masterly for one schedule, optionally
/// raised by one to preview the next session. It turns that masterly into a grade tier, a localized
/// name and description, an icon index, a gold amount and a minimum age, all handed back through
/// ref parameters. The shorter overloads only supply throwaway locals for the outputs they hide,
/// then forward to it. GetScheduleSuccBasicPercentage separately turns the shared MainGameData
/// actor's stats and masterly into a chance from 0 to 100.
/// </summary>
public class PPSchedule
{
	// || 다음 스케줄의 정보를 조회하여 넘겨준다.
	// || 다음 스케줄의 항목 구분값, 스케줄명, 설명, 아이콘 인덱스, 급료, 필요한 나이 값을 참조로 넘겨준다.
	public static int GetScheduleInfo (PPActor actor, eSchedule index, ref int gold)
	{
		// Throwaway locals fill the outputs this overload hides, so only gold reaches the caller;
		// nextTimeInfo keeps its default of false, so the current masterly is used.
		string name = string.Empty;
		string comment = string.Empty;
		int imageIndex = 0;
		int grade = 0;
		int needAge = 0;
		
		return GetScheduleInfo(actor, index, ref name, ref comment, ref imageIndex, ref grade, ref gold, ref needAge);
	}
	
	/// <summary>
	/// Forwards in the same way but exposes name, comment and icon index; gold, grade and needAge
	/// are computed and then discarded.
	/// </summary>
	public static int GetScheduleInfo (PPActor actor, eSchedule index, ref string name, ref string comment, ref int iconIndex)
	{
		int gold = 0;
		int grade = 0;
		int needAge = 0;
		
		return GetScheduleInfo(actor, index, ref name, ref comment, ref iconIndex, ref grade, ref gold, ref needAge);
	}
	
	/// <summary>
	/// This overload passes nextTimeInfo through, so a caller can preview the icon, gold and
	/// required age for the tier reached after one more increment of masterly.
	/// </summary>
	public static int GetScheduleInfo (PPActor actor, eSchedule index, ref int iconIndex, ref int gold, ref int needAge, bool nextTimeInfo)
	{
		string name = string.Empty;
		string comment = string.Empty;
		int grade = 0;
		
		return GetScheduleInfo(actor, index, ref name, ref comment, ref iconIndex, ref grade, ref gold, ref needAge, nextTimeInfo);
	}
	
	// || 다음 스케줄의 정보를 조회하여 넘겨준다.
	// || 다음 스케줄의 항목 구분값, 스케줄명, 설명, 아이콘 인덱스, 급료, 필요한 능력치 값을 참조로 넘겨준다.
	public static int GetScheduleInfo (PPActor actor, eSchedule index, ref string name, ref string comment, ref int iconIndex, ref int grade, ref int gold, ref int needAge, bool nextTimeInfo = false)
	{
		// Masterly is read straight from the actor's array at the enum's integer value, so every
		// schedule passed in needs a slot there; an index past the end of the array throws.
		int masterly = actor.gameMasterlys[(int)index];
		if(nextTimeInfo == true)
		{
			// Preview only: the local copy is raised, not the actor's stored value. For example,
			// masterly 5 on tiHouseClean becomes 6, which moves both grade and wage to the second
			// tier (gold 7 instead of 5).
			masterly += 1;
		}
		// Grade stays 0 for schedules outside both ranges below, such as tiHouseWatering, tiRest,
		// tiVacation and any value with no branch.
		grade = 0;
		// The test relies on enum order: job values lie between tiCareFrog and tiBarDance and use
		// five tiers. tiHouseWatering sits inside that span, but its case below has a single fixed
		// entry, so it is left out.
		if(index >= eSchedule.tiCareFrog && index <= eSchedule.tiBarDance && index != eSchedule.tiHouseWatering)
		{
			// || 집안일, 일은 숙련도 등급에 따라 나뉜다.
			if(masterly < 6)		grade = 1;			// || "초보자"
			else if(masterly < 12)	grade = 2;			// || "중급자"
			else if(masterly < 25)	grade = 3;			// || "상급자"
			else if(masterly < 44)	grade = 4;			// || "숙련자"
			else					grade = 5;			// || "전문가"
		}
		else if(index >= eSchedule.tiNaturalScience && index <= eSchedule.tiMartialArts)
		{
			// || 수업은 숙련도 등급에 따라 나뉜다.
			if(masterly < 7)		grade = 1;			// || "초보자"
			else if(masterly < 21)	grade = 2;			// || "중급자"
			else if(masterly < 45)	grade = 3;			// || "상급자"
			else					grade = 4;			// || "전문가"
		}
		
		// The icon index is simply the schedule's integer value, set before the switch, so it is
		// filled in even for values that have no case.
		iconIndex = (int)index;

		// Each case sets comment and needAge, then picks name and gold with the same masterly
		// thresholds used for grade above. A value with no case leaves name, comment, gold and
		// needAge exactly as the caller passed them.
		switch(index)
		{
			// For classes, gold is negative and acts as a fee that grows by 30 per tier (-30, -60,
			// -90, -120), with tier breaks at masterly 7, 21 and 45.
			case eSchedule.tiNaturalScience :
				comment = PPUtil.NSLocalizedString("과학을 배웁니다.", "Label_Schedule_Comment");
				// Every class sets needAge to 0, so the age requirement never varies among
				// classes.
				needAge = 0;
				// These thresholds match the class grade ladder, so the name tier and the grade
				// agree. For example, masterly 20 gives grade 2 and the -60 fee.
				if(masterly < 7)			{ name = PPUtil.NSLocalizedString("교육:과학(초보자)", "Label_Schedule"); gold = -30; }
				else if(masterly < 21)		{ name = PPUtil.NSLocalizedString("교육:과학(중급자)", "Label_Schedule"); gold = -60; }
				else if(masterly < 45)		{ name = PPUtil.NSLocalizedString("교육:과학(상급자)", "Label_Schedule"); gold = -90; }
				else						{ name = PPUtil.NSLocalizedString("교육:과학(숙련자)", "Label_Schedule"); gold = -120; }
				break;
			case eSchedule.tiLanguage 		:
				comment = PPUtil.NSLocalizedString("언어를 배웁니다.", "Label_Schedule_Comment");
				needAge = 0;
				if(masterly < 7)			{ name = PPUtil.NSLocalizedString("교육:언어(초보자)", "Label_Schedule"); gold = -30; }
				else if(masterly < 21)		{ name = PPUtil.NSLocalizedString("교육:언어(중급자)", "Label_Schedule"); gold = -60; }
				else if(masterly < 45)		{ name = PPUtil.NSLocalizedString("교육:언어(상급자)", "Label_Schedule"); gold = -90; }
				else						{ name = PPUtil.NSLocalizedString("교육:언어(숙련자)", "Label_Schedule"); gold = -120; }
				break;
			case eSchedule.tiArts 			:
				comment = PPUtil.NSLocalizedString("미술을 배웁니다.", "Label_Schedule_Comment");
				needAge = 0;
				if(masterly < 7)			{ name = PPUtil.NSLocalizedString("교육:미술(초보자)", "Label_Schedule"); gold = -30; }
				else if(masterly < 21)		{ name = PPUtil.NSLocalizedString("교육:미술(중급자)", "Label_Schedule"); gold = -60; }
				else if(masterly < 45)		{ name = PPUtil.NSLocalizedString("교육:미술(상급자)", "Label_Schedule"); gold = -90; }
				else						{ name = PPUtil.NSLocalizedString("교육:미술(숙련자)", "Label_Schedule"); gold = -120; }
				break;
			case eSchedule.tiDance 			:
				comment = PPUtil.NSLocalizedString("무용을 배웁니다.", "Label_Schedule_Comment");
				needAge = 0;
				if(masterly < 7)			{ name = PPUtil.NSLocalizedString("교육:무용(초보자)", "Label_Schedule"); gold = -30; }
				else if(masterly < 21)		{ name = PPUtil.NSLocalizedString("교육:무용(중급자)", "Label_Schedule"); gold = -60; }
				else if(masterly < 45)		{ name = PPUtil.NSLocalizedString("교육:무용(상급자)", "Label_Schedule"); gold = -90; }
				else						{ name = PPUtil.NSLocalizedString("교육:무용(숙련자)", "Label_Schedule"); gold = -120; }
				break;
			case eSchedule.tiManner 		:
				comment = PPUtil.NSLocalizedString("예법을 배웁니다.", "Label_Schedule_Comment");
				needAge = 0;
				if(masterly < 7)			{ name = PPUtil.NSLocalizedString("교육:예법(초보자)", "Label_Schedule"); gold = -30; }
				else if(masterly < 21)		{ name = PPUtil.NSLocalizedString("교육:예법(중급자)", "Label_Schedule"); gold = -60; }
				else if(masterly < 45)		{ name = PPUtil.NSLocalizedString("교육:예법(상급자)", "Label_Schedule"); gold = -90; }
				else						{ name = PPUtil.NSLocalizedString("교육:예법(숙련자)", "Label_Schedule"); gold = -120; }
				break;
			case eSchedule.tiMartialArts 	:
				comment = PPUtil.NSLocalizedString("무예를 배웁니다.", "Label_Schedule_Comment");
				needAge = 0;
				if(masterly < 7)			{ name = PPUtil.NSLocalizedString("교육:무예(초보자)", "Label_Schedule"); gold = -30; }
				else if(masterly < 21)		{ name = PPUtil.NSLocalizedString("교육:무예(중급자)", "Label_Schedule"); gold = -60; }
				else if(masterly < 45)		{ name = PPUtil.NSLocalizedString("교육:무예(상급자)", "Label_Schedule"); gold = -90; }
				else						{ name = PPUtil.NSLocalizedString("교육:무예(숙련자)", "Label_Schedule"); gold = -120; }
				break;
			// For jobs, gold is a positive wage that grows by about one and a half times per tier.
			// Here it goes 5, 7, 11, 16, 25.
			case eSchedule.tiHouseClean		:
				comment = PPUtil.NSLocalizedString("집안일을 돕습니다.", "Label_Schedule_Comment");
				needAge = 0;
				// The breaks at 6, 12, 25 and 44 match the job grade ladder. Masterly 25 lands in
				// the fourth tier, with wage 16 and grade 4.
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("집청소(초보자)", "Label_Schedule"); gold = 5; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("집청소(중급자)", "Label_Schedule"); gold = 7; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("집청소(상급자)", "Label_Schedule"); gold = 11; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("집청소(숙련자)", "Label_Schedule"); gold = 16; }
				else						{ name = PPUtil.NSLocalizedString("집청소(전문가)", "Label_Schedule"); gold = 25; }
				break;
			// This case has a single fixed entry. Masterly is still read and may be bumped, but it
			// changes neither name nor gold, and grade stays 0.
			case eSchedule.tiHouseWatering	:
				comment = PPUtil.NSLocalizedString("집안일을 돕습니다.", "Label_Schedule_Comment");
				needAge = 0;
				// The wage is 1, the lowest positive amount in the method.
				name = PPUtil.NSLocalizedString("화초물주기", "Label_Schedule"); gold = 1;
				break;
			case eSchedule.tiHouseKnit		:
				comment = PPUtil.NSLocalizedString("집안일을 돕습니다.", "Label_Schedule_Comment");
				// Knitting needs age 16 and pays more than house cleaning at every tier (7 against
				// 5 at the first tier, 35 against 25 at the last).
				needAge = 16;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("뜨게질(초보자)", "Label_Schedule"); gold = 7; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("뜨게질(중급자)", "Label_Schedule"); gold = 10; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("뜨게질(상급자)", "Label_Schedule"); gold = 15; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("뜨게질(숙련자)", "Label_Schedule"); gold = 23; }
				else						{ name = PPUtil.NSLocalizedString("뜨게질(전문가)", "Label_Schedule"); gold = 35; }
				break;
			case eSchedule.tiFarmWatering	:
				comment = PPUtil.NSLocalizedString("농장일을 합니다.", "Label_Schedule_Comment");
				needAge = 0;
				// Farm watering has no age requirement and uses the same wage ladder as knitting.
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("농장물주기(초보자)", "Label_Schedule"); gold = 7; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("농장물주기(중급자)", "Label_Schedule"); gold = 10; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("농장물주기(상급자)", "Label_Schedule"); gold = 15; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("농장물주기(숙련자)", "Label_Schedule"); gold = 23; }
				else						{ name = PPUtil.NSLocalizedString("농장물주기(전문가)", "Label_Schedule"); gold = 35; }
				break;
			case eSchedule.tiFarmMilking	:
				comment = PPUtil.NSLocalizedString("농장일을 합니다.", "Label_Schedule_Comment");
				// Within the farm group, needAge rises with pay: watering needs 0, milking 14 and
				// harvesting 15.
				needAge = 14;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("젖짜기(초보자)", "Label_Schedule"); gold = 10; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("젖짜기(중급자)", "Label_Schedule"); gold = 15; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("젖짜기(상급자)", "Label_Schedule"); gold = 22; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("젖짜기(숙련자)", "Label_Schedule"); gold = 33; }
				else						{ name = PPUtil.NSLocalizedString("젖짜기(전문가)", "Label_Schedule"); gold = 49; }
				break;
			case eSchedule.tiFarmHarvest	:
				comment = PPUtil.NSLocalizedString("농장일을 합니다.", "Label_Schedule_Comment");
				// The harvest wage goes 12, 18, 27, 40, 60, the highest in the farm group.
				needAge = 15;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("사과수확(초보자)", "Label_Schedule"); gold = 12; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("사과수확(중급자)", "Label_Schedule"); gold = 18; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("사과수확(상급자)", "Label_Schedule"); gold = 27; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("사과수확(숙련자)", "Label_Schedule"); gold = 40; }
				else						{ name = PPUtil.NSLocalizedString("사과수확(전문가)", "Label_Schedule"); gold = 60; }
				break;
			case eSchedule.tiCareFrog 		:
				comment = PPUtil.NSLocalizedString("작은동물을 돌봅니다.", "Label_Schedule_Comment");
				// The animal-care group needs age 14, 15 and 16 for frog, dog and tiger, and its
				// wage tables rise in the same order.
				needAge = 14;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("개구리돌보기(초보자)", "Label_Schedule"); gold = 7; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("개구리돌보기(중급자)", "Label_Schedule"); gold = 10; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("개구리돌보기(상급자)", "Label_Schedule"); gold = 15; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("개구리돌보기(숙련자)", "Label_Schedule"); gold = 23; }
				else						{ name = PPUtil.NSLocalizedString("개구리돌보기(전문가)", "Label_Schedule"); gold = 35; }
				break;
			case eSchedule.tiCareDog 		:
				comment = PPUtil.NSLocalizedString("애완동물을 돌봅니다.", "Label_Schedule_Comment");
				needAge = 15;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("강아지돌보기(초보자)", "Label_Schedule"); gold = 10; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("강아지돌보기(중급자)", "Label_Schedule"); gold = 15; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("강아지돌보기(상급자)", "Label_Schedule"); gold = 22; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("강아지돌보기(숙련자)", "Label_Schedule"); gold = 33; }
				else						{ name = PPUtil.NSLocalizedString("강아지돌보기(전문가)", "Label_Schedule"); gold = 49; }
				break;
			case eSchedule.tiCareTiger 		:
				comment = PPUtil.NSLocalizedString("맹수를 돌봅니다.", "Label_Schedule_Comment");
				needAge = 16;
				// Tiger care pays the most of the three care jobs, 20 at the first tier up to 101
				// at the expert tier.
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("호랑이돌보기(초보자)", "Label_Schedule"); gold = 20; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("호랑이돌보기(중급자)", "Label_Schedule"); gold = 30; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("호랑이돌보기(상급자)", "Label_Schedule"); gold = 45; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("호랑이돌보기(숙련자)", "Label_Schedule"); gold = 67; }
				else						{ name = PPUtil.NSLocalizedString("호랑이돌보기(전문가)", "Label_Schedule"); gold = 101; }
				break;
			case eSchedule.tiEduElementary	:
				comment = PPUtil.NSLocalizedString("초등학생을 가르칩니다.", "Label_Schedule_Comment");
				// Elementary tutoring has no age requirement, while middle and high tutoring need
				// 16 and 17, with higher wages at each level.
				needAge = 0;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("가정교사:초등(초보자)", "Label_Schedule"); gold = 12; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("가정교사:초등(중급자)", "Label_Schedule"); gold = 18; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("가정교사:초등(상급자)", "Label_Schedule"); gold = 27; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("가정교사:초등(숙련자)", "Label_Schedule"); gold = 40; }
				else						{ name = PPUtil.NSLocalizedString("가정교사:초등(전문가)", "Label_Schedule"); gold = 60; }
				break;
			case eSchedule.tiEduMiddle		:
				comment = PPUtil.NSLocalizedString("중학생을 가르칩니다.", "Label_Schedule_Comment");
				needAge = 16;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("가정교사:중등(초보자)", "Label_Schedule"); gold = 17; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("가정교사:중등(중급자)", "Label_Schedule"); gold = 25; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("가정교사:중등(상급자)", "Label_Schedule"); gold = 38; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("가정교사:중등(숙련자)", "Label_Schedule"); gold = 57; }
				else						{ name = PPUtil.NSLocalizedString("가정교사:중등(전문가)", "Label_Schedule"); gold = 86; }
				break;
			case eSchedule.tiEduHigh		:
				comment = PPUtil.NSLocalizedString("고등학생을 가르칩니다.", "Label_Schedule_Comment");
				needAge = 17;
				// High-school tutoring pays 111 at the expert tier, the second-highest wage in the
				// method.
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("가정교사:고등(초보자)", "Label_Schedule"); gold = 22; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("가정교사:고등(중급자)", "Label_Schedule"); gold = 33; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("가정교사:고등(상급자)", "Label_Schedule"); gold = 49; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("가정교사:고등(숙련자)", "Label_Schedule"); gold = 74; }
				else						{ name = PPUtil.NSLocalizedString("가정교사:고등(전문가)", "Label_Schedule"); gold = 111; }
				break;
			case eSchedule.tiCookFriedEgg	:
				comment = PPUtil.NSLocalizedString("쉬운요리를 만듭니다.", "Label_Schedule_Comment");
				// The easy-cooking wages (5, 7, 11, 16, 25) are the same as house cleaning's.
				needAge = 0;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("계란후라이(초보자)", "Label_Schedule"); gold = 5; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("계란후라이(중급자)", "Label_Schedule"); gold = 7; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("계란후라이(상급자)", "Label_Schedule"); gold = 11; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("계란후라이(숙련자)", "Label_Schedule"); gold = 16; }
				else						{ name = PPUtil.NSLocalizedString("계란후라이(전문가)", "Label_Schedule"); gold = 25; }
				break;
			case eSchedule.tiCookCurry 		:
				comment = PPUtil.NSLocalizedString("카레를 만듭니다.", "Label_Schedule_Comment");
				needAge = 0;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("카레(초보자)", "Label_Schedule"); gold = 7; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("카레(중급자)", "Label_Schedule"); gold = 10; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("카레(상급자)", "Label_Schedule"); gold = 15; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("카레(숙련자)", "Label_Schedule"); gold = 23; }
				else						{ name = PPUtil.NSLocalizedString("카레(전문가)", "Label_Schedule"); gold = 35; }
				break;
			case eSchedule.tiCookBeef 		:
				comment = PPUtil.NSLocalizedString("갈비찜을 만듭니다.", "Label_Schedule_Comment");
				// Only this cooking job has a minimum age, 16.
				needAge = 16;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("갈비찜(초보자)", "Label_Schedule"); gold = 10; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("갈비찜(중급자)", "Label_Schedule"); gold = 15; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("갈비찜(상급자)", "Label_Schedule"); gold = 22; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("갈비찜(숙련자)", "Label_Schedule"); gold = 33; }
				else						{ name = PPUtil.NSLocalizedString("갈비찜(전문가)", "Label_Schedule"); gold = 49; }
				break;
			case eSchedule.tiBarClean		:
				comment = PPUtil.NSLocalizedString("주점을 청소합니다.", "Label_Schedule_Comment");
				// Bar cleaning has no age requirement and uses the same wage table as harvesting
				// and elementary tutoring.
				needAge = 0;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("주점청소(초보자)", "Label_Schedule"); gold = 12; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("주점청소(중급자)", "Label_Schedule"); gold = 18; }
				else if(masterly < 25)			{ name = PPUtil.NSLocalizedString("주점청소(상급자)", "Label_Schedule"); gold = 27; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("주점청소(숙련자)", "Label_Schedule"); gold = 40; }
				else						{ name = PPUtil.NSLocalizedString("주점청소(전문가)", "Label_Schedule"); gold = 60; }
				break;
			case eSchedule.tiBarServing		:
				comment = PPUtil.NSLocalizedString("주점에서 서빙합니다.", "Label_Schedule_Comment");
				// Serving and dancing in the bar both need age 17.
				needAge = 17;
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("서빙(초보자)", "Label_Schedule"); gold = 20; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("서빙(중급자)", "Label_Schedule"); gold = 30; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("서빙(상급자)", "Label_Schedule"); gold = 45; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("서빙(숙련자)", "Label_Schedule"); gold = 67; }
				else						{ name = PPUtil.NSLocalizedString("서빙(전문가)", "Label_Schedule"); gold = 101; }
				break;
			case eSchedule.tiBarDance		:
				comment = PPUtil.NSLocalizedString("주점에서 춤춥니다.", "Label_Schedule_Comment");
				needAge = 17;
				// Bar dancing has the highest wage table here, 25 at the first tier up to 126 at
				// the expert tier.
				if(masterly < 6)			{ name = PPUtil.NSLocalizedString("춤추기(초보자)", "Label_Schedule"); gold = 25; }
				else if(masterly < 12)		{ name = PPUtil.NSLocalizedString("춤추기(중급자)", "Label_Schedule"); gold = 37; }
				else if(masterly < 25)		{ name = PPUtil.NSLocalizedString("춤추기(상급자)", "Label_Schedule"); gold = 56; }
				else if(masterly < 44)		{ name = PPUtil.NSLocalizedString("춤추기(숙련자)", "Label_Schedule"); gold = 84; }
				else						{ name = PPUtil.NSLocalizedString("춤추기(전문가)", "Label_Schedule"); gold = 126; }
				break;
			case eSchedule.tiRest			:
				comment = PPUtil.NSLocalizedString("휴식을 합니다.", "Label_Schedule_Comment");
				needAge = 0;
				// Rest is a single entry with zero gold and grade 0, whatever the masterly.
				name = PPUtil.NSLocalizedString("휴식", "Label_Schedule"); gold = 0;
				break;
			case eSchedule.tiVacation		:
				comment = PPUtil.NSLocalizedString("여행을 갑니다.", "Label_Schedule_Comment");
				needAge = 0;
				// Vacation costs a flat 17 gold, with no tiers and no age requirement.
				name = PPUtil.NSLocalizedString("여행", "Label_Schedule"); gold = -17;
				break;
			// Unmatched values break out with no change to the text, gold or age outputs.
			default : break;
		}
		// The return value is always 0; the results travel only through the ref parameters.
		return (0);
	}
	
	/// <summary>
	/// Returns a success chance from 0 to 100. scheduleIndex is an integer, and each case number
	/// equals the eSchedule value named beside it.
	/// </summary>
	public static float GetScheduleSuccBasicPercentage (int scheduleIndex)
	{		
		float result = 100f;
		
		// Equipping item 131 returns full success before any stat or masterly is read.
		if(MainGameData.Instance.actor.IsEquipedItem(131/*ITEM_SECRETBOOK*/) == true)
		{
			return 100f;
		}
		
		MainGameData dataInstance = MainGameData.Instance;
		PPActor pActor = dataInstance.actor;

		// Every case uses one formula: (primary stat × 0.5 + (stamina − stress) × 0.25 + masterly
		// × 0.25) / 8 + base. The primary stat depends on the group, and the base is 50, 35 or 20
		// for the three schedules of each group.
		switch(scheduleIndex)
		{
			// Worked example: morality 100, stamina 60, stress 20 and masterly 8 give 50 + 10 + 2
			// = 62. Dividing by 8 gives 7.75, and adding the base gives 57.75.
			case 10/*tiHouseClean*/: result = (float)pActor.GetAbility(eStat.aMorality) * 0.5f; result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 50f; break;
			// Watering gets base 35, below cleaning's 50, even though its integer value (9) is one
			// less than cleaning's (10).
			case 9/*tiHouseWatering*/: result = (float)pActor.GetAbility(eStat.aMorality) * 0.5f; result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 35f; break;
			// Knitting has the lowest house base, 20, so with equal stats it is 30 points less
			// likely to succeed than cleaning.
			case 11/*tiHouseKnit*/: result = (float)pActor.GetAbility(eStat.aMorality) * 0.5f; result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 20f; break;
			// Intelligence drives science, language and arts. The integer index is cast back to
			// eSchedule to read masterly.
			case 21/*tiNaturalScience*/: result = (float)pActor.GetAbility(eStat.aIntelligent) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 50f; break;
			case 22/*tiLanguage*/: result = (float)pActor.GetAbility(eStat.aIntelligent) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 35f; break;
			case 23/*tiArts*/: result = (float)pActor.GetAbility(eStat.aIntelligent) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 20f; break;
			// Character drives dance, manner and martial arts.
			case 24/*tiDance*/: result = (float)pActor.GetAbility(eStat.aCharacter) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 50f; break;
			case 25/*tiManner*/: result = (float)pActor.GetAbility(eStat.aCharacter) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 35f; break;
			case 26/*tiMartialArts*/: result = (float)pActor.GetAbility(eStat.aCharacter) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 20f; break;
			// Sensitivity drives the farm jobs.
			case 15/*tiFarmWatering*/: result = (float)pActor.GetAbility(eStat.aSensitivity) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 50f; break;
			case 16/*tiFarmMilking*/: result = (float)pActor.GetAbility(eStat.aSensitivity) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 35f; break;
			case 17/*tiFarmHarvest*/: result = (float)pActor.GetAbility(eStat.aSensitivity) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 20f; break;
			// Strength drives the animal-care jobs.
			case 3/*tiCareFrog*/: result = (float)pActor.GetAbility(eStat.aStrength) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 50f; break;
			case 4/*tiCareDog*/: result = (float)pActor.GetAbility(eStat.aStrength) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 35f; break;
			case 5/*tiCareTiger*/: result = (float)pActor.GetAbility(eStat.aStrength) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 20f; break;
			// Charm drives the tutoring jobs.
			case 6/*tiEduElementary*/: result = (float)pActor.GetAbility(eStat.aCharm) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 50f; break;
			case 7/*tiEduMiddle*/: result = (float)pActor.GetAbility(eStat.aCharm) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 35f; break;
			case 8/*tiEduHigh*/: result = (float)pActor.GetAbility(eStat.aCharm) * 0.5f;result += ((float)pActor.GetAbility(eStat.aStamina) - (float)pActor.GetAbility(eStat.aStress)) * 0.25f;
											result += ((float)pActor.GetMasterly((eSchedule)scheduleIndex) * 0.25f);	result /= 8f; result += 20f; break;
			// Any index without a case gets full success, including the cooking and bar jobs, rest
			// and vacation.
			default: result = 100f; break;
		}
		
		// Stress above stamina can push the sum below zero and large stats can push it above 100,
		// so the result is clamped to 0–100.
		if(result < 0f)				result = 0f;
		else if(result > 100f)		result = 100f;
		return (result);
	}
}
