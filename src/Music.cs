/*
 * Keeps one AudioSource per MusicType under a single Music object, reached through a static
 * instance that is set in Awake and cleared on destroy. Start builds the table from children named
 * after each type. It creates a 2D source when a child is missing and adds a source when a child
 * has none. Play by name loads an mp3 from the music folder and starts it on that type's source.
 * Other calls replay, stop, pause or fade that source with iTween, and ChangeMusic chains a
 * fade-out of Back with a fade-in of a new track.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[AddComponentMenu("Zalrinor/Audio/Music")]
public class Music : MonoBehaviour {
	
	protected static Music instance;


	/// <summary>
	/// Filled in Start. Methods that index it directly need Start to have run, or they throw for a
	/// missing key.
	/// </summary>
	private Dictionary<MusicType, AudioSource> musicDic = new Dictionary<MusicType, AudioSource>();

	public enum MusicType
    {
        Back = 0, 
        Run = 1,
        Other = 2,
        Fly = 3,
        Boss = 4,
        Bossrun = 5,
        Citie = 6,
        DragonRun = 7,
    }

	void Awake() {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		InitMusicDic();
	}

	void InitMusicDic() {
		foreach (MusicType type in Enum.GetValues(typeof(MusicType))) {
			// Child names must match the enum names, such as Back or DragonRun.
			Transform temp = this.transform.FindChild(type.ToString());
			AudioSource tempSource = null;
			if (temp == null) {
				GameObject go = new GameObject(type.ToString());
				tempSource = go.AddComponent<AudioSource>();
				go.transform.parent = this.transform;
				go.transform.localPosition = Vector3.zero;
				// New sources stay silent until played, and pan level 0 makes them 2D, so their
				// position does not change the volume.
				tempSource.playOnAwake = false;
                tempSource.rolloffMode = AudioRolloffMode.Linear;
				tempSource.panLevel = 0f;
			} else {
				tempSource = temp.GetComponent<AudioSource>();
				if (tempSource == null) {
					tempSource = temp.gameObject.AddComponent<AudioSource>();
				}
			}
			musicDic.Add(type, tempSource);
		}
	}


	/// <summary>
	/// 预先加载音效管理对象
	/// </summary>  
	public static void prepare()
	{
		// Only one Music object is created, found by its name.
		if(GameObject.Find("Music") == null)
		{	
			GameObject audioPoolObject = new GameObject("Music");
			audioPoolObject.AddComponent<Music>();
		}
	}
	
	public static Music GetInstance()
	{
		return instance;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//提供路径加载音乐接口
	public void Play(MusicType musicType, string musicName, bool loop = false, float volume = 1f, bool forceToPlay = false)
	{
		if (!musicDic.ContainsKey(musicType)) {
			return;
		}
		if (string.IsNullOrEmpty(musicName)) {
			return;
		}
		// Skips reloading when the same clip is already playing, matched by the name set in the
		// load callback.
		if (musicDic[musicType].isPlaying && musicDic[musicType].clip.name.Equals(musicName)) {
			return;
		}
		AudioSource source = musicDic[musicType];
		ResourceHelper.LoadMp3(musicName, "music/"+musicName+".mp3", delegate(string objname, UnityEngine.Object obj) {
                if (obj != null) {
                    AudioClip music =obj as AudioClip;
                    // Renaming the clip to the requested name is what lets the same-name check
                    // recognise it later.
                    music.name = musicName;
                    source.clip = music;
                    source.loop = loop;
                    source.volume = volume;
                    source.Play();
                }
		}, false);
	}
	
	public void Play(MusicType musicType)
	{
		// Replays the clip this type last loaded. It does nothing before any load or while that
		// clip is already playing.
		if (musicDic[musicType].clip == null) {
			return;
		}
		if (musicDic[musicType].isPlaying) {
			return;
		}
		musicDic[musicType].Play();

	}
	
	/// <summary>
	/// Fades the source's volume to the target over time seconds, starting after delay; for
	/// example, volume 0 with time 2 fades out over two seconds.
	/// </summary>
	public void ChangeVolume(MusicType musicType, float volume, float time = 1f, float delay = 0f)
	{
		Hashtable audioTarget = new Hashtable();
		audioTarget.Add("volume",volume);
		audioTarget.Add("time",time);
		audioTarget.Add("delay",delay);
		iTween.AudioTo(musicDic[musicType].gameObject,audioTarget);
	}
	
	/// <summary>
	/// Run through StartCoroutine. It fades the back music out over time, then starts targetName
	/// looping and fades it to full over time.
	/// </summary>
	public IEnumerator ChangeMusic(MusicType musicType, string targetName, float time)
	{	
		ChangeVolume(MusicType.Back, 0f, time);
		yield return new WaitForSeconds(time);
		Play(musicType, targetName, true);
		ChangeVolume(musicType, 1f, time);
	}
	//停止播放当前音乐
	public void Stop(MusicType musicType)
	{
		if (musicDic[musicType].clip == null) {
			return;
		}
		musicDic[musicType].Stop();
	}
	
	public void Pause(MusicType musicType)
	{
		if (musicDic[musicType].clip == null) {
			return;
		}
		musicDic[musicType].Pause();
	}
}
