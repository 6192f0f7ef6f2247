using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class PPSoundPlayer : MonoBehaviour {
	public AudioClip soundClick;
	public AudioClip soundMissionSuccess;
	public AudioClip soundMissionFail;
	public AudioClip soundItemUse;
	public AudioClip soundLevelUp;
	public AudioClip soundBattleWin;
	public AudioClip soundBattleLose;

	private AudioClip[] soundAudioClips = new AudioClip[7];
	private static PPSoundPlayer instance=null;

	public static PPSoundPlayer Instance{
		get{
			if(instance==null){
				// AddComponent runs Awake at once, and Awake sets instance, so the getter returns
				// the new component after building it here.
				GameObject thisObj = new GameObject();
				thisObj.name= "PPSoundPlayer";
				thisObj.AddComponent<PPSoundPlayer>();
				// RequireComponent normally adds the AudioSource along with this component; this
				// check only adds one if it is still missing.
				if(thisObj.GetComponent<AudioSource>()==null){
					thisObj.AddComponent<AudioSource>();
				}
				thisObj.GetComponent<AudioSource>().loop=false;
				thisObj.GetComponent<AudioSource>().volume=1.0f;
			}
			return instance;
		}
	}
	/// <summary>
	/// Only the first copy to wake becomes the instance and persists across scene loads; a later
	/// copy returns early without loading clips.
	/// </summary>
	void Awake(){
		if (instance != null)
		{
			Debug.Log("inside the instance != null if statement doing nothing");
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		// 다 notnull이면 패~쓰
		if (soundClick == null)
		{
			// Each clip left empty in the inspector falls back to a Resources asset; if that asset
			// is missing or is not an AudioClip, the field stays null.
			soundClick = Resources.Load("Sound/click") as AudioClip;
		}
		if (soundMissionSuccess == null)
		{
			soundMissionSuccess = Resources.Load("Sound/success") as AudioClip;
		}
		if (soundMissionFail == null)
		{
			soundMissionFail = Resources.Load("Sound/fail") as AudioClip;
		}
		if (soundItemUse == null)
		{
			soundItemUse = Resources.Load("Sound/itemuse") as AudioClip;
		}
		if (soundLevelUp == null)
		{
			soundLevelUp = Resources.Load("Sound/levelup") as AudioClip;
		}
		if (soundBattleWin == null)
		{
			soundBattleWin = Resources.Load("Sound/win") as AudioClip;
		}
		if (soundBattleLose == null)
		{
			soundBattleLose = Resources.Load("Sound/lose") as AudioClip;
		}
		
		//effect sound array (order like: ePPSoundType enum type)
		soundAudioClips[0] = soundClick;
		soundAudioClips[1] = soundMissionSuccess;
		soundAudioClips[2] = soundMissionFail;
		soundAudioClips[3] = soundItemUse;
		soundAudioClips[4] = soundLevelUp;
		soundAudioClips[5] = soundBattleWin;
		soundAudioClips[6] = soundBattleLose;
		
	}

	public void PlaySound(ePPSoundType sountType)
	{
		// One AudioSource serves every sound, so a new call cuts off whatever is playing.
		if (audio.isPlaying)
		{
			audio.Stop();
		} 
		audio.clip=null;
		// The enum's integer value picks the clip, e.g. value 4 gives soundLevelUp; values outside
		// 0 to 6 throw.
		AudioClip soundTarget = soundAudioClips[(int)sountType];

		audio.clip=soundTarget;
		audio.Play();
	}

	/// <summary>
	/// Muting silences the source without stopping it, so a clip keeps playing unheard while muted.
	/// </summary>
	public void On()
	{
		audio.mute = false;
	}
	public void Off()
	{
		audio.mute = true;
	}

}
