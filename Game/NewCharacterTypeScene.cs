/*
 * Lets the player pick type A, B or C, stored as MainGameData.Instance.new_actorCareIndex from 0
 * to 2. Each pick highlights the matching button, shows the type's name and description, and
 * redraws the stat gauges under target. Each gauge shows a stored ability times its ratio, scaled
 * to a maximum set by the age index. Red marks depend on new_actorType. Back returns to the talent
 * scene and OK goes on to the final scene.
 */
using UnityEngine;

public class NewCharacterTypeScene : MonoBehaviour
{

  public UIImageButton[] TypeBtn;
  public UILabel typeName;
  public UILabel typeInfo;

  /// <summary>
  /// Both arrays are indexed by new_actorCareIndex, so it must stay within 0 to 2; the A strings
  /// are filled with localized text in Start.
  /// </summary>
  string[] arrTypeStringA = { "", "", "" };
  string[] arrTypeStringB = { "A type", "B type", "C type" };
  /// <summary>
  /// The chosen button uses the pressed sprite as its normal sprite, so it keeps looking pressed.
  /// </summary>
  string strNormalName = "ui_intro_button_type_1";
  string strPressName = "ui_intro_button_type_0";

  public GameObject target;
 
  /// <summary>
  /// Slot i - 1 holds the gauge for stat i; each redraw destroys the old gauges first.
  /// </summary>
  public GameObject[] guage = new GameObject[7];


	public UILabel howTypeLabel;
	public UILabel TypeGuideLabel;

	public UILabel Type;
	public UILabel TypeA;
	public UILabel TypeB;
	public UILabel TypeC;

  void Start()
  {
    

		PPUtil.AddPanelLetterBoxLayer(gameObject);
		this.arrTypeStringA[0] = PPUtil.NSLocalizedString("집중력이 좋습니다", "");
		this.arrTypeStringA[1] = PPUtil.NSLocalizedString("호기심이 많습니다", "");
		this.arrTypeStringA[2] =PPUtil.NSLocalizedString("성실합니다", "");
		
		howTypeLabel.text = PPUtil.NSLocalizedString("아이의 성격은 어떻습니까?","");
		TypeGuideLabel.text = PPUtil.NSLocalizedString("※ 아이는 성격에 따라 기본수치 배분이 달라집니다 ※","");
		Type.text = PPUtil.NSLocalizedString("성격","");
		TypeA.text = PPUtil.NSLocalizedString("집중력이\\n좋습니다\\n\\n\\nA Type","");
		TypeB.text = PPUtil.NSLocalizedString("호기심이\\n많습니다\\n\\n\\nB Type","");
		TypeC.text = PPUtil.NSLocalizedString("성실합니다.\\n\\n\\n\\nC Type","");
		
    UpdateButton();
    updateTypeInfo();

  }


  void UpdateButton()
  {
    for (int i = 0; i < 3; i++)
    {
      if (MainGameData.Instance.new_actorCareIndex == i)
      {
        TypeBtn[i].normalSprite = strPressName;
        TypeBtn[i].target.spriteName = strPressName;
        TypeBtn[i].target.MakePixelPerfect();

      }
      else
      {
        TypeBtn[i].normalSprite = strNormalName;
        TypeBtn[i].target.spriteName = strNormalName;
        TypeBtn[i].target.MakePixelPerfect();
      }


    }
    typeName.text = arrTypeStringB[MainGameData.Instance.new_actorCareIndex];
    typeInfo.text = arrTypeStringA[MainGameData.Instance.new_actorCareIndex];
  }

  void Update()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      if (Input.GetKeyUp(KeyCode.Escape))
      {
        BackCallBack();
				return;
      }
    }
  }

  void updateTypeInfo()
  {
    for (int i=0;i<guage.Length;++i)
    {
      if (guage[i] != null)
      {
        Destroy(guage[i]);
      }
    }

    // Age index 1 to 5 gives a maximum of 100 times the index; any other value keeps 100.
    int xOffset = -160;
    int maxValue = 100;
    switch (MainGameData.Instance.new_actorAgeIndex)
    {
        case 1: maxValue = 100; break;
        case 2: maxValue = 200; break;
        case 3: maxValue = 300; break;
        case 4: maxValue = 400; break;
        case 5: maxValue = 500; break;
    }

    // Loops from aStamina to aSensitivity. The ability list is indexed directly by the eStat value,
    // so the order must match the order written in NewCharacterTalentScene.
    for (int i = (int)eStat.aStamina; i <= (int)eStat.aSensitivity; ++i)
    {
        float val = (float)MainGameData.Instance.new_actorAbilityArray[i];
        float ratio = MainGameData.Instance.getRatioWithAbilityType((eStat)i);
        val = val * ratio;
      bool haveRedMark = false;
      // Picks the stats that get a red mark for the instinct type; Etcetera marks none.
      switch (MainGameData.Instance.new_actorType)
      {
        case (int)eInstinctType.Genius:
          if ((eStat)i == eStat.aStamina)
          {
            haveRedMark = true;
          }
          else if ((eStat)i == eStat.aStrength)
          {
            haveRedMark = true;
          }
          break;
        case (int)eInstinctType.Learner:
          if ((eStat)i == eStat.aSensitivity)
          {
            haveRedMark = true;
          }
          break;
        case (int)eInstinctType.Athlete:
          if ((eStat)i == eStat.aIntelligent)
          {
            haveRedMark = true;
          }
          break;
        case (int)eInstinctType.Caring:
          if ((eStat)i == eStat.aGrace)
          {
            haveRedMark = true;
          }
          else if ((eStat)i == eStat.aCharm)
          {
            haveRedMark = true;
          }
          break;
        case (int)eInstinctType.Etcetera:
          break;
      }

        // Stats 1 to 4 sit on a row at y -160, 110 apart from x -160: -160, -50, 60, 170. From
        // stat 5, xOffset becomes -100 and the rest go on a second row at y -260, so stat 5 is at
        // -100 and stat 6 at 10. Like guage[i - 1], this layout assumes stat values start at 1.
        Vector2 pos = new Vector2(xOffset + (110 * (i -1)), -160);
        if (i == 5)
        {
            xOffset += 60;
        }
        if (i > 4)
        {
            pos = new Vector2(xOffset + (110 * (i - 5)), -260);
        }
      // The scaled value is cut down to an integer before it is drawn.
      GameObject obj = PPGauge.MakeStatGauge(PPUtil.GetStatName(i), haveRedMark, maxValue, (int)(val), 0, false, 0.0f);
      obj.transform.parent = target.transform;
      PPUtil.initLocalTranform(obj.transform, new Vector3(pos.x, pos.y, 0.0f),new Vector3(1f, 1f, 1f));
      guage[i - 1] = obj;
    }

  }

  /// <summary>
  /// All three handlers set the index, then refresh the buttons before the gauges.
  /// </summary>
  void ClickAType()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    MainGameData.Instance.new_actorCareIndex = 0;
    UpdateButton();
    updateTypeInfo();
  }

  void ClickBType()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    MainGameData.Instance.new_actorCareIndex = 1;
    UpdateButton();
    updateTypeInfo();
  }

  void ClickCType()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    MainGameData.Instance.new_actorCareIndex = 2;

    UpdateButton();
    updateTypeInfo();
  }

  void OkCallBack()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Application.LoadLevel("NewCharacterFinalScene");
  }

  void BackCallBack()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Application.LoadLevel("NewCharacterTalentScene");

  }
}
