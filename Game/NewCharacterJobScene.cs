/*
 * Lets the player pick a difficulty level and then one of the opened goals at that level, and
 * keeps the choice in MainGameData.Instance.new_actorEndingIndex. Start fills the level picker
 * with five localized entries and the job picker with the names of opened goals whose
 * goalDifficult1 equals the selected level. If a saved index exists, Start first restores both
 * pickers from it. Update polls both pickers every frame against lastLevelPickerPage and
 * lastJobPickerPage. A level change rebuilds the job list and the star row, and a job change calls
 * updateJobInfo, which writes the index back by name and redraws the title, condition and ruby
 * display.
 */
using UnityEngine;
using System.Collections;

public class NewCharacterJobScene : MonoBehaviour
{
  public GUIPickerView PickerLevel;
  public GUIPickerView PickerJob;
  public UILabel TitleLabel;
  public UILabel GoalLabel;
  public UISprite spriteRuby;
  public UILabel labelRuby;
  /// <summary>
  /// Update compares these with the pickers' current selections every frame and acts only when they
  /// differ; both start at 0 unless the restore sets them.
  /// </summary>
  private int lastLevelPickerPage;
  private int lastJobPickerPage;

  /// <summary>
  /// While this is -1 no restored page is pending. Otherwise it holds the job page restored from a
  /// saved ending index, so a level-change pass in the first Update keeps that page instead of
  /// resetting to 0.
  /// </summary>
  private int firstJobPickerPage = -1;
  public UISprite starsprite;
  public GameObject startRoot;

  public UILabel Jobquestion;
  public UILabel Jobguide;

  public UILabel Job;
  public UILabel JobName;
  public UILabel JobCondition;

  // Use this for initialization
  void Start()
  {
    PPUtil.AddPanelLetterBoxLayer(gameObject);

    Jobquestion.text = PPUtil.NSLocalizedString("아이의 장래희망은 무엇입니까?", "");
    Jobguide.text =PPUtil.NSLocalizedString("※ 장래희망은 게임 진행중 성장 가이드를 제시해 줍니다 ※","");

    Job.text = PPUtil.NSLocalizedString("장래희망", "");
    JobName.text = PPUtil.NSLocalizedString("직업이름", "");
    JobCondition.text = PPUtil.NSLocalizedString("[달성조건]", "");


    // Both pickers start on their first entry with no pending scroll; the restore below can then
    // override the initial indices.
    PickerJob.pickerParams[0].initialIndex = 0;
    PickerJob.pickerParams[0].indexChange = 0;
    PickerJob.pickerParams[0].deltaSmooth = 0;
    PickerJob.pickerParams[0].smoothFactor = 0;
    PickerLevel.pickerParams[0].initialIndex = 0;
    PickerLevel.pickerParams[0].indexChange = 0;
    PickerLevel.pickerParams[0].deltaSmooth = 0;
    PickerLevel.pickerParams[0].smoothFactor = 0;

		// -1 means no goal has been chosen yet; any other value is restored so the pickers open on
		// that goal.
		if (MainGameData.Instance.new_actorEndingIndex != -1)
		{
			this.setPagenumsFromIntroMenuSceneActorEndingIndex();
		}

    // Entry order matters: position 0 to 4 is compared with goalDifficult1 below, and it sets the
    // star count in makeLevelStar.
    PickerLevel.pickerParams[0].column = new string[5];
    PickerLevel.pickerParams[0].column[0] = PPUtil.NSLocalizedString("매우높음", "");
    PickerLevel.pickerParams[0].column[1] = PPUtil.NSLocalizedString("높음", "");
    PickerLevel.pickerParams[0].column[2] = PPUtil.NSLocalizedString("보통", "");
    PickerLevel.pickerParams[0].column[3] = PPUtil.NSLocalizedString("낮음", "");
    PickerLevel.pickerParams[0].column[4] = PPUtil.NSLocalizedString("매우낮음", "");
    ArrayList JobArray = new ArrayList();
    foreach (CEndingGoalItem info in MainGameData.Instance.endingGoalArray)
    {
      // After a restore, selectedIndexReadOnly holds the restored level; otherwise it is 0, so the
      // list is built for the first level.
      if (info.goalDifficult1 == PickerLevel.pickerParams[0].selectedIndexReadOnly && info.isOpened == true)
      {
        JobArray.Add(info.goalName);
      }
    }
    PickerJob.pickerParams[0].column.Initialize();
    // Names keep endingGoalArray order, and the restored job page is a position in this list.
    PickerJob.pickerParams[0].column = (string[]) JobArray.ToArray(typeof (string));

    // updateJobInfo reads the job picker's selection before drawing, so the stored index follows
    // whatever entry the picker now shows.
    this.updateJobInfo();
    makeLevelStar();

  }

  /// <summary>
  /// Draws five stars for level 0 and one fewer for each level down, to one star for level 4,
  /// spaced 48 apart and centred on x 0. For example, level 1 gives diff -72 and four stars at x
  /// -72, -24, 24 and 72; an index outside 0 to 4 draws none.
  /// </summary>
  void makeLevelStar()
  {
    foreach(Transform trans in startRoot.transform)
    {
      // Unity's Destroy takes effect later in the frame, so enumerating the children while
      // destroying them does not skip any.
      Destroy(trans.gameObject);
    }

    float diff = 0f;
    int i = 0;
    switch (PickerLevel.pickerParams[0].selectedIndexReadOnly)
    {
      case 0: //매우높음
        diff = diff -48 - 48;
        i = 5;
        break;
      case 1: // 높음
        diff = diff- 48  - 24;
        i = 4;
      break;
      case 2: //보통
        diff = diff- 48 ;
        i = 3;
      break;
      case 3: //낮음
        diff = diff-24;
        i = 2;
      break;
      case 4: //매우낮음
        i = 1;
      break;
    }
    UISprite star = null;
    for (int n = 0; n < i; ++n)
    {
      GameObject obj = PPUtil.AddPrefabsObject(starsprite.gameObject, startRoot.transform, new Vector3(0, 0, -1), new Vector3(1f, 1f, 1f));
      star = obj.GetComponent<UISprite>();
      star.MakePixelPerfect();
      star.transform.localPosition = new Vector3(diff + (n*48), 30, -1);
      star.enabled = true;
    }
  }


  /// <summary>
  /// Syncs new_actorEndingIndex from the job picker first, then shows the title, grade condition
  /// and ruby count for it. When the selection is out of range, the previous index is shown again.
  /// </summary>
  void updateJobInfo()
  {
    string title = string.Empty;
    string cond = string.Empty;
    int index = 0;

    this.setIntroMenuSceneActorEndingIndex();
    index = MainGameData.Instance.new_actorEndingIndex;
    title = PPEnding.GetEndingGoalString(index);

    CEndingGoalItem goalItem = PPEnding.getEndingGoalItemWithEndingIndex(index);
    // A goal with no second difficulty (-1) shows its first grade and memo; any other value shows
    // the second pair.
    if (goalItem.goalDifficult2 == -1)
    {
      cond = string.Format(PPUtil.NSLocalizedString("등급:{0}", ""), goalItem.goalNeedGrade1);
      cond = string.Format("{0}\\n{1}", cond, goalItem.goalNeedMemo1);
    }
    else
    {
      cond = string.Format(PPUtil.NSLocalizedString("등급:{0}", ""), goalItem.goalNeedGrade2);
      cond = string.Format("{0}\\n{1}", cond, goalItem.goalNeedMemo2);
    }

		// Every other index sets a fixed scale of 27, so leaving index 57 undoes its 0.8
		// adjustment.
		if(index == 57)
		{
			TitleLabel.transform.localScale = PPUtil.SetUILabelTextScaleCustom(TitleLabel.transform.localScale , 0.8f);
		}
		else
		{
			TitleLabel.transform.localScale = new Vector3(27, 27, 1);
		}
    TitleLabel.text = title;
    GoalLabel.text = cond;

    int ruby = PPEnding.GetRubyCount(index);
    // With a ruby reward the goal text moves down to y -16 next to the ruby icon; without one the
    // icon is hidden and the text sits at y 6.
    if ( ruby > 0)
    {
      labelRuby.enabled = true;
      spriteRuby.enabled = true;
      labelRuby.text = ruby.ToString();

      GoalLabel.transform.localPosition = new Vector3(0f, -16f, 0f);
    }
    else
    {
      labelRuby.enabled = false;
      spriteRuby.enabled = false;

      GoalLabel.transform.localPosition = new Vector3(0f, 6f, 0f);
    }
  }

  void setIntroMenuSceneActorEndingIndex()
  {
    // An out-of-range selection, for example with an empty column, logs and leaves the index
    // unchanged.
    if (PickerJob.pickerParams[0].column.Length <= PickerJob.pickerParams[0].selectedIndexReadOnly)
    {
      Debug.Log( "array error" );
      Debug.Log( "array error" );
      return;
    }

    string jobName = PickerJob.pickerParams[0].column[PickerJob.pickerParams[0].selectedIndexReadOnly];
    // Every index is checked with no break, so with duplicate names the last match wins; with no
    // match the index stays as it was.
    for (int n = 0; n < MainGameData.Instance.endingGoalArray.Count; n++)
    {
      if (string.Equals(jobName, PPEnding.GetEndingGoalString(n)) == true)
        MainGameData.Instance.new_actorEndingIndex = n;
    }
  }



  /// <summary>
  /// Restores both pickers from a saved ending index. The job page is the count of opened goals at
  /// the same difficulty that come before it.
  /// </summary>
  void setPagenumsFromIntroMenuSceneActorEndingIndex()
  {
    CEndingGoalItem item = PPEnding.getEndingGoalItemWithEndingIndex(MainGameData.Instance.new_actorEndingIndex);
    // With no goal for the saved index, both pickers start at 0 and firstJobPickerPage stays -1.
    if (item == null)
    {
      PickerLevel.pickerParams[0].initialIndex = 0;
      PickerJob.pickerParams[0].initialIndex = 0;
      return;
    }

    PickerLevel.pickerParams[0].initialIndex = item.goalDifficult1;
    PickerLevel.pickerParams[0].indexChange = item.goalDifficult1;
    // Start's job filter reads selectedIndexReadOnly, so it is set here to build the list for the
    // restored level.
    PickerLevel.pickerParams[0].selectedIndexReadOnly = item.goalDifficult1;
    lastLevelPickerPage = item.goalDifficult1;

    int n = 0;
    int j = 0;
    while (true)
    {
      // Walks goals from index 0 until it reaches the saved goal or the list ends. Like the picker,
      // the count takes only opened goals.
      CEndingGoalItem goalItem = PPEnding.getEndingGoalItemWithEndingIndex(j);
      if (goalItem == null)
      {
        break;
      }
      if (j == item.goalIndex)
      {
        break;
      }
      if (goalItem.goalDifficult1 == item.goalDifficult1 && goalItem.isOpened == true)
      {
        n++;
      }
      j++;
    }
    // For example, if the saved goal has goalIndex 6 and opened goals of the same difficulty sit
    // at j 1 and j 4, n is 2 and the third entry is selected.
    PickerJob.pickerParams[0].initialIndex = n;

    this.firstJobPickerPage = n;
    // No page yet, so the first Update's job check runs and ends the pending restore on page 0 too.
    lastJobPickerPage = -1;
  }

  // Update is called once per frame
  void Update()
  {
    // The Android back key acts like the Back button; the return skips the picker checks while the
    // next scene loads.
    if (Application.platform == RuntimePlatform.Android)
    {
      if (Input.GetKeyUp(KeyCode.Escape))
      {
        BackCallBack();
				return;
      }
    }

    if (lastLevelPickerPage != PickerLevel.pickerParams[0].selectedIndexReadOnly)
    {
      lastLevelPickerPage = PickerLevel.pickerParams[0].selectedIndexReadOnly;
      // The job selection is reset to 0 below, and updateJobInfo runs here, so the job check later
      // in this frame does not refresh a second time.
      lastJobPickerPage = 0;

      PickerJob.pickerParams[0].column.Initialize();
      ArrayList JobArray = new ArrayList();
      foreach (CEndingGoalItem info in MainGameData.Instance.endingGoalArray)
      {
        if (info.goalDifficult1 == PickerLevel.pickerParams[0].selectedIndexReadOnly && info.isOpened == true)
        {
          JobArray.Add(info.goalName);
        }
      }
      // A level change in the first Update after a restore keeps the restored column and page. It
      // clears the flag so later level changes rebuild the list.
      if (this.firstJobPickerPage != -1)
      {
        this.firstJobPickerPage = -1;
      }
      else
      {
        // A normal level change shows the new list from its first entry.
        PickerJob.pickerParams[0].column = (string[])JobArray.ToArray(typeof(string));
        PickerJob.pickerParams[0].initialIndex = 0;
        PickerJob.pickerParams[0].indexChange = 0;
        PickerJob.pickerParams[0].deltaSmooth = 0;
        PickerJob.pickerParams[0].smoothFactor = 0;
        PickerJob.pickerParams[0].selectedIndexReadOnly = 0;
      }

      this.updateJobInfo();
      makeLevelStar();
    }

    if (lastJobPickerPage != PickerJob.pickerParams[0].selectedIndexReadOnly)
    {
      lastJobPickerPage = PickerJob.pickerParams[0].selectedIndexReadOnly;
      // Once the player moves the job picker, a pending restore ends, and the next level change
      // rebuilds the list.
      this.firstJobPickerPage = -1;
      this.updateJobInfo();
    }
  }

  /// <summary>
  /// updateJobInfo already keeps new_actorEndingIndex current, so moving on needs no extra save.
  /// </summary>
  void OkCallBack()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Application.LoadLevel("NewCharacterAgeScene");
  }

  void BackCallBack()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Application.LoadLevel("NewCharacterBirthDayScene");

  }
}
