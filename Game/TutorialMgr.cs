/*
 * Keeps the tutorial on/off switch and 32 shown flags, saves them to PPSaveData10.sav as an
 * ArrayList of 33 ints (switch first, then the flags), and loads them back in that order.
 * showTutorialWithScene opens the tutorial panel only the first time a given index is asked for
 * while tutorials are on.
 */
using UnityEngine;
using System.Collections;

public class TutorialMgr
{
	private const int PP_TUTORIAL_FLAG__NO = 0;
	private const int PP_TUTORIAL_FLAG__YES = 1;

	private bool _isON;

	/// <summary>
	/// One entry per tutorial index 0 to 31; 1 means already shown.
	/// </summary>
	private int[] _tutorialFlagArr = new int[32];

	private GameObject goPanelTutorial;

	public TutorialMgr()
	{
	}

	public void init() {
		_isON = true;

		for ( int i=0; i<32; i++ ) {
			_tutorialFlagArr[i] = PP_TUTORIAL_FLAG__NO;
		}
	}

	public void load() {
		// A missing file only logs and keeps the current values; an existing file must hold at
		// least 33 int entries.
		if ( PPUtil.isSaveFileExisted("PPSaveData10.sav") ) {
			ArrayList dataArr = PPUtil.Load("PPSaveData10.sav");

			_isON = ( (int)dataArr[0] == 1 ) ? true : false;

			for ( int i=0; i<32; i++ ) {
				_tutorialFlagArr[i] = (int)dataArr[i+1];
			}
		}
		else {
			Debug.Log( string.Format("!!!!! {0} doesnt existed.!!!!!", "PPSaveData10.sav") );
		}
	}
		
	public void save() {
		ArrayList dataArr = new ArrayList();

		dataArr.Add( (_isON) ? 1 : 0 );

		for ( int i=0; i<32; i++ ) {
			dataArr.Add(_tutorialFlagArr[i]);
		}

		PPUtil.Save(dataArr, "PPSaveData10.sav");
	}

	public void resetAllFlag() {
		_isON = true;

		for ( int i=0; i<32; i++ ) {
			_tutorialFlagArr[i] = PP_TUTORIAL_FLAG__NO;
		}
	}

	public void on() {
		_isON = true;
	}

	public void off() {
		_isON = false;
	}

	public bool showTutorialWithScene(MonoBehaviour sceneScript, ePP_TUTORIAL_INDEX tutorialIndex) {
		return showTutorialWithScene(sceneScript, tutorialIndex, 0);
	}

	public bool showTutorialWithScene(MonoBehaviour sceneScript, ePP_TUTORIAL_INDEX tutorialIndex, int option) {
		if ( !_isON ) return false;

		if ( (int)tutorialIndex >= 32 ) return false;

		if ( sceneScript == null ) return false;

		if ( _tutorialFlagArr[(int)tutorialIndex] == PP_TUTORIAL_FLAG__NO ) {
			// Marked shown before the panel is built, so each index appears once; the flag is kept
			// only after save is called.
			_tutorialFlagArr[(int)tutorialIndex] = PP_TUTORIAL_FLAG__YES;

			// Only one panel exists at a time; a previous one is destroyed first.
			if ( goPanelTutorial != null ) {
				UnityEngine.Object.Destroy( goPanelTutorial );
				goPanelTutorial = null;
			}

			goPanelTutorial = PPUtil.AddPrefabsObject(Resources.Load("Panel/PanelTutorial") as GameObject,
				GameObject.Find("Anchor").transform);

			goPanelTutorial.GetComponent<TutorialLayer>().initWithMgr(this, sceneScript, option);

			goPanelTutorial.GetComponent<TutorialLayer>().showTutorialWithIndex(tutorialIndex);

			return true;
		}

		return false;
	}

	public void ClearTutorialImages() {
		if ( goPanelTutorial != null ) {
			goPanelTutorial.GetComponent<TutorialLayer>().ClearTutorialImages();
		}
	}
}
