using UnityEngine;

/// <summary>
/// Types a talk window's text out on its UILabel over time. SetText starts it, isTextEnd tells when
/// the whole text shows, and SetTextEnd shows the rest at once (the first tap on a typing talk).
/// NGUI colour codes such as [0000FF] and [-] appear whole, never cut.
/// </summary>
public class PPTypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;
	public bool isTextEnd = true;

	private UILabel mLabel;
	private string mText = string.Empty;
	private int mShown;
	private float mNextCharTime;

	public void SetText(string text)
	{
		mLabel = GetComponent<UILabel>();
		mText = text ?? string.Empty;
		mShown = 0;
		mNextCharTime = Time.time;
		isTextEnd = mText.Length == 0;
		mLabel.text = string.Empty;
	}

	public void SetTextEnd()
	{
		mShown = mText.Length;
		isTextEnd = true;
		if (mLabel != null)
		{
			mLabel.text = mText;
		}
	}

	void Update()
	{
		if (isTextEnd || mLabel == null)
		{
			return;
		}
		while (mShown < mText.Length && mNextCharTime <= Time.time)
		{
			int codeEnd = mText[mShown] == '[' ? mText.IndexOf(']', mShown) : -1;
			mShown = (codeEnd > mShown && codeEnd - mShown <= 7) ? codeEnd + 1 : mShown + 1;
			mNextCharTime += 1f / charsPerSecond;
		}
		mLabel.text = mText.Substring(0, mShown);
		isTextEnd = mShown >= mText.Length;
	}
}
