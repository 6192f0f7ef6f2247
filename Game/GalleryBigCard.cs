/*
 * Shows one large ending card, with a lock face if the ending is not yet reached and otherwise its
 * frame and the ending image. The image comes from an atlas held in GalleryImage.atlasEnding. The
 * InitRun coroutine downloads the asset bundle once per atlas slot and caches it there for later
 * cards.
 */
using UnityEngine;
using System.Collections;

public class GalleryBigCard : MonoBehaviour {

	public UISprite Background;
	public UISprite front;
	public UISprite Ending_Big;
	
	public GalleryImage GalleryScript;
	
	void Start () 
	{
		GalleryScript = GameObject.Find("Script").GetComponent<GalleryImage>();
		if(GalleryScript == null)
			Debug.Log("ssssss");
	}
	
	void Update ()
	{
	}
	

	
	public void Init(CEndingGoalItem Item)
	{
		bool locked = false;
		
		if (MainGameData.Instance.actor.endingFlags[Item.goalIndex] == 0)
			locked = true;
		
		// Init runs right after Instantiate in GalleryImage.CreateBigCard, before this object's
		// Start, so the script is looked up here too.
		if(GalleryScript==null)
		{
			GalleryScript = GameObject.Find("Script").GetComponent<GalleryImage>();
		}
		
		if(locked == true)
		{
			if(Item.goalDifficult1 == 0)
			{
				Background.spriteName = "ui_gallery_card_big_front_lock_s";
			}
			else
				Background.spriteName = "ui_gallery_card_big_front_lock";
			front.enabled = false;
			Ending_Big.enabled = false;
		}
		else
		{
			Background.spriteName = "ui_gallery_card_big_bg";
			if(Item.goalDifficult1 == 0)
			{	
			 	front.spriteName = "ui_gallery_card_big_front_s";
			}
			else
				front.spriteName = "ui_gallery_card_big_front";
			
			StartCoroutine("InitRun",Item);
		}
	}
	
	
	IEnumerator InitRun(CEndingGoalItem Item)
	{		
		int atlasindex = GalleryScript.GetAtlasIndex(Item.goalIndex);		
		
		//처음에 atlas가 없을 경우. Main 이미지를 사용중이던지, image 를 넘길경우	
		if(GalleryScript.atlasEnding[atlasindex] == null)
		{
			string strAtlas = string.Format( "Ending/Ending{0:d2}", atlasindex );
			
			//AssetBundle의 경로를 구한다.
			strAtlas = PPUtil.GetAssetBundlePath(strAtlas);
			
			//BundleLoader
			BundleDownloadHandle handle = BundleLoader.Instance.Download( strAtlas );	
			
			while( handle.state == BundleDownloadState.InProgress )
			{
				yield return new WaitForSeconds(0.01f);				
			}		
			
			//아틀라스를 가져온다
			GalleryScript.atlasEnding[atlasindex] = handle.asset.mainAsset as GameObject;
		}
		
		Ending_Big.atlas = GalleryScript.atlasEnding[atlasindex].GetComponent<UIAtlas>();	
		// The 0# format pads to two digits, so goalIndex 5 gives ui_ending_image_05.
		Ending_Big.spriteName = string.Format("ui_ending_image_{0:0#}", Item.goalIndex);
		Ending_Big.MakePixelPerfect();
	}	
}
