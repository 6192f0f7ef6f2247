using UnityEngine;

/// <summary>
/// The background music, beside PPSoundPlayer's effects: a singleton that makes its own object,
/// kept across scenes. One piece per ePPMusicType, loaded from Resources "Music/&lt;type&gt;";
/// Off mutes it (the BGM option) and On lets it sound again.
/// </summary>
[RequireComponent (typeof(AudioSource))]
public class PPMusicPlayer : MonoBehaviour {
	private static PPMusicPlayer instance = null;
	private bool isPlaying = false;
	private ePPMusicType currentMusic;

	public static PPMusicPlayer Instance{
		get{
			if(instance==null){
				GameObject thisObj = new GameObject();
				thisObj.name = "PPMusicPlayer";
				thisObj.AddComponent<AudioSource>();
				thisObj.AddComponent<PPMusicPlayer>();
			}
			return instance;
		}
	}

	void Awake(){
		if (instance != null)
		{
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		audio.loop = true;
	}

	// The piece that already plays goes on; another one starts from its beginning.
	public void PlayMusic(ePPMusicType musicType)
	{
		if (isPlaying && currentMusic == musicType)
		{
			return;
		}
		currentMusic = musicType;
		isPlaying = true;
		audio.Stop();
		audio.clip = Resources.Load("Music/" + musicType, typeof(AudioClip)) as AudioClip;
		audio.Play();
	}

	public void Stop()
	{
		isPlaying = false;
		audio.Stop();
	}

	public void On()
	{
		audio.mute = false;
	}

	public void Off()
	{
		audio.mute = true;
	}
}
