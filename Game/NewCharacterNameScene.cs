/*
 * Collects the new character's name, stores it in MainGameData.Instance.new_actorName and moves on
 * to the birthday scene. When no name is stored yet, the input label shows a localized prompt with
 * its TweenColor running. While that tween runs, the text counts as no name. Tapping the input
 * clears the prompt, stops the tween and limits input to 8 characters. Errors appear in the
 * SystemLayerMgr message box, which closeCallback dismisses.
 */
using UnityEngine;

public class NewCharacterNameScene : MonoBehaviour
{

  public UIInput InputName;
  private SystemLayerMgr SLMgr;

	public UILabel NameQuestionLabel;
	public UILabel NameLabel;

  // Use this for initialization
  void Start()
  {
    PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
    PPUtil.AddPanelLetterBoxLayer(gameObject);
    SLMgr.transform.localPosition = new Vector3(0, 0, -5);

		NameQuestionLabel.text = PPUtil.NSLocalizedString("아이의 이름은 무엇입니까?", "");
		NameLabel.text = PPUtil.NSLocalizedString("이름", "");

    if (MainGameData.Instance.new_actorName.Equals(string.Empty) == true)
    {
      // The prompt is written into the label itself, so newNameOkCallback checks the tween rather
      // than the text to reject it.
      InputName.label.text = PPUtil.NSLocalizedString("여기를 눌러 이름을 입력하세요", "");
      InputName.label.GetComponent<TweenColor>().enabled = true;
      InputName.SendMessage("Init", SendMessageOptions.DontRequireReceiver);
    }
    else
    {
      InputName.label.text = MainGameData.Instance.new_actorName;
    }
  }

  // Update is called once per frame
  void Update()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      if (Input.GetKeyUp(KeyCode.Escape))
      {
        newNameBackCallback();
				return;
      }
    }
  }

  void OnSubmit()
  {
  }

  /// <summary>
  /// Its name is passed to ShowMessage as the box's close handler.
  /// </summary>
  void closeCallback()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    SLMgr.CloseMessage();
  }

  void OnClickInputNameCallback()
  {
    Debug.Log("OnClickInputNameCallback");
    InputName.text = string.Empty;
    InputName.label.text = string.Empty;
    InputName.label.GetComponent<TweenColor>().enabled = false;
    InputName.maxChars = 8;
    InputName.SendMessage("Init", SendMessageOptions.DontRequireReceiver);
  }

  void newNameOkCallback()
  {
    Debug.Log("newNameOkCallback");
    // An empty label, or the untouched prompt with its tween still on, counts as no name.
    if (InputName.label.text.Length == 0 || InputName.label.GetComponent<TweenColor>().enabled == true)
    {
      SLMgr.ShowMessage(PPUtil.NSLocalizedString("입력된 이름이 없습니다.", ""), "closeCallback");
    }
    else if (InputName.label.text.Contains("\\"))
    {
      SLMgr.ShowMessage(PPUtil.NSLocalizedString("해당 특수문자를 입력할수 없습니다.", ""), "closeCallback");
    }
    else
    {
      MainGameData.Instance.new_actorName = InputName.label.text;
      Debug.Log(MainGameData.Instance.new_actorName);
      PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
      Application.LoadLevel("NewCharacterBirthDayScene");
    }
  }

  void newNameBackCallback()
  {
    PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
    Application.LoadLevel("MainMenu");
  }
}
