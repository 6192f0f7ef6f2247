/*
 * Shows the title screen. Awake hides both season objects and disables this object's collider;
 * Start clears memory, shows Spring, plays music and enables the collider, so clicks load MainMenu
 * only after that.
 */
using UnityEngine; 
using System.Collections;

public class IntroSceneControl : MonoBehaviour
{	
	public GameObject		Spring;
	public GameObject		Winter;
	public Collider			touchCollider;
	
	void Awake()
	{
		PPUtil.AddPanelLetterBoxLayer(this.gameObject);
		PPUtil.AddGlobalEventMgr();
		Spring.SetActiveRecursively(false);
		Winter.SetActiveRecursively(false);
		// Uses this object's own collider, not touchCollider.
		collider.enabled = false;
	}

	// Use this for initialization
	void Start()
	{
		PPUtil.TryMemoryClear();
		ShowIntro();
	}
	
	void ShowReview()
	{
		PPReviewMgr.Instance.ShowReviewLayer();
		StartCoroutine(WaitReview());
	}
	
	IEnumerator WaitReview()
	{
		yield return new WaitForSeconds(5.0f);
		ShowIntro();
	}
	
	void ShowIntro()
	{
		int month = System.DateTime.Now.Month;
		Spring.SetActiveRecursively(true);
		PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Start);
		collider.enabled = true;
	}
	
	void OnClick()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		Application.LoadLevel("MainMenu");
	}

	void Update()
	{
	}
}
