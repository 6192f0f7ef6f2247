using UnityEngine;

/// <summary>
/// Shows the age and content rating notice (PanelReviewControl: fades in, holds, fades out and
/// destroys itself) over the current scene's anchor.
/// </summary>
public class PPReviewMgr
{
	private static PPReviewMgr instance = null;

	public static PPReviewMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PPReviewMgr();
			}
			return instance;
		}
	}

	public void ShowReviewLayer()
	{
		GameObject anchor = GameObject.Find("Anchor");
		PanelReviewControl prefab = Resources.Load("Panel/PanelReviewLayer", typeof(PanelReviewControl)) as PanelReviewControl;
		PPUtil.AddPrefabsObject(prefab.gameObject, anchor.transform, prefab.transform.localPosition, prefab.transform.localScale);
	}
}
