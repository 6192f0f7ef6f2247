using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unity creates this component with the scene and calls Start once. The phase methods are private
/// and take no arguments. They are reached by name through strings given to SLMgr, to NGUI tweens,
/// to StartCoroutine and to SendMessage, and Unity's name-based calls find private methods as well
/// as public ones.
/// </summary>
public class Ending : MonoBehaviour
{
    /// <summary>
    /// The chosen ending, set in CheckEnding or in one of the ruby answer handlers before RunEnding
    /// runs. Every later phase reads it: the course lookups, the atlas bundle choice, the sprite
    /// name, the career scene, the flags array and the achievement switch. The atlas and
    /// achievement tables here cover 0 to 71.
    /// </summary>
    int _endingIndex;
    /// <summary>
    /// _firstIndex/_firstValue and _secondIndex/_secondValue hold the two highest-mastery schedules
    /// found by RunEnding. An index is an eSchedule value cast to int, from 3 to 26 once the scan
    /// has run. A value of 0 marks the slot as unused, and the letter then skips the line that
    /// would name it.
    /// </summary>
    int _firstIndex;
    int _firstValue;
    int _secondIndex;
    int _secondValue;
    /// <summary>
    /// _firstString and _secondString are the schedule display names cut at the first '('. Each
    /// stays null when its matching value is 0, and every read of them in the letter sits behind
    /// that same value check.
    /// </summary>
    string _firstString;
    string _secondString;
    /// <summary>
    /// The table entry for _endingIndex, fetched once in RunEnding. Its goalName feeds the news
    /// lines, the butler's reactions, the name label and the analytics note. Its goalDifficult1
    /// picks the letter background and decides whether the grade sprite appears.
    /// </summary>
    CEndingGoalItem _goalItem;
    /// <summary>
    /// Cleared at the top of endingCompleteCallback and set to true only in the reward pass.
    /// showInfoMessageCallback reads it to decide whether the bonus notice appears before the
    /// return to the intro.
    /// </summary>
    bool _showBounsMessage;
    /// <summary>
    /// Filled by PPUtil.AddPanelSystemLayer in Start through its ref parameter, and assigned
    /// nowhere else in this class. Every talk, yes/no prompt, notice and CloseMessage goes through
    /// it, so it has to exist before CheckEnding runs.
    /// </summary>
    SystemLayerMgr SLMgr;
    /// <summary>
    /// The public UI references are wired in the Unity inspector. afterYear is the opening caption,
    /// whose TweenColor runs twice: once to show it and once to fade it to black.
    /// </summary>
    public UILabel afterYear;
    /// <summary>
    /// Bg00 and Bg01 are the letter backgrounds. Both are enabled in showLetterPage and faded in
    /// the closing paths, and TeamTitleFadein destroys Bg00's parent object.
    /// </summary>
    public UISprite Bg00;
    public UISprite Bg01;
    /// <summary>
    /// Shows the ending picture taken from the downloaded atlas. Its TweenColor drives the
    /// picture's fade in both closing paths, and the callback set on it decides whether the card
    /// panel or the Fin steps come next.
    /// </summary>
    public UISprite SpriteEnding;
    /// <summary>
    /// jobName and playerName receive the goal name and the actor's name in showEndingGoalImage.
    /// Both are hidden again in HideImage and in showFinImage.
    /// </summary>
    public UILabel jobName;
    public UILabel playerName;
    /// <summary>
    /// Fin carries a TweenColor for its fade and a TweenPosition that finCallback starts.
    /// </summary>
    public UISprite Fin;
    /// <summary>
    /// Teamname fades in and then out over 3 seconds each, and is destroyed in
    /// showInfoMessageCallback.
    /// </summary>
    public UILabel Teamname;
    /// <summary>
    /// grade is enabled only for goal items whose goalDifficult1 is 0, and both fade-out paths hide
    /// it.
    /// </summary>
    public UISprite grade;
    /// <summary>
    /// Holds the EndingCardsControl that HideImageCompleteCallback runs.
    /// goIntroMenuCompleteCallback destroys it and clears this reference before the scene changes.
    /// </summary>
    public GameObject panelCards;
    /// <summary>
    /// Starts false and becomes true only when endingCompleteCallback finds this ending's flag
    /// still 0. On a replay pass it stays false, and that value goes to the card panel.
    /// </summary>
    bool _isNewEnding;
    /// <summary>
    /// The number of rubies taken in endingCompleteCallback. It stays 0 on replays, for endings
    /// already seen, and when GetRubyCount returns 0 or less. The ruby notice appears only when it
    /// is above 0.
    /// </summary>
    int _usedRubyCount;
    /// <summary>
    /// Records the answer to the ruby prompt: true after accepting, false after declining. It keeps
    /// its default of false when no prompt was shown.
    /// </summary>
    bool _isUseRuby;
    /// <summary>
    /// Created in LoadEndingAtlasBundle and polled by endingPhase4_1. showEndingGoalImage reads its
    /// asset once that wait has ended.
    /// </summary>
    BundleDownloadHandle _bundleHandleEndingAtlas;

    // Use this for initialization
    void Start()
    {
        // Handles held by the bundle loader are released before this scene starts its own
        // download, the ending atlas requested later from RunEnding.
        BundleLoader.Instance.ReleaseAllHandles();
        
        // Builds the system message layer on this object and hands it back through ref into SLMgr.
        // This must come before CheckEnding, which moves the layer and may show a prompt on it
        // straight away.
        PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
        PPUtil.AddGlobalEventMgr(true);

        // After setup, everything waits on CheckEnding. It either starts the sequence at once or
        // leaves a prompt whose buttons start it.
        CheckEnding();
    }

    void CheckEnding()
    {
        // Moves the message layer to z -100 in its parent's space before any talk or prompt
        // appears, so the first dialog already shows at that depth.
        SLMgr.transform.localPosition = new Vector3(0f, 0f, -100f);
        
        // Two candidate endings are computed: one reached with ruby help and one reached without
        // it. When the two are equal, rubies can make no difference, and no prompt is offered
        // below.
        int currentEndingIndex = PPEnding.GetCurrentEndingIndex(MainGameData.Instance.actor);
        int currentEndingIndexWithNoUseRuby = PPEnding.GetCurrentEndingIndexWithNoUseRuby(MainGameData.Instance.actor);

        // actorBirthDay >= 100000 means endingCompleteCallback has already run for this run. The
        // ruby prompt is skipped and no reward is granted a second time.
        if (MainGameData.Instance.actor.actorBirthDay >= 100000) {
            // A value of 100000 or above holds the ending already granted (100000 is ending 0), so
            // it is replayed as is.
            if (MainGameData.Instance.actor.actorBirthMonth >= 100000) { // 건너 뛰기 인트로로 이전에 온 적이 있는 경우...
                // Example: actorBirthMonth 100049 gives _endingIndex 49. This is the ending stored
                // by the earlier pass, and it is used whatever the current lookup would return.
                _endingIndex = MainGameData.Instance.actor.actorBirthMonth - 100000;
            }
            else {
                // With no stored index, the ruby-assisted ending is used as is. There is no prompt
                // and no charge, because on this path endingCompleteCallback's reward block finds
                // actorBirthDay already offset and skips.
                _endingIndex = currentEndingIndex;
            }

            // A replay starts the sequence at once. _isUseRuby stays false, and none of the gold,
            // item, ruby or flag changes happen again.
            RunEnding();
        }
        else {
            // The ruby offer appears only when spending rubies would change the ending and that
            // better ending has not been seen before. Rubies are charged only for first-time
            // endings, in endingCompleteCallback.
            if (currentEndingIndex != currentEndingIndexWithNoUseRuby && MainGameData.Instance.actor.endingFlags[currentEndingIndex] == 0) {
                // ShowMessage names both answer handlers. Nothing is assigned here, so
                // _endingIndex stays unset until the player answers, and RunEnding starts from
                // whichever handler runs.
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("고귀한 루비를  사용하시면  딸은 보다 나은 미래를 맞이할 수 있습니다. 사용하시겠습니까?"), "RubyUseOKCallback", "RubyUseCancelCallback");
            }
            else {
                // Either the two candidates match or the better ending was seen before, so the
                // ruby-assisted index is taken directly. If that ending was already seen, its flag
                // is set, and endingCompleteCallback charges nothing for it.
                _endingIndex = currentEndingIndex;
                
                RunEnding();
            }
        }
    }

    /// <summary>
    /// Handler for accepting the ruby offer. The prompt shown in CheckEnding calls it by name.
    /// </summary>
    void RubyUseOKCallback()
    {
        // CloseMessage returning false means the dialog did not close. The handler then stops so
        // it cannot start the ending twice.
        if (!SLMgr.CloseMessage()) return;

        _isUseRuby = true;

        // The ruby-assisted index is looked up again instead of being carried over from
        // CheckEnding. No rubies are taken here. The charge happens in endingCompleteCallback
        // through GetRubyCount for whatever index is stored.
        _endingIndex = PPEnding.GetCurrentEndingIndex(MainGameData.Instance.actor);
        RunEnding();
    }

    /// <summary>
    /// Handler for declining the ruby offer. It mirrors RubyUseOKCallback but stores the other
    /// index.
    /// </summary>
    void RubyUseCancelCallback()
    {
        if (!SLMgr.CloseMessage()) return;

        _isUseRuby = false;

        // Declining plays the ending reached without rubies. endingCompleteCallback still calls
        // GetRubyCount on the stored index, so any charge depends on this index and not on the
        // answer itself.
        _endingIndex = PPEnding.GetCurrentEndingIndexWithNoUseRuby(MainGameData.Instance.actor);
        RunEnding();
    }

    void RunEnding()
    {
        // Runs once per scene, after _endingIndex is fixed. The goal item is fetched first because
        // the letter, the picture labels and the background choice all read it later.
        _goalItem = PPEnding.getEndingGoalItemWithEndingIndex(_endingIndex);
        
        // Resetting to 0 lets any mastery of 0 or more take the first slot. Example: if every
        // mastery is 0, each step ties, so _firstIndex ends at 26 and _secondIndex at 25, both
        // with value 0, and the value checks below skip both name lookups.
        _firstIndex = 0;
        _firstValue = 0;
        _secondIndex = 0;
        _secondValue = 0;
        _firstString = null;
        _secondString = null;

        // This scans schedules 3 through 26 and keeps the two highest masteries for the letter
        // text. The <= comparison lets a later schedule with an equal value take first place,
        // pushing the old first down to second. Example: masteries 5, 9, 9 give first = the last 9
        // and second = the earlier 9.
        for (int i = 3; i < 27; ++i) {
            // An example without ties, looking only at schedules 3, 4 and 5 with masteries 7, 3
            // and 5. Schedule 3 takes first with 7, schedule 4 takes second with 3, and then
            // schedule 5 replaces it, because 5 is below 7 but at least 3.
            if (_firstValue <= MainGameData.Instance.actor.GetMasterly((eSchedule)i)) {
                _secondIndex = _firstIndex;
                _secondValue = _firstValue;
                _firstIndex = i;
                _firstValue = MainGameData.Instance.actor.GetMasterly((eSchedule)i);
            }
            else if (_secondValue <= MainGameData.Instance.actor.GetMasterly((eSchedule)i)) {
                // A value that does not beat the first but is at least the second replaces the
                // second. The old second is dropped, not shifted down.
                _secondIndex = i;
                _secondValue = MainGameData.Instance.actor.GetMasterly((eSchedule)i);
            }
        }

        // strDesc and nDiff exist only to fill the ref parameters of GetScheduleInfo. Both lookups
        // write into them, and their values are not read afterwards.
        string strDesc = string.Empty;
        int nDiff = 0;

        // A zero value means no schedule was ever trained. The name lookup and the letter lines
        // that use it are then skipped.
        if (_firstValue > 0) {
            // Fetches the display name of the top schedule into _firstString through its ref
            // parameter.
            PPSchedule.GetScheduleInfo(MainGameData.Instance.actor, (eSchedule)_firstIndex, ref _firstString, ref strDesc, ref nDiff);
            // Only the text before the first '(' is kept, so the parenthetical part of the
            // schedule name is left out of the letter.
            _firstString = _firstString.Split(new char[] { '(' })[0];
        }
        // The second lookup is guarded separately. A run with only one trained schedule still gets
        // its first name while _secondString stays null.
        if (_secondValue > 0) {
            PPSchedule.GetScheduleInfo(MainGameData.Instance.actor, (eSchedule)_secondIndex, ref _secondString, ref strDesc, ref nDiff);
            // The same cut as for the first name. Split always returns at least one element, so
            // [0] is the whole name when there is no '('. Example: "Name (x)" becomes "Name " with
            // the trailing space kept.
            _secondString = _secondString.Split(new char[] { '(' })[0];
            
        }

        // The ending music starts before the first tween and keeps playing until
        // goIntroMenuCompleteCallback stops it.
        PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Ending);
        
        // The atlas download starts here so it can run while the dialogue plays. endingPhase4_1
        // waits for it before the picture is shown.
        LoadEndingAtlasBundle();

		// The sequence is chained by callback names. Each ShowTalk or tween finish names the next
		// phase to invoke, so renaming a method breaks the chain silently.
		endingPhase0();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// First phase. It shows the caption and starts its tween with the from and to values the
	/// component already holds from the scene.
	/// </summary>
	void endingPhase0()
	{
		this.afterYear.enabled = true;
		this.afterYear.GetComponent<TweenColor>().enabled = true;
		// callWhenFinished is a method name that NGUI calls by message when the tween ends. It
		// must match a method on this component.
		this.afterYear.GetComponent<TweenColor>().callWhenFinished = "afterYearHide";
	}

	// 엔딩시 애프터이어 사라짐 
	void afterYearHide()
	{
		// Reset rewinds the tween so the same component can play again with new endpoints.
		this.afterYear.GetComponent<TweenColor>().Reset();
		// The caption is now driven from white to black. The first run's endpoints are replaced,
		// which makes this second run the fade-out.
		this.afterYear.GetComponent<TweenColor>().from = Color.white; 
		this.afterYear.GetComponent<TweenColor>().to = Color.black;
		this.afterYear.GetComponent<TweenColor>().callWhenFinished = "endingPhase1";
		// Enabling comes after the endpoints and the callback are set, so the tween starts with
		// the new values.
		this.afterYear.GetComponent<TweenColor>().enabled = true;
	}

    /// <summary>
    /// Runs when the caption's fade-out ends. It hides the caption and decides whether the extra
    /// course-0 exchange plays before the letter arrives.
    /// </summary>
    void endingPhase1()
    {
		this.afterYear.enabled = false;
		Debug.Log("comein??");
        // The course number groups endings that share dialogue. Each later phase looks it up again
        // instead of keeping it in a field.
        int nEndingCourse = PPEnding.getEndingCourse(_endingIndex);

        // Course 0 gets an extra newsboy and butler exchange before the shared letter-arrival
        // scene.
        if (nEndingCourse == 0)  // 여왕 엔딩일 경우
        {
            // Talks are queued in order. Every talk except the last uses closeCallback to advance,
            // and only the last names the next phase.
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("신문배달부"), PPUtil.NSLocalizedString("호외요~ 호외! 새로운 여왕님이 탄생했습니다. 호외요~!!"), Constants.eNewsBoyCharacter, "closeCallback");
            // The second of the two talks names endingPhase2, so that phase starts when the
            // butler's line is closed.
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("밖이 온통 시끌시끌 하네요. 새로운 여왕님의 인기가 대단한가 봅니다."), Constants.eMaleButlerCharacter, "endingPhase2");
        }
        else
        {
            // Other courses enter endingPhase2 directly, with no talk of their own queued first.
            endingPhase2();
        }
    }

    /// <summary>
    /// Letter-arrival phase. It queues the talks that bring the letter, and the last of them hands
    /// off to endingPhase3.
    /// </summary>
    void endingPhase2()
    {
        // A talk shown earlier whose close fails does not advance the sequence.
        if (!SLMgr.CloseMessage()) return;

        // The ending course picks how the letter arrives. Unlisted courses, such as 2, fall to the
        // default wording.
        switch (PPEnding.getEndingCourse(_endingIndex)) {
            // Courses 0 and 1 get the longest arrival: the doorbell, the butler, a narration, the
            // butler again, and then the sealed letter being opened.
            case 0:
            case 1:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("초인종"), PPUtil.NSLocalizedString("딩동~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주인님. 왕궁에서 전령이 왔습니다."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("전령은 왕국 봉인이 찍힌 편지를 전해주고 갔다."), Constants.eTextNoCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("오오, 아가씨에게서 온 소식이네요. 무슨 일일까요? 게다가 이 편지봉투는 왕국 봉인이 찍혀있네요."), Constants.eMaleButlerCharacter, "closeCallback");
                // The actor's name goes through PPJOSA with "이" before it fills {0}. Most lines in
                // this sequence that put a name before a verb use that same pattern.
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("화려한 왕국봉인을 조심스레 뜯자 {0} 정성들여 쓴 편지가 있다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), Constants.eTextNoCharacter, "endingPhase3");
                break;
            // Courses 3, 5 and 99 share a shorter arrival of two talks.
            case 3:
            case 5:
            case 99:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주인님. 아가씨에게서 편지가 왔습니다. 꽤 화려한 편지봉투네요."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("겉이 화려하게 장식되어 있는 편지봉투를 열자 {0} 정성들여 쓴 편지가 있다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), Constants.eTextNoCharacter, "endingPhase3");
                break;
            // In course 4 a stranger delivers the letter. The second line uses the name unchanged,
            // because the format already puts "의" after {0}.
            case 4:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주인님. 아가씨가 보냈다는 사람이 찾아왔습니다."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("수상한 사람은 {0}의 편지를 주고 사라졌다"), MainGameData.Instance.actor.actorName), Constants.eTextNoCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("인상이 정말 이상한 사람이네요... 아가씨의 편지를 두고 갔습니다."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("검은색 봉투를 열자 {0} 흘려 쓴 편지가 있다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), Constants.eTextNoCharacter, "endingPhase3");
                break;
            // Course 6 and the default have the same butler line and differ only in the
            // narration's wording of how the letter was written.
            case 6:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주인님. 아가씨에게서 편지가 왔습니다. 잘 계신지 궁금하네요."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("편지봉투를 열자 {0} 흘려 쓴 편지가 있다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), Constants.eTextNoCharacter, "endingPhase3");
                break;
            // The default covers course 2 and any course number not listed above.
            default:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주인님. 아가씨에게서 편지가 왔습니다. 잘 계신지 궁금하네요."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("편지봉투를 열자 {0} 정성들여 쓴 편지가 있다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), Constants.eTextNoCharacter, "endingPhase3");
                break;
        } 
    }
    
    /// <summary>
    /// Reading phase. The letter page appears first, and then the opening lines are queued.
    /// </summary>
    void endingPhase3()
    {
        if (!SLMgr.CloseMessage()) return;
        
        // The backgrounds are enabled and their tweens started before any letter line is shown.
        showLetterPage();

        // Course 6 skips the thank-you line, while every other course shares it.
        switch (PPEnding.getEndingCourse(_endingIndex)) {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 99:
            default:
                // Lines read from the letter pass an empty name with eLetterCharacter, and the
                // rest of the letter keeps that style.
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("아버지, 건강하게 잘 계신가요?"), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("그동안 저를 키워주셔서 정말 감사했어요. 아버지와 함께한 시간은 정말 행복했답니다."), Constants.eLetterCharacter, "closeCallback");
                break;
            case 6:
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("아버지, 건강하게 잘 계신가요?"), Constants.eLetterCharacter, "closeCallback");
                break;
        }

        // The second switch picks the line that leads into the news. Only this last talk names
        // endingPhase4.
        switch (PPEnding.getEndingCourse(_endingIndex)) {
            case 0:
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("오늘은 기쁜 소식을 알려드릴게요!"), Constants.eLetterCharacter, "endingPhase4");
                break;
            case 3:
            case 4:
            case 5:
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("제 소식 들으셨나요?"), Constants.eLetterCharacter, "endingPhase4");
                break;
            case 6:
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("저 실은...."), Constants.eLetterCharacter, "endingPhase4");
                break;
            // Course 99, courses 1 and 2, and any unlisted course share this lead-in.
            case 99:
            default:
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("제 소식 궁금하셨죠?"), Constants.eLetterCharacter, "endingPhase4");
                break;
        }
    }
    
    /// <summary>
    /// Runs when the letter's lead-in line is closed.
    /// </summary>
    void endingPhase4()
    {
        if (!SLMgr.CloseMessage()) return;
        
        // The switch to a coroutine exists because the atlas bundle may still be downloading. The
        // picture cannot be set until it finishes.
        StartCoroutine("endingPhase4_1");
    }


	/// <summary>
	/// The coroutine is started by name from endingPhase4.
	/// </summary>
	IEnumerator endingPhase4_1()
	{
		// The loop polls once per frame while the handle is Downloading. Any other state ends the
		// wait, and this code does not check for failure.
		while(_bundleHandleEndingAtlas.state == BundleDownloadState.InProgress)
		{
			yield return new WaitForEndOfFrame();
		}
		// SendMessage is used so the next phase runs on this same component once the wait is over.
		SendMessage("endingPhase4_2");
	}

    /// <summary>
    /// Runs after the atlas wait, through SendMessage from endingPhase4_1.
    /// </summary>
    void endingPhase4_2()
    {
        // The picture and its labels are set before the news lines are queued, so the image is on
        // screen while they are read.
        showEndingGoalImage();

        // The first switch holds the news itself. Course 99 queues nothing here, so its letter
        // goes straight on to the schedule lines.
        switch (PPEnding.getEndingCourse(_endingIndex)) {
            case 0:
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("저 여왕이 되었답니다! 이건 모두 아버지 덕분이에요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("여왕 선발대회에 나가기 위해서 정말 준비 많이 했답니다."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("한두가지 잘해서는 안되고 모든걸 다 잘해야 되더라구요."), Constants.eLetterCharacter, "closeCallback");
                break;
            case 1:
                // Courses 1, 3, 4, 5 and 6 and the default put the goal name into the news line
                // through PPJOSA with "이". Course 0's news does not name the goal.
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("저 {0} 되었답니다! 이게 다 아버지 덕분이에요."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("독립하고나서 공부도 많이 하고, 몬스터 퇴치도 하고 정말 많은 일이 있었어요."), Constants.eLetterCharacter, "closeCallback");
                break;
            case 3:
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("저 {0} 되었답니다! 이게 다 아버지 덕분이에요."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("TV에도 나오고 인터뷰도 많이 하고 정말 바쁜 나날을 보내고 있어요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("독립하고나서 정말 많은 일을 겪었답니다."), Constants.eLetterCharacter, "closeCallback");
                break;
            case 5:
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("저 {0} 되었답니다! 덕분에 모자란 것 하나 없이 잘 살고있어요."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("어린시절엔 상상도 못했던 많은 돈을 부족함 없이 쓰고있답니다."), Constants.eLetterCharacter, "closeCallback");
                break;
            case 4:
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("저 {0} 되었답니다!"), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("좀 바쁘게 돌아다니고 있지만 나름 재미있게 살고있어요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("독립하고나서 정말 많은 일을 겪었지만..."), Constants.eLetterCharacter, "closeCallback");
                break;
            case 6:
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("저 {0} 되었어요..."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("처음엔 잘 되는가 싶었는데 맘대로 안되네요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("아무도 날 상대해 주지 않아요. 제가 할 일은 없는것 같아요."), Constants.eLetterCharacter, "closeCallback");
                break;
            case 99:
                break;
            default:
                // The text for ending 49 needs a different particle and verb, so it is picked out
                // by index instead of by course.
                if ( _endingIndex == 49 ) // 49인덱스는 지울수 없음...
                {
                    // Here the goal name takes "을" instead of "이", and the sentence adds "하게"
                    // before the verb.
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("저 {0} 하게 되었답니다! 이게 다 아버지 덕분이에요."), PPUtil.PPJOSA(_goalItem.goalName, "을")), Constants.eLetterCharacter, "closeCallback");
                }
                else
                {
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("저 {0} 되었답니다! 이게 다 아버지 덕분이에요."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eLetterCharacter, "closeCallback");
                }

                // This line ends the default branch for every index that reaches it, 49 included.
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("독립하고나서 정말 많은 일을 겪었답니다."), Constants.eLetterCharacter, "closeCallback");
                break;
        }

        // Lines about the top two schedules appear only for schedules whose value is above zero,
        // matching the checks in RunEnding.
        switch (PPEnding.getEndingCourse(_endingIndex)) {
            // The second switch holds memories of the top schedules and the sign-off. Courses 4, 5
            // and 6 have their own wording; every other course shares this group.
            case 0:
            case 1:
            case 2:
            case 3:
            case 99:
            default:
                // Course 6 uses _firstString without a particle because its sentence is built
                // differently.
                if( _firstValue > 0 )
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("그때마다 {0} 정말 많은 도움이 되었어요."), PPUtil.PPJOSA(_firstString, "이")), Constants.eLetterCharacter, "closeCallback");
                // The second name is used without PPJOSA because the format already puts "도" after
                // {0}.
                if( _secondValue > 0)
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("그리고 {0}도 많이 기억에 남네요."), _secondString), Constants.eLetterCharacter, "closeCallback");
                // This group has three closing lines before the signature. Course 4 has two, and
                // courses 5 and 6 have one each.
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("배운대로 잘 하다보니 여기까지 왔어요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("정말 감사합니다. 앞으로도 아버지 가르침대로 열심히 할게요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("그럼 몸 건강하시고 행복하세요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("아버지 딸 {0} 올림."), MainGameData.Instance.actor.actorName), Constants.eLetterCharacter, "closeCallback");
                break;
            case 5:
                if( _firstValue > 0 )
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("가끔 힘들긴 하지만 {0} 정말 많은 도움이 되었어요."), PPUtil.PPJOSA(_firstString, "이")), Constants.eLetterCharacter, "closeCallback");
                if( _secondValue > 0)
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("그리고 {0}도 많이 기억에 남네요."), _secondString), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("가끔 편지 보낼게요. 몸 건강하시고 행복하세요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("아버지 딸 {0} 올림."), MainGameData.Instance.actor.actorName), Constants.eLetterCharacter, "closeCallback");
                break;
            // Course 4 reuses the default's second-schedule line and changes the wording around
            // it.
            case 4:
                if( _firstValue > 0 )
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("어린시절에 배운 {0} 정말 많은 도움이 되었어요."), PPUtil.PPJOSA(_firstString, "이")), Constants.eLetterCharacter, "closeCallback");
                if( _secondValue > 0)
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("그리고 {0}도 많이 기억에 남네요."), _secondString), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("시간이 많지 않지만 또 편지 보내겠습니다."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("그럼 몸 건강하시고 행복하세요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("아버지 딸 {0} 올림."), MainGameData.Instance.actor.actorName), Constants.eLetterCharacter, "closeCallback");
                break;
            case 6:
                if( _firstValue > 0 )
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("옛날 생각을 하려해도 어린시절 기억은 {0} 한것 밖에 기억이 안나요."), _firstString), Constants.eLetterCharacter, "closeCallback");
                if( _secondValue > 0)
                    SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("아, {0}도 했었던거 같아요."), _secondString), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("가끔 편지 보낼게요. 몸 건강하시고 행복하세요."), Constants.eLetterCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("아버지 딸 {0} 올림."), MainGameData.Instance.actor.actorName), Constants.eLetterCharacter, "closeCallback");
                break;
        }

        // The third switch holds the butler's reaction. In every branch, exactly one talk names
        // endingPhase_end, and it is the last talk this method queues.
        switch (PPEnding.getEndingCourse(_endingIndex)) {
            case 0:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨가 꿈에도 그리던 여왕님이 되셨군요."), Constants.eMaleButlerCharacter, "closeCallback");
                // Each course's last butler line hands control to endingPhase_end.
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("이렇게 좋은 일이… 주인님 정말 축하드립니다."), Constants.eMaleButlerCharacter, "endingPhase_end");
                break;
            case 1:
                // The goal name goes through PPJOSA with "이" in each butler line that names it.
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨가 {0} 되셨군요. 훌륭하게 키워내셨어요. 축하드립니다."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eMaleButlerCharacter, "endingPhase_end");
                break;
            case 3:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨가 {0} 되셨군요. 유명해지셨네요. 축하드립니다."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eMaleButlerCharacter, "endingPhase_end");
                break;
            case 5:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨가 부자가 되셨네요. 행복하셔야할텐데..."), _goalItem.goalName), Constants.eMaleButlerCharacter, "endingPhase_end");
                break;
            case 4:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨가 {0} 되셨다니... 부디 몸 건강하셔야 할텐데요."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eMaleButlerCharacter, "endingPhase_end");
                break;
            case 6:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨가 {0} 되시다니... 다시 돌아오시라고 하시는 편이 어떨까요."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eMaleButlerCharacter, "endingPhase_end");
                break;
            // The default takes courses 2 and 99 and any unlisted course. Index 49 again gets the
            // "을" wording.
            default:
                if ( _endingIndex == 49 ) // 49인덱스는 지울수 없음...
                {
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨가 {0} 하게 되셨군요. 정말 좋은 일이네요. 축하드립니다."), PPUtil.PPJOSA(_goalItem.goalName, "을")), Constants.eMaleButlerCharacter, "endingPhase_end");
                }
                else
                {
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨가 {0} 되셨군요. 정말 좋은 일이네요. 축하드립니다."), PPUtil.PPJOSA(_goalItem.goalName, "이")), Constants.eMaleButlerCharacter, "endingPhase_end");
                }
                break;
        }
    }

    /// <summary>
    /// Career scene phase, run when the butler's last line is closed. It queues the scene for this
    /// ending index and then the closing line that leads to endingCompleteCallback.
    /// </summary>
    void endingPhase_end()
    {
        if (!SLMgr.CloseMessage()) return;

        // The career scene is keyed by the ending index itself, not the course. Indexes with no
        // case here, such as 34, play the default scene.
        switch (_endingIndex) {
            // Index 0's scene. Most scenes open with the actor's name as speaker and
            // eBossCharacter, followed by narration about what she became.
            case 0:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("모든이들이 행복한 삶을 살수 있도록 해야합니다!"), Constants.eBossCharacter, "closeCallback");
                // In this scene the narration lines use the three-argument ShowTalk, with an empty
                // name and no character id.
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 어진 정치와 뛰어난 판단력으로 나라를 훌륭하게 다스렸습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 여왕으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 1:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("그렇군요. 그 안건에 대해서는 여왕님과 의논해 보겠습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 어진 정치와 뛰어난 판단력으로 재상의 역활을 훌륭하게 해냈습니다.."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 재상으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 2:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("음. 이렇게 하면 결과가 요렇게 되고..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 기술력으로 획기적인 기술을 많이 만들어냈습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 과학자로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 3:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("저희 나라에서는 이번 사태에 대해 깊은 유감으로 생각합니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 외교력으로 주변국가와의 평화를 지속시킬 수 있었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 외교관으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 4:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("..의 이론에 대해 깊이 토론해 보겠습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 후학양성을 위해 대학에 자리를 잡았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                // A possessive line. The name is formatted unchanged because "의" is already in the
                // format string, and cases 5, 6, 7 and 21 do the same.
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0}의 수천명의 제자들은 왕국의 발전에 크게 이바지 했습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 교수로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 5:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("피고의 죄가 무죄임이 밝혀졌음을 선고합니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 평등한 세상을 만들기 위해서 법관이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0}의 명판결로 수많은 사람들이 평등한 재판을 받을 수 있었습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 판사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 6:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("자~ 어디가 아픈건지 알아볼께~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 아픈 사람이 없는 세상을 위해서 의사가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0}의 신기에 가까운 의술로 많은 사람들이 그들의 목숨을 건졌습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 의사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 7:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("걱정마세요~ 금방 나을수 있답니다~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 아픈 사람이 없는 세상을 위해서 간호사가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0}의 헌신적인 간호로 많은 사람들이 희망을 얻었습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 간호사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 8:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("여기서 주인공이 여주인공이랑 요렇게 되서 사건을 해결하면..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 글솜씨로 대중을 매료시켰습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 소설가로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 9:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("잠깐, 거기 움직이시면 그리기 힘들어요~ 참으세요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 그림솜씨로 대중을 매료시켰습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 화가로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 10:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("랄라라~~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 무용으로 대중을 매료시켰습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 무용가로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 11:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("컷! 컷! 그게 아니야... 감정을 이렇게 살려야지!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 영화감독이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 제작한 영화는 항상 극장이 손님들로 북적이게 만들었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 영화감독으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 12:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("아!! 또 기획수정이에요?? 도대체 몇번째인가요.... 이 보스만 잡고 해줄게요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 게임회사에서 멋진 게임을 만들었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 제작한 게임은 크게 성공하지는 않았지만 두꺼운 매니아층을 형성했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 게임회사직원으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 13:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("냥냥~ 제가 그린 동인만화랍니다~ 구경하세요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동인계라는 세계에 빠지고 말았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 코스프레와 동인지로 동인 세계에 이름을 날렸습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동인녀로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 14:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("전하, 그 일은 제게 맡겨주시겠어요?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 왕을 도와 나라를 평화롭게 이끌었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 왕비로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 15:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("제 노래를 들어주세요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 재능와 끼를 이용해서 인기있는 연예인이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 연예인으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 16:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("백작님~ 오늘 무도회에서는 제가 제일 예쁘겠죠?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 우아함과 매력으로 백작에게 청혼을 받아 백작 부인이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 백작부인으로서 기품을 잃지 않고, 가난한 사람들을 항상 도우며 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 백작부인으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 17:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("음.. 이 옷이 맘에 드네요. 오늘 디너파티에는 이걸 입어야겠어요."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 매력으로 재벌의 부인이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 재벌의 부인이 되어 가난한 사람들을 항상 도우며 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 재벌부인으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 18:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("사장님 1번 전화입니다. 거래처 박사장님이십니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 매력으로 비서가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 탁월한 능력은 보여주지 않았지만, 훌륭하게 비서역할을 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 비서로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 19:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("자~ 다됐다. 오늘 저녁메뉴는 너희들이 좋아하는 건포도빵이란다~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 평범한 농부에게 시집을 가서 평화로운 삶을 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 탁월한 능력은 보여주지 않았지만, 훌륭하게 농부의 부인의 열할을 해 주었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 농부의부인으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 20:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("새로 사준 반지 정말 맘에 들어요~ 당신은 역시 절 사랑하시는군요."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 지주의 애인이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 넘치는 매력으로 돈많은 지주를 매료시켜, 그의 애인이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 지주의애인으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 21:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("아빠~ 전 아빠와 집사 말고 다른 남잔 다 필요없어요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 몇 년간의 결혼생활이 파경에 이른후 다시 집으로 돌아왔습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0}의 사치와 변덕에 남편이 견디지 못한것 같습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이혼녀로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 22:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("정의는 승리한다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 무예 실력으로 위험한 몬스터로부터 나라를 지켜냈습니다!"), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 용사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 23:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("제군들의 무운을 빈다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 무예 실력으로 이웃나라의 침공으로부터 나라를 지켜냈습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 장군으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 24:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("내 임무는 공주님을 지키는 거야!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 무예 실력으로 최연소 근위대장에 임명되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 근위대장으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 25:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("목소리가 그것밖에 안나오나! 더 크게!!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 무예 실력으로 최연소 무예사범에 임명되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 훌륭한 무예사범으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
              case 26:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("삑~삐익~ 오늘은 교통정리구나."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 민중의 지팡이 경찰이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 많은 범죄자들을 검거해서 일반인들이 편히 살수 있도록 하였습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 경찰로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 27:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("어머, 오늘도 오셨네요~ 오늘은 바렌틴 27년산을 사주는거죠? 이리오세요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 자신만의 매력을 살려 고급 접대부가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 매력으로 많은 남성들을 유혹했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 시대를 풍미한 고급 접대부로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 28:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("자~자~ 신나게 놀아보자고요~~ 오빠 여길 봐줘요~~~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집의 쇼걸이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 매력으로 많은 남성들을 유혹했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 쇼걸로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 29:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("얘들아~ 오늘은 꽃게파를 묻어버리자... 연장 챙겨라!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 암흑가의 보스가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("많은 사람들은 {0}의 악명에 몸을 떨었고, 그녀는 사회적인 범죄자가 되었습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 암흑가의 보스로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 30:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("훗~ 이 카드가 있는한 나에게 패배란 없어~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 사기꾼이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                // PPJOSA gets "로" here for the "because of her" wording, and case 32 uses the same
                // marker.
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("많은 사람들은 {0} 인해 피해를 입었고, 그녀는 사회적인 범죄자가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "로")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 사기꾼으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 31:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("예~ 5번 테이블에 생맥주 5000cc 추가요~ 저 사주시는거에요? 와~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 종업원이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 비록 술집종업원이지만 열심히 일했고, 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 종업원으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 32:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("어이~ 먼저 친건 그쪽이라고~~ 어디 해볼테야?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 불량배가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("많은 사람이 {0} 인해 피해를 입었고, 그녀는 범죄자가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "로")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 불량배로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 33:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("김씨~ 시멘트 여기 좀 더 넣어야할것 같아. 이쪽에 파이프도 새로 넣어야 되고~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 막노동꾼이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 비록 막노동꾼이 되었지만, 행복한 삶을 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 막노동꾼로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 35:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("네~ 4천골드요? 네~ 바로되죠.. 이자요?? 이자 걱정은 마세요.. 저흰 40%이상 안받습니다. 아.. 그럼요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 사채업자가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 사채업자가 되어 가난한 사람들을 괴롭히면서 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 사채업자로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 36:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("믿으세요! 우리 아빠신께서는 전지전능하십니다. 전 재산을 아빠신께 공헌하십시오!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 신흥종교 교주가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 신흥종교 교주가 되어 많은 이들의 인생을 구렁텅이에 빠뜨렸고, 사회적인 범죄자가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 신흥종교 교주로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 37:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("오케이~ 이번 신상은 이 빨간 원피스로 하자고~ 중간에 목걸이는 이게 좋겠네~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 의상디자이너가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 의상디자이너가 되어 아름다운 옷을 만들면서 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 의상디자이너로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 38:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("주인님, 오늘도 빨래가 잘 마를거 같아요."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 부잣집의 하녀가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 부잣집의 하녀가 되어 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 하녀로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 39:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("돼순아, 닭순이랑 싸우면 안돼~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 농부가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 농부가 되어 나름대로의 성공을 거두면서 평화롭게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 농부로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 40:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("사장님 여기 씨를 뿌리겠습니다. 네~ 여기가 제일 좋을 것 같아요.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 농장 프리터가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 농장 아르바이트일을 하며 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 농장 프리터로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 41:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("돼순아, 덕돌이를 괴롭히면 안돼~ 사이좋게 지내야지~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동물농장 주인이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동물농장 주인이 되어 나름대로의 성공을 거두면서 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동물농장 주인으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 42:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("가만히 있어~ 목욕할때 왜 이렇게 움직이니~ 착하지~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동물농장 프리터가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동물농장 프리터로 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 동물농장 프리터로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 43:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("오늘 배울 부분은.. 32페이지를 펼쳐보세요. 이 삼각형의 세변은...."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 선생님이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 선생님이 되어 학생들을 가르치며 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 선생님으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 44:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("내가 이 부분은 족집게야.. 이거 꼭 시험에 나와.. 정말이라니까~~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 족집게로 유명한 과외 프리터가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 과외 프리터가 되어 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 과외 프리터로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 45:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("오늘 스프의 컨셉은 당근입니다. 치즈와 당근의 조화가 먹음직스럽지 않나요?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 요리사가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 요리사가 되어 맛있는 요리를 만들면서 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 요리사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 46:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("네 새우튀김 다 됐어요~. 주방장님 4번 테이블에 정식 셋트있습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 레스토랑 프리터가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 레스토랑 프리터가 되어 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 레스토랑 프리터로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 47:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("어디보자.. 생맥주 더 주문해 둬야겠고, 발렌타인들이 다 떨어졌네. 주문 넣어야겠다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 사장이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 사장이 되어 나름대로의 성공을 거두면서 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 사장으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 48:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("네 얼른 치우겠습니다. 5번 테이블에 500 세잔, 마른안주 1개요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 프리터가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 프리터가 되어 평범하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 술집 프리터로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 49:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("이 스웨터는 나의 님을 위한거니 한땀 한땀 정성스럽게 만드는거야."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 매력과 현모양처의 능력으로 좋은 사람과 결혼해 행복하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                // The name is used unchanged because "에게" follows {0} in the format string. Case
                // 50 does the same.
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("이렇게 행복한 {0}에게 그녀의 어린 시절을 물어보면 항상 그녀는 그녀의 아버지에 대한 이야기를 했습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 행복한 신부로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;  
            case 50:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("세상의 모든 불쌍한 사람들을 어여삐 여기시고, 사랑하소서"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 수녀가 되어 세상에 고통받는 많은 이들을 위해 기도하고, 그들을 도우며 행복한 삶을 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("이렇게 행복한 {0}에게 그녀의 어린 시절을 물어보면 항상 그녀는 그녀의 아버지에 대한 이야기를 했습니다."), MainGameData.Instance.actor.actorName), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 행복한 수녀로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 51:

                // From 51 onward the scenes are longer and bring in other speakers by localized
                // name. Most use eBossCharacter, and some lines use eTextNoCharacter or the butler
                // character.
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("각하"), PPUtil.NSLocalizedString("넌 누구냐! 어떻게 여기에!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("각하"), PPUtil.NSLocalizedString("크억!!!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("목표 대상 제거 완료...........이탈한다...."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("우당당탕! 와르르..."), Constants.eTextNoCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("추종자1"), PPUtil.NSLocalizedString("누...누구냐! 각...각하가!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("추종자2"), PPUtil.NSLocalizedString("각하가 살해당하셨다! 암살자다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("추종자3"), PPUtil.NSLocalizedString("암살자를 어서 잡아라!"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 암살기술로 암살 대상을 차례차례 제거해 나갔다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 어두운 암살자로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 52:

                SLMgr.ShowTalk(PPUtil.NSLocalizedString("레이더병"), PPUtil.NSLocalizedString("대...대령님! 하얀녀석입니다. 하얀녀석이 나타났습니다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("기체의 성능 차이가 전력의 결정적 차이가 아니란걸 알려주마!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("이 이상은 그냥 두지 않는다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("MS-06S-MK2 발진한다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("안문호"), PPUtil.NSLocalizedString("나..난... 저 녀석을 이기고 싶어!"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 조종기술과 감수성으로 3배의 붉은 대령이라는 별명을 얻으며 전쟁에서 활약했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 파일럿으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 53:

                SLMgr.ShowTalk(PPUtil.NSLocalizedString("막내"), PPUtil.NSLocalizedString("선..선장님! 해군입니다. 저... 해군 깃발은.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("막내"), PPUtil.NSLocalizedString("카...카프 중장의 깃발입니다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("모두 걱정하지마라!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("세상에 굴복하지 말고, 해적의 정신으로 싸우다 죽자!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해적 일동"), PPUtil.NSLocalizedString("와! 와! 와!"), Constants.eBossCharacter, "closeCallback");
                
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 리더쉽과 전투기술로 바다를 누렸습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 용감한 해적으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 54:
              
                // Case 54 pairs eMaleButlerCharacter for the butler's lines with eBossCharacter
                // for the actor's lines.
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨 연미복의 옷깃 각도가 틀렸습니다. 옷깃은 정확히 25도 각도를 유지하도록 하셔야 합니다."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("아... 그렇구나 알았어!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("A레벨 집사 시험이 이제 많이 남지도 않았는데 이러시면 곤란하십니다."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("평생 B레벨 집사로 일하실 수는 없지 않습니까?"), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("나도 열심히 노력해서 유명한 리히토 집사님처럼 S레벨 집사가 되어 보이겠어! 걱정하지마!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("넵! 아가씨 파이팅!"), Constants.eMaleButlerCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 특유의 성품과 가사능력으로 훌륭한 S레벨 집사가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 유능한 집사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 55:

                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자1"), PPUtil.NSLocalizedString("아아... 팥선수 아직 눈치채지 못하고 있어요!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자2"), PPUtil.NSLocalizedString("설마하니 3번 연속으로 벙커러쉬를 할줄은 상상도 못한거죠!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자1"), PPUtil.NSLocalizedString("아아... 여기서...여기서... 눈치를 채나요?!?!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자2"), PPUtil.NSLocalizedString("눈치 챘어요! 눈치 챘어요! 유닛들 벙커로 돌격합니다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자1"), PPUtil.NSLocalizedString("하지만, 병력이 본진에서 빠진사이 드롭쉽이에요 드롭쉽!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자1"), PPUtil.NSLocalizedString("그냥 드롭쉽이 아니거든요! 황제의 드롭쉽이에요! 황제의 드롭쉽!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자2"), PPUtil.NSLocalizedString("역시 머리크기만큼이나 전략이 무궁무진해요!"), Constants.eBossCharacter, "closeCallback");
                
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 감수성과 지능으로 프로게이머가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 황제 프로게이머로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 56:

                SLMgr.ShowTalk(PPUtil.NSLocalizedString("지지자"), PPUtil.NSLocalizedString("와~ 와~ 와~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("유권자 여러분~ 이번 19대 국회에서 제가 할일은"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("애기 키우기 좋은 나라 만들기 입니다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("우선 250개 공공보육시설을 확충하고, 여성, 노인이 양육에 참여하는 육아 품앗이제도!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("소득 하위 70% 가정에 출산비용 지원! 단계적 무상급식을 약속드리겠습니다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("지지자"), PPUtil.NSLocalizedString("와~ 와~ 와~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("저를 이번에 뽑아 주신다면, 보육 국회의원으로써 임기내 최선을 다하겠습니다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("지지자"), PPUtil.NSLocalizedString("와~ 와~ 와~ 멋있다~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("지지자"), PPUtil.NSLocalizedString("와~ 와~ 와~ 예쁘다~"), Constants.eBossCharacter, "closeCallback");
                
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 언변으로 정치가가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 정치가로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 57:
                
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("드디어 마지막으로 3분이 남았군요"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("떨리지 않으십니까? 그럼 미를 발표하겠습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("올해의 미스 포켓프린세스 미는!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("아트리온 카나양입니다. 축하드립니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("관중"), PPUtil.NSLocalizedString("와~ 와~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("자, 그럼 이제 두분이 남았습니다. 이번에 호명되실 분이 진 미스 포켓프린세스 입니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("자.. 누가 과연 미스 포켓프린세스 진의 자리를 차지할까요?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("발표합니다. 미스 포켓프린세스 올해의 진은!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("30초 뒤에 공개됩니다...."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("관중"), PPUtil.NSLocalizedString("우~ 우~"), Constants.eBossCharacter, "closeCallback");
                // This narration passes an empty name together with a character id, unlike the
                // three-argument narration used in the earlier scenes.
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("30초 뒤......."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("오래 기다리셨습니다. 올해의 미스 포켓 프린세스 진은!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("누가 될까요? 하하"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("관중"), PPUtil.NSLocalizedString("우~ 우~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), PPUtil.NSLocalizedString("발표합니다. 올해의 미스 포켓프린세스 진은!"), Constants.eBossCharacter, "closeCallback");
                // This takes the actor's name as is, without a particle, because the format string
                // already carries the honorific.
                string tmp = string.Format(PPUtil.NSLocalizedString("{0} 님입니다! 축하드립니다."), MainGameData.Instance.actor.actorName);
                // tmp is declared inside a switch section, so C# scopes it to the whole switch
                // block, and no other case can declare a local with that name.
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행자"), tmp, Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("관중"), PPUtil.NSLocalizedString("와~ 와~ 와~"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 높은 기품과 예의범절로 미스 포켓프린세스 진이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 미스 포켓프린세스로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 58:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사진사1"), PPUtil.NSLocalizedString("좀더 고개를 아래로 내려서 포즈를 잡아주세요~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사진사1"), PPUtil.NSLocalizedString("네~ 네~ 그렇게~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사진사2"), PPUtil.NSLocalizedString("좀더 가슴을 내밀어주세요, 힙과 반대로~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사진사2"), PPUtil.NSLocalizedString("네~ 네~ 자세 좋습니다. 찍습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("아마추어 사진사"), PPUtil.NSLocalizedString("제발 여기 보고 웃어주세요~~ 제발~~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사진사3"), PPUtil.NSLocalizedString("현재 레이싱계에서는 정말 최고야 최고."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사진사4"), PPUtil.NSLocalizedString("그러게. 어릴때 부터 뽕뽕환을 그렇게 먹었다지?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사진사3"), PPUtil.NSLocalizedString("그렇다 하더라고.. 저기요 잠깐 여기도 좀 봐주세요."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("찰칵~ 찰칵!"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 높은 매력과 감수성 그리고 압도적인 가슴 사이즈로 최고의 레이싱걸이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 레이싱걸로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 59:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("큐베"), PPUtil.NSLocalizedString("나랑 계약해서 마법소녀가 되어줘~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("정말? 내가 마법소녀가 될 수 있는거야?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("큐베"), PPUtil.NSLocalizedString("물론이지~ 넌 우주에서 가장 뛰어난 마법소녀가 될 자질을 가지고 있어~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("큐베"), PPUtil.NSLocalizedString("마법소녀가 되면 네가 원하는 한가지 소원을 내가 이루어줄 수 있어~ 자 소원을 말해봐~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("음... 내 소원은..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("안됩니다! 아가씨 그 자와 계약을 하게 되면.."), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("그 자의 진짜 이름은.....인큐...컥!"), Constants.eMaleButlerCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("큐베"), PPUtil.NSLocalizedString("이제야 방해꾼이 사라졌네.. 자 어서 소원을 말해봐~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("음... 내 소원은..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("큐베 네가 내가 말하는 모든 소원을 다 들어줬으면 좋겠어!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("큐베"), PPUtil.NSLocalizedString("!?!?!?!?!?!?!?!?!?"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 지능과 매력으로 훌륭한 마법소녀가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 마법소녀로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 60:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), PPUtil.NSLocalizedString("자.. 한번만, 한번만, 방어에 성공하면 금메달을 획득할 수 있습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), PPUtil.NSLocalizedString("스티치 왕국의 유나 선수 공격을 하기위해 뛰어 들어옵니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), PPUtil.NSLocalizedString("수비수를 뚫고 슛~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("삑!!!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), PPUtil.NSLocalizedString("그때 심판의 호각소리! 심판 차징을 말하고 있습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), PPUtil.NSLocalizedString("유나선수 억울한 표정이지만 수비를 하기 위해서 돌아갑니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), PPUtil.NSLocalizedString("빠르게 패스를 전달하는 임오경 선수! 패스는!"), Constants.eBossCharacter, "closeCallback");
                // msg is likewise scoped to the whole switch block. The name fills {0} unchanged,
                // with a space before "에게로" in the format string.
                string msg = string.Format(PPUtil.NSLocalizedString("{0} 에게로 연결됩니다. 두 명의 수비를 앞에 두고 불!꽃!슛~!"), MainGameData.Instance.actor.actorName);
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), msg, Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("해설자"), PPUtil.NSLocalizedString("골~~ 골입니다. 골과 동시에 경기종료 신호가 울립니다. 우승입니다!"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 체력으로 훌륭한 운동선수가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 운동선수로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 61:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병아리"), PPUtil.NSLocalizedString("삐악! 삐악! 삐악!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("잠시만 가만히 있어봐~ 좀 살펴보자~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("헤헤~ 너는 남자애~ 너도 남자애~ 너도 남자애네~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병아리"), PPUtil.NSLocalizedString("삐악! 삐악! 삐악!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병아리감별사 대가"), PPUtil.NSLocalizedString("아니 왜 고른 병아리중에 암컷은 한마리도 없는거야~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("by sunbeam..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 돈을 많이 버는 병아리감별사가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 병아리감별사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 62:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("의뢰인"), PPUtil.NSLocalizedString("정..정말 찾아줄 수 있으신거죠? 돈이라면 얼마라도.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("걱정마세요. 제가 이 분야에서는 세계 최고입니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("할아버지의 이름을 걸고... 꼭 찾아드리겠습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("by Q.R..."), Constants.eBossCharacter, "closeCallback");                
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 매력과 화술로 훌륭한 탐정이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 탐정으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 63:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("마스터이"), PPUtil.NSLocalizedString("교황님 블루드시러 오세요."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("by 하늘바람..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 도덕심과 기품으로 훌륭한 교황이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 교황으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 64:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("의문의 사내"), PPUtil.NSLocalizedString("혹시 여기가 그 유명하다는 점술가의 집인가?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("어서오세요~ 다...당신들은..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("카드가"), PPUtil.NSLocalizedString("우리를 처음볼텐데도 우리의 운명을 알다니.. 제법 쓸만한 점술가이군... 난 카드가라고 하네.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("카드가"), PPUtil.NSLocalizedString("네가 오늘 이렇게 찾아온 이유는... 우리 점술가 길드에 참여하지 않겠냐는걸세.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("피알렌"), PPUtil.NSLocalizedString("우선 켈타스를 추종하는 블러드 엘프를 처리하고 [불꽃날개 인장] 10개를 구해오면 생각해 보도록 하지.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("저... 택배 서비스는 안하는데요..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("by Peppermint..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 예지력으로 유명한 점술가가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 점술가로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 65:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("헉..헉..도와주셔서 감사합니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("샘"), PPUtil.NSLocalizedString("괜찮아요? 큰일 날뻔 했네요."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("네.. 아직까지 리바이던은 없앨수 있는 방법이 없으니..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("by ZEBU..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 유명한 형제 퇴마사와 함께 훌륭한 퇴마사가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 퇴마사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 66:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("아버지는 말씀하셨지..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("항상 착하게 살면서, 악의를 보면 용서하지 말라고..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("머플러~~~ 키이이이익~~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("악당1"), PPUtil.NSLocalizedString("으악!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("악당2"), PPUtil.NSLocalizedString("머..머플러라이더가 어떻게 여길..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("악당3"), PPUtil.NSLocalizedString("일단 작전상 후퇴다!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("나는 하늘의 길을 걷고 모든 것을 주관하는 여자.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("악당들"), PPUtil.NSLocalizedString("잘…잘못했어요. 한번만 봐주세요..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 능력으로 멋진 머플러라이더가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 머플러라이더로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 67:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("공부~ 공부~ 열심히 공부해야지!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("어? 1시간이나 지났네~ 열심히 했으니 인터넷 조금만 해야지~ 달깍~ 달깍~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("3시간 경과후…."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("들어갈 카페, 블로그, 커뮤니티 다 돌고, 밀린 새글도 다 보고~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("평소에 신경도 안 쓰던 게 갑자기 궁금해져서 검색질도 왕창하고~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("맛집과 인터넷 쇼핑몰도 잔뜩 구경했어!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("……"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("………"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("우…우울해.. (나 3시간 뭐한거야)"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 백조와 같이 화려하게 거듭나기 위한 고시생이 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 고시생으로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 68:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("여고생 안드로이드"), PPUtil.NSLocalizedString("박사님 오른손 로켓 런처가 작동을 하지 않아요.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("어? 그래? 부속품 교환할 때가 벌써 됐나.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("여고생 안드로이드"), PPUtil.NSLocalizedString("왼손에 있는 화염방사기도 이상해요.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("엉 알았어, 이쪽으로 와서 앉아 보렴."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("여고생 안드로이드"), PPUtil.NSLocalizedString("그런데,, 양팔이 고장났다고 말씀드렸는데 왜 등을 보시나요?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("이게 다 미학적인 설계로 인한 결과물이야~ 조금만 기다려봐~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("여고생 안드로이드"), PPUtil.NSLocalizedString("저기..그런데.. 여고생에게 로켓런처와 화염방사기는 너무 안어울리는 것 같아요…"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("무슨 소리~ 여고생에게 로켓런처와 화염방사기야말로 로망이지!"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 약간 이상하지만 똑똑한 발명가가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 발명가로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 69:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("어서오세요. 이쪽으로 앉으시죠."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("손님"), PPUtil.NSLocalizedString("아.. 이 가게 새로 연건가?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("네. 저번주에 오픈했습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("손님"), PPUtil.NSLocalizedString("여성 마스터라… 가장 자신 있는 메뉴로 부탁해."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("네 알겠습니다. Cosmopolitan으로 준비해 드리겠습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("손님"), PPUtil.NSLocalizedString("오.. 그런 수준인가? 잘 마시겠네. 혹시 다른 추천 메뉴는 없나?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("한국이라는 곳에서만 만들어지는 특제 영양 칵테일이 있긴 한데.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("손님"), PPUtil.NSLocalizedString("오… 그런것이 있었나? 그럼 그걸로 부탁하네.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("네 알겠습니다. 붕붕드링크 한잔 주문 받았습니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 친절하고 상냥한 바텐더가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 바텐더로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 70:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("이제….전투가 끝났군요.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병사1"), PPUtil.NSLocalizedString("이..이긴건가?"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병사2"), PPUtil.NSLocalizedString("이겼어! 우리가 이겼어!!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("모두들 수고하셨습니다. 정말 힘든 전투였어요."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병사3"), PPUtil.NSLocalizedString("아닙니다. 다 성기사님이 저희를 이끌어 주셨기 때문입니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("저는 단지 이 전투를 여러분과 함께 했을 뿐 그런 칭찬을 들을 정도는 아닙니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병사1"), PPUtil.NSLocalizedString("전설의 성기사인 로글리안의 모든 장비를 물려받으신 당신이야 말로 또다른 전설의 성기사이십니다."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병사2"), PPUtil.NSLocalizedString("성기사님 만세! 또 다른 전설의 성기사님 만세!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("병사3"), PPUtil.NSLocalizedString("성기사님께 영광이!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 전설의 성기사인 로글리안을 능가하는 성기사가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 전설의 성기사로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            case 71:
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("자, 이제 오후 스케줄은 끝났어요. 이제 저녁 스케줄 전에 시간이 좀 있으니 잠깐이라도 자유시간을 가져보죠."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("리더"), PPUtil.NSLocalizedString("음.. 실내 낚시터라도 다녀올까.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("니노"), PPUtil.NSLocalizedString(".... (게임중)"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("마츠"), PPUtil.NSLocalizedString("음.. 홍어회라도 사먹을까.."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("사쿠"), PPUtil.NSLocalizedString("난 뭐하면서 시간을 보내지..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("아이"), PPUtil.NSLocalizedString("뭔데 뭔데? 나도 보여줘!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("다음 스케줄은 21:00에 시작이니까 20:00까지 꼭 모여줘야 해요!"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("일동"), PPUtil.NSLocalizedString("네~"), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("아이"), PPUtil.NSLocalizedString("근데 무슨 이야기 한거야? 혹시 비디오??"), Constants.eBossCharacter, "closeCallback");

                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 뛰어난 감수성과 지능, 도덕심으로 훌륭한 연예인 매니저가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 이렇게 성장하게 된 배경을 그녀에게 물어보면 그녀는 항상 그녀의 아버지에 대한 이야기를 했습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "이")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 연예인 매니저로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
            default:
                // Indexes with no case, such as 34 or anything above 71, play this scene.
                SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("음냐, 음냐... 오늘은 뭘 하고 놀지..."), Constants.eBossCharacter, "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 백수가 되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 백수가 되어 평생 직업을 가지지 않고, 왕국에서 나오는 생계비로 비참하게 살았습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("{0} 백수로 역사에 기록되었습니다."), PPUtil.PPJOSA(MainGameData.Instance.actor.actorName, "은")), "closeCallback");
                break;
        }

        // The closing line for every ending leads to endingCompleteCallback, which applies rewards
        // and then fades out.
        SLMgr.ShowTalk(string.Empty, string.Format(PPUtil.NSLocalizedString("그리고... {0}의 이름과 함께 당신의 이름도 역사에 기록되었습니다."), MainGameData.Instance.actor.actorName), "endingCompleteCallback");
    }

    /// <summary>
    /// This is the shared handler that closes the current talk so the next queued one shows.
    /// </summary>
    void closeCallback()
    {
        // The return value is ignored here. The phase handlers that must not run twice check
        // CloseMessage themselves.
        SLMgr.CloseMessage();
    }
    
    void emptyCallback() {}

    /// <summary>
    /// Shows the letter page behind the letter lines. endingPhase3 calls it before queuing its
    /// first talk.
    /// </summary>
    void showLetterPage()
    {
        // Both background sprites are enabled first, so the sprite picked below is visible when
        // the tweens start.
        Bg00.enabled = true;
        Bg01.enabled = true;

		// The letter background depends on goalDifficult1: 0 picks one background sprite, anything
		// else the other.
		if(_goalItem.goalDifficult1 == 0)
		{
			// 기본
			Bg01.spriteName = "ui_ending_bg_01";

		}else
		{
			// 근접
			Bg01.spriteName = "ui_ending_bg_04";
		}
		
		// The background tweens run with the from, to and duration values the components hold from
		// the scene, since nothing earlier in the sequence changes them.
		Bg00.GetComponent<TweenColor>().enabled = true;
		Bg01.GetComponent<TweenColor>().enabled = true;
    }

    /// <summary>
    /// Both backgrounds and the ending picture fade to black over 2 seconds. Only the picture's
    /// tween calls onward, so the card panel starts after that fade. The backgrounds are set to
    /// white first so their fade starts from full brightness.
    /// </summary>
    void HideImage()
    {
        // Setting the colour directly makes the sprite show white in the same frame, before the
        // tween's first update.
        Bg01.color = Color.white;
        var tweenColor = Bg01.GetComponent<TweenColor>();
        tweenColor.Reset();
        tweenColor.duration = 2f;
        tweenColor.from = Color.white;
        tweenColor.to = Color.black;
        tweenColor.enabled = true;

        Bg00.color = Color.white;
        tweenColor = Bg00.GetComponent<TweenColor>();
        tweenColor.Reset();
        tweenColor.duration = 2f;
        tweenColor.from = Color.white;
        tweenColor.to = Color.black;
        tweenColor.enabled = true;

        // The picture's tween sets no from value, so after Reset it starts from whatever from the
        // component already holds.
        tweenColor = SpriteEnding.gameObject.GetComponent<TweenColor>();
        tweenColor.Reset();
        tweenColor.duration = 2f;
        tweenColor.to = Color.black;
        tweenColor.enabled = true;
        tweenColor.callWhenFinished = "HideImageCompleteCallback";
        
        // The labels and the grade sprite are hidden at once rather than faded.
        jobName.enabled = false;
        playerName.enabled = false;
        grade.enabled = false;
    }

    void HideImageCompleteCallback()
    {
        // The card panel receives whether this ending was seen for the first time on this pass.
        // The flag stays false when rewards were already granted earlier.
        panelCards.GetComponent<EndingCardsControl>().Run( _endingIndex, _isNewEnding );
    }

    /// <summary>
    /// A second fade-out path that ends at finCallback instead of the card panel. Fin's tween
    /// starts with the values it already holds, while the backgrounds and the picture go to black.
    /// </summary>
    void showFinImage()
    {
        var tweenColor = Fin.gameObject.GetComponent<TweenColor>();
        tweenColor.enabled = true;

        // The background tweens set neither from nor duration here, so they keep the values
        // already on the components. If HideImage ran earlier, that means white to black over 2
        // seconds.
        tweenColor = Bg01.GetComponent<TweenColor>();
        tweenColor.Reset();
        tweenColor.to = Color.black;
        tweenColor.enabled = true;

        tweenColor = Bg00.GetComponent<TweenColor>();
        tweenColor.Reset();
        tweenColor.to = Color.black;
        tweenColor.enabled = true;

        tweenColor = SpriteEnding.gameObject.GetComponent<TweenColor>();
        tweenColor.Reset();
        tweenColor.duration = 2f;
        tweenColor.to = Color.black;
        tweenColor.enabled = true;
        // Only the picture's tween has a callback, so finCallback runs when its 2-second fade
        // ends.
        tweenColor.callWhenFinished = "finCallback";

        // The labels and the grade are hidden at once, as in HideImage.
        jobName.enabled = false;
        playerName.enabled = false;
        grade.enabled = false;    
    }

    /// <summary>
    /// The following fade starts only if the current message closes.
    /// </summary>
    void finCallback()
    {if (SLMgr.CloseMessage()) {
        // Fin starts moving with the position tween as set up in the scene.
        TweenPosition tweenPosition = Fin.GetComponent<TweenPosition>();
        tweenPosition.enabled = true;
                    
        // The blank talk is a wait point: the player dismisses it to move on to finOutCallback.
        SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("                                   "), Constants.eLetterCharacter,"finOutCallback");
    }
    }

    /// <summary>
    /// Runs when the blank wait talk is closed. If the close fails, the Fin fade-out does not
    /// start.
    /// </summary>
    void finOutCallback()
    {if (SLMgr.CloseMessage()) {
        var tweenColor = Fin.gameObject.GetComponent<TweenColor>();
        tweenColor.Reset();
        tweenColor.to = Color.black;
        // The callback is set before the tween is enabled, so TeamTitleFadein is already attached
        // when the fade begins.
        tweenColor.callWhenFinished = "TeamTitleFadein";
        tweenColor.enabled = true;
    }
    }

    /// <summary>
    /// Runs when Fin has faded to black.
    /// </summary>
    void TeamTitleFadein()
    {
        // The parent of Bg00 is destroyed before the team title fades in. After this, Bg00 and
        // Bg01 must not be used.
        Destroy(Bg00.transform.parent.gameObject);

        // The team title fades from fully transparent white to opaque white over 3 seconds, and
        // then TeamTitleFadeOut runs.
        Teamname.GetComponent<TweenColor>().Reset();
        Teamname.GetComponent<TweenColor>().duration = 3;
        Teamname.GetComponent<TweenColor>().from = new Color(1, 1, 1, 0);
        Teamname.GetComponent<TweenColor>().to = Color.white;
        Teamname.GetComponent<TweenColor>().callWhenFinished = "TeamTitleFadeOut";
        Teamname.GetComponent<TweenColor>().enabled = true;

    }

    /// <summary>
    /// The reverse of the fade-in: opaque to transparent over 3 seconds, followed by the closing
    /// notices.
    /// </summary>
    void TeamTitleFadeOut()
    {
        Teamname.GetComponent<TweenColor>().Reset();
        Teamname.GetComponent<TweenColor>().duration = 3;
        Teamname.GetComponent<TweenColor>().from = Color.white;
        Teamname.GetComponent<TweenColor>().to = new Color(1, 1, 1, 0);
        Teamname.GetComponent<TweenColor>().callWhenFinished = "showInfoMessageCallback";
        Teamname.GetComponent<TweenColor>().enabled = true;
    }

    /// <summary>
    /// Closing notices. ShowUseRuby and ShowMessage are both handed to SLMgr. The ruby notice names
    /// closeCallback, so only the general message's handler moves the scene on.
    /// </summary>
    void showInfoMessageCallback()
    {
        // The title is destroyed once it has faded out. Unity removes it at the end of the current
        // frame.
        Destroy(Teamname.gameObject);
        // The ruby-use notice is shown only when rubies were deducted on this pass.
        if (_usedRubyCount > 0) SLMgr.ShowUseRuby(_usedRubyCount, "closeCallback");
        // Both branches show the same text. They differ only in whether the ending bonus message
        // follows before returning to the intro.
        if (_showBounsMessage)
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("지금까지 사용하신 아이템과 남은 골드는 다음 아이를 키울때 다시 사용하실 수 있습니다."),"showEndingItemCallback");
        else
        SLMgr.ShowMessage(PPUtil.NSLocalizedString("지금까지 사용하신 아이템과 남은 골드는 다음 아이를 키울때 다시 사용하실 수 있습니다."),"goIntroMenuCompleteCallback");
    }

    /// <summary>
    /// Runs when the general message is closed after a pass that granted rewards.
    /// </summary>
    void showEndingItemCallback()
    {
        // This handler does not check the return of CloseMessage before building the bonus text.
        SLMgr.CloseMessage();
        string strMsg = string.Empty;

        // The messages must match the rewards granted in endingCompleteCallback: run 1 gives 1000G
        // plus an item, runs 2 to 8 give 300G plus an item, and later runs give 300G only.
        switch (MainGameData.Instance.actor.gameEndingCount) {
            // gameEndingCount was already raised in endingCompleteCallback, so the first ending
            // ever reads 1 here. Example: a ninth ending, count 9, falls to the default and
            // reports 300 gold with no item.
            case 1:
                strMsg = PPUtil.NSLocalizedString("1회차 엔딩보너스로 호박등과 1000G가 지급되었습니다."); break;
            case 2:
                strMsg = PPUtil.NSLocalizedString("2회차 엔딩보너스로 오래된액자와 300G가 지급되었습니다."); break;
            case 3:
                strMsg = PPUtil.NSLocalizedString("3회차 엔딩보너스로 보라장미커튼과 300G가 지급되었습니다."); break;
            case 4:
                strMsg = PPUtil.NSLocalizedString("4회차 엔딩보너스로 고딕테이블과 300G가 지급되었습니다."); break;
            case 5:
                strMsg = PPUtil.NSLocalizedString("5회차 엔딩보너스로 어두운벽지와 300G가 지급되었습니다."); break;
            case 6:
                strMsg = PPUtil.NSLocalizedString("6회차 엔딩보너스로 귀족소파와 300G가 지급되었습니다."); break;
            case 7:
                strMsg = PPUtil.NSLocalizedString("7회차 엔딩보너스로 그랜드피아노와 300G가 지급되었습니다."); break;
            case 8:
                strMsg = PPUtil.NSLocalizedString("8회차 엔딩보너스로 관침대와 300G가 지급되었습니다."); break;
            default:
                strMsg = PPUtil.NSLocalizedString("엔딩보너스로 300G가 지급되었습니다."); break;
        }

        if (!strMsg.Equals(string.Empty))
            SLMgr.ShowMessage(strMsg, "goIntroMenuCompleteCallback");
    }

    /// <summary>
    /// Final handler. After a successful close it leaves the ending scene.
    /// </summary>
    void goIntroMenuCompleteCallback()
    {
        // The music stops and the card panel is destroyed before the intro scene is loaded.
        if (SLMgr.CloseMessage()) {
            PPMusicPlayer.Instance.Stop();
            Destroy(panelCards);
            panelCards = null;
            // Application.LoadLevel replaces the current scene, and the objects of this scene,
            // this component included, are unloaded with it.
            Application.LoadLevel("IntroScene");
        }
    }

    /// <summary>
    /// Starts the download of the atlas that holds this ending's picture. RunEnding calls it, and
    /// endingPhase4_1 and showEndingGoalImage use the stored handle.
    /// </summary>
    void LoadEndingAtlasBundle()
    {
        string atlasName = string.Empty;

        // Each atlas bundle holds six ending pictures, so the bundle is index / 6. Example: ending
        // 14 loads Ending02. An index outside 0 to 71 leaves atlasName empty, which gives the path
        // "Ending/".
        if (_endingIndex >= 0 && _endingIndex <= 5)
        {
            atlasName = "Ending00";
        }
        else if (_endingIndex >= 6 && _endingIndex <= 11)
        {
            atlasName = "Ending01";
        }
        else if (_endingIndex >= 12 && _endingIndex <= 17)
        {
            atlasName = "Ending02";
        }
        else if (_endingIndex >= 18 && _endingIndex <= 23)
        {
            atlasName = "Ending03";
        }
        else if (_endingIndex >= 24 && _endingIndex <= 29)
        {
            atlasName = "Ending04";
        }
        else if (_endingIndex >= 30 && _endingIndex <= 35)
        {
            atlasName = "Ending05";
        }
        else if (_endingIndex >= 36 && _endingIndex <= 41)
        {
            atlasName = "Ending06";
        }
        else if (_endingIndex >= 42 && _endingIndex <= 47)
        {
            atlasName = "Ending07";
        }
        else if (_endingIndex >= 48 && _endingIndex <= 53)
        {
            atlasName = "Ending08";
        }
        else if (_endingIndex >= 54 && _endingIndex <= 59)
        {
            atlasName = "Ending09";
        }
        else if (_endingIndex >= 60 && _endingIndex <= 65)
        {
            atlasName = "Ending10";
        }
        else if (_endingIndex >= 66 && _endingIndex <= 71)
        {
            atlasName = "Ending11";
        }

        // Example: ending 30 falls in 30 to 35 and gives "Ending/Ending05" before the bundle path
        // is applied.
        string filePath = "Ending/" + atlasName;
        // The relative name goes through PPUtil.GetAssetBundlePath before it is handed to the
        // loader.
        filePath = PPUtil.GetAssetBundlePath(filePath);

        // The returned handle is kept and its state is polled later in endingPhase4_1, so
        // RunEnding does not wait here.
        _bundleHandleEndingAtlas = BundleLoader.Instance.Download(filePath);
    }

    /// <summary>
    /// Puts the ending picture, its labels and the grade sprite on screen from the downloaded
    /// atlas.
    /// </summary>
    void showEndingGoalImage()
    {
        // This assumes the bundle finished downloading. endingPhase4_1 is the only caller path and
        // waits for it.
        GameObject goAtlas = _bundleHandleEndingAtlas.asset.mainAsset as GameObject;
        // The sprite name uses the index padded to two digits. Example: ending 7 gives
        // ui_ending_image_07.
        string strName = string.Format("ui_ending_image_{0:d2}", _endingIndex);

        // The bundle's main asset is a GameObject carrying a UIAtlas, and that atlas becomes the
        // sprite's source.
        SpriteEnding.atlas = goAtlas.GetComponent<UIAtlas>();
        SpriteEnding.spriteName = strName;
        // MakePixelPerfect sizes the sprite to the picture's native pixel size in the atlas, so
        // pictures of different sizes keep their proportions.
        SpriteEnding.MakePixelPerfect();

		// The grade sprite is shown only when goalDifficult1 is 0.
		if(_goalItem.goalDifficult1 == 0)
		{
			grade.enabled = true;
		}

        // Only the label text is set here. The labels' visibility comes from the scene until
        // HideImage or showFinImage turns them off.
        jobName.text = _goalItem.goalName;
        playerName.text = MainGameData.Instance.actor.actorName;
    }

    /// <summary>
    /// Runs when the final career line is closed. The reward block runs at most once per run, but
    /// the fade-out at the end runs every time.
    /// </summary>
    void endingCompleteCallback()
    {
        // If the close fails, nothing below runs: no rewards and no fade-out.
        if (!SLMgr.CloseMessage()) return;

        // Cleared first, so a replay pass leaves the bonus notice off and goes straight to the
        // intro after the credits.
        _showBounsMessage = false;

        // Only the first pass through this method for a run applies rewards. It adds 100000 to
        // actorBirthDay and stores _endingIndex + 100000 in actorBirthMonth. On a later visit
        // CheckEnding sees the marker, replays the stored ending and skips both the ruby prompt
        // and the rewards. Example: ending 12 gives actorBirthMonth 100012.
        if (MainGameData.Instance.actor.actorBirthDay < 100000) {
            // CheckEnding subtracts 100000 from this value on a replay, so it must be written with
            // the same offset.
            MainGameData.Instance.actor.actorBirthMonth = _endingIndex + 100000;
            // Adding keeps the original day in the low digits, and the result also trips the
            // replay check. Example: day 15 becomes 100015.
            MainGameData.Instance.actor.actorBirthDay = MainGameData.Instance.actor.actorBirthDay + 100000;

            // The count is raised before the gold and item choice, so the first ending is handled
            // as count 1.
            ++MainGameData.Instance.actor.gameEndingCount;
            int earnGold = 0;

            // The first ending pays 1000 gold and every later one pays 300. The payout is logged
            // to analytics before it is added.
            if (MainGameData.Instance.actor.gameEndingCount == 1)
                earnGold = 1000;
            else
                earnGold = 300;

            PPFlurryAnalytics.LogGold("MAKEGOLD", "엔딩:" + _goalItem.goalName, earnGold);

            // Every branch adds earnGold and sets the bonus flag. Counts 1 to 8 also add one item
            // id to the owned list, and later counts add gold only. Example: count 2 adds 300 gold
            // and item 72.
            switch (MainGameData.Instance.actor.gameEndingCount) {
                case 1:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(73);
                    _showBounsMessage = true;
                    break;
                case 2:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(72);
                    _showBounsMessage = true;
                    break;
                case 3:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(74);
                    _showBounsMessage = true;
                    break;
                case 4:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(68);
                    _showBounsMessage = true;
                    break;
                case 5:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(67);
                    _showBounsMessage = true;
                    break;
                case 6:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(70);
                    _showBounsMessage = true;
                    break;
                case 7:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(71);
                    _showBounsMessage = true;
                    break;
                case 8:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    MainGameData.Instance.actor.ownGameItemArray.Add(69);
                    _showBounsMessage = true;
                    break;
                default:
                    MainGameData.Instance.actor.gameGold += earnGold;
                    _showBounsMessage = true;
                    break;
            }

            // Rubies are charged and the seen flag is set only the first time this ending is
            // reached. Repeat endings cost nothing.
            if (MainGameData.Instance.actor.endingFlags[_endingIndex] == 0) {
                // 처음 보는 엔딩이면 루비 차감...
                int rubyCount = PPEnding.GetRubyCount(_endingIndex);

                // A count of 0 or less takes nothing and leaves _usedRubyCount at 0, so no ruby
                // notice appears later.
                if (rubyCount > 0) {
                    MainGameData.Instance.actor.gameRuby -= rubyCount;
                    _usedRubyCount = rubyCount;
                }

                // Because the flag is set here, this branch and its charge run at most once for
                // each ending index, as long as the flags are saved.
                MainGameData.Instance.actor.endingFlags[_endingIndex] = 1;

                // This value goes to EndingCardsControl.Run once the picture has faded.
                _isNewEnding = true;
            }

            // Progress is saved before the achievement calls, so rewards and flags persist even if
            // an achievement update fails.
            MainGameData.Instance.Save();
			#region Archievement 엔딩별
			// Each ending index from 0 to 71 maps to its own achievement id, and any other index
			// sends none.
			switch (_endingIndex) {
				#region case0 ~ 65
				case 0:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING000);
                    break;
                case 1:
                    MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING001);
					break;
				case 2:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING002);
					break;
				case 3:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING003);
					break;
				case 4:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING004);
					break;
				case 5:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING005);
					break;
				case 6:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING006);
					break;
				case 7:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING007);
					break;
				case 8:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING008);
					break;
				case 9:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING009);
					break;
				case 10:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING010);
					break;
				case 11:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING011);
					break;
				case 12:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING012);
					break;
				case 13:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING013);
					break;
				case 14: 
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING014);
					break;
				case 15:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING015);
					break;
				case 16:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING016);
					break;
				case 17:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING017);
					break;
				case 18:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING018);
					break;
				case 19:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING019);
					break;
				case 20:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING020);
					break;
				case 21:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING021);
					break;
				case 22:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING022);
					break;
				case 23:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING023);
					break;
				case 24:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING024);
					break;
				case 25:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING025);
					break;
				case 26:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING026);
					break;
				case 27:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING027);
					break;
				case 28: 
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING028);
					break;
				case 29:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING029);
					break;
				case 30:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING030);
					break;
				case 31:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING031);
					break;
				case 32:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING032);
					break;
				case 33:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING033);
					break;
				case 34:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING034);
					break;
				case 35:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING035);
					break;
				case 36:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING036);
					break;
				case 37:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING037);
					break;
				case 38:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING038);
					break;
				case 39:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING039);
					break;
				case 40:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING040);
					break;
				case 41: 
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING041);
					break;
				case 42:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING042);
					break;
				case 43:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING043);
					break;
				case 44:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING044);
					break;
				case 45:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING045);
					break;
				case 46:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING046);
					break;
				case 47:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING047);
					break;
				case 48:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING048);
					break;
				case 49:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING049);
					break;
				case 50:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING050);
					break;
				case 51:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING051);
					break;
				case 52:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING052);
					break;
				case 53: 
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING053);
					break;
				case 54:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING054);
					break;
				case 55:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING055);
					break;
				case 56:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING056);
					break;
				case 57:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING057);
					break;
				case 58:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING058);
					break;
				case 59:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING059);
					break;
				case 60:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING060);
					break;
				case 61:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING061);
					break;
				case 62:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING062);
					break;
				case 63:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING063);
					break;
				case 64:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING064);
					break;
				case 65:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING065);
					break;
				#endregion
				#region case66~
				case 66:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING066);
					break;
				case 67:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING067);
					break;
				case 68:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING068);
					break;
				case 69:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING069);
					break;
				case 70:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING070);
					break;
				case 71:
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING071);
					break;
				#endregion
			}
			// 엔딩 갯수 세기
			if (MainGameData.Instance.actor.gameEndingCount >= 50)
			{
				// The count checks are separate ifs, not else-ifs, so every threshold reached is
				// sent again on each reward pass. Example: count 12 sends ENDING10, ENDING05 and
				// ENDING01.
				MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING50);
			}
			if (MainGameData.Instance.actor.gameEndingCount >= 30)
			{
				MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING30);
			}
			if (MainGameData.Instance.actor.gameEndingCount >= 21)
			{
				MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING21);
			}
			if (MainGameData.Instance.actor.gameEndingCount >= 10)
			{
				MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING10);
			}
			if (MainGameData.Instance.actor.gameEndingCount >= 5)
			{
				MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING05);
			}
			if (MainGameData.Instance.actor.gameEndingCount >= 1)
			{
				// ENDING01 is sent on every reward pass, since the count is at least 1 after the
				// increment.
				MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDING01);
			}
			
			// 모든 엔딩 보기
			bool CheckStorybook = false;
			// Storybook is granted only if no opened ending remains unseen. Endings that are not
			// open yet do not block it.
			for(int i=0; i<MainGameData.Instance.endingGoalArray.Count; i++)
			{
				// The loop walks the whole goal table, and the same i indexes both the goal table
				// and endingFlags.
				CEndingGoalItem endingItem = PPEnding.getEndingGoalItemWithEndingIndex(i);
				if (endingItem.isOpened == true)
				{
					if(MainGameData.Instance.actor.endingFlags[i] == 0)
					{
						// CheckStorybook turns true as soon as one opened ending is still unseen,
						// which ends the loop early. Example: if every opened ending is seen and
						// only an unopened one is unseen, it stays false and ENDINGBOOK is sent.
						CheckStorybook = true;
						break;
					}
				}
			}
			
			if(CheckStorybook == false) // 열린 엔딩을 모두 본 경우 업적 갱신.
			{
				// Because the check repeats on each reward pass, ENDINGBOOK is sent again on later
				// runs as long as all opened endings stay seen.
				MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDINGBOOK);
			}
			
			
			// 보너스 엔딩
			if (_endingIndex >= 51 && _endingIndex <= 55) // 51 ~ 55
			{
				// When the current ending is new, its flag was set to 1 just above, so its own
				// term passes and the other four in the group decide.
				if (MainGameData.Instance.actor.endingFlags[51] == 1 
				    && MainGameData.Instance.actor.endingFlags[52] == 1
				    && MainGameData.Instance.actor.endingFlags[53] == 1
				    && MainGameData.Instance.actor.endingFlags[54] == 1 
				    && MainGameData.Instance.actor.endingFlags[55] == 1)
				{
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDINGBONUS1);
				}
			}
			
			// The groups are five consecutive indexes each: 51 to 55, 56 to 60, 61 to 65 and 66 to
			// 70. Index 71 belongs to none of them.
			if (_endingIndex >= 56 && _endingIndex <= 60) // 56 ~ 60
			{
				if (MainGameData.Instance.actor.endingFlags[56] == 1 
				    && MainGameData.Instance.actor.endingFlags[57] == 1
				    && MainGameData.Instance.actor.endingFlags[58] == 1
				    && MainGameData.Instance.actor.endingFlags[59] == 1 
				    && MainGameData.Instance.actor.endingFlags[60] == 1)
				{
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDINGBONUS2);
				}
			}
			
			if (_endingIndex >= 61 && _endingIndex <= 65) // 61 ~ 65
			{
				if (MainGameData.Instance.actor.endingFlags[61] == 1 
				    && MainGameData.Instance.actor.endingFlags[62] == 1
				    && MainGameData.Instance.actor.endingFlags[63] == 1
				    && MainGameData.Instance.actor.endingFlags[64] == 1 
				    && MainGameData.Instance.actor.endingFlags[65] == 1)
				{
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDINGBONUS3);
				}
			}
			
			if (_endingIndex >= 66 && _endingIndex <= 70) // 66 ~ 70
			{
				if (MainGameData.Instance.actor.endingFlags[66] == 1 
				    && MainGameData.Instance.actor.endingFlags[67] == 1
				    && MainGameData.Instance.actor.endingFlags[68] == 1
				    && MainGameData.Instance.actor.endingFlags[69] == 1 
				    && MainGameData.Instance.actor.endingFlags[70] == 1)
				{
					MainGameData.Instance.pmangPlus.updateArchievement((long)PmangPlusMgr.Archievement.ENDINGBONUS4);
				}
			}
			#endregion
            }

        // The fade-out runs on every pass, including replays where no rewards were granted.
        HideImage();
    }
}
