/*
 * Audio player singleton that gathers the AudioSource components under this object and plays a
 * named clip on the first idle one. Awake publishes the instance and Start gathers the sources;
 * until Start runs, length is 0, so Play does nothing.
 */
using UnityEngine;

[AddComponentMenu("Baba/Audio/Sound")]
public class Sound : MonoBehaviour
{

    public AudioSource[] AudioSouces { get; private set; }
    int length;

    protected static Sound instance;

    private Sound()
    {
    }

    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        AudioSouces = this.transform.GetComponentsInChildren<AudioSource>();
        length = AudioSouces.Length;
    }

    public static Sound getInstance()
    {
        return instance;
    }

    /// <summary>
    /// play a sound
    /// </summary>
    public void Play(string name, float volume = 1, bool loop = false, bool threeD = true)
    {
        // Nothing plays when sound is off in Config or the name is empty.
        if (!Config.sound) return;
        if (string.IsNullOrEmpty(name)) return;
        // Only the first idle source is used, and the method returns right after it; if every
        // source is busy, the request is dropped.
        for (int i = 0; i < length; i++)
        {
            if (AudioSouces[i].isPlaying) continue;

            // The clip is loaded from sound/<name>.mp3, and the callback assigns it to the chosen
            // source with the requested loop and volume.
            ResourceHelper.LoadMp3(name, "sound/" + name + ".mp3", delegate(string objname, UnityEngine.Object obj)
            {
                if (obj != null)
                {
                    AudioClip sound = obj as AudioClip;
                    sound.name = name;
                    AudioSouces[i].clip = sound;
                    AudioSouces[i].loop = loop;
                    AudioSouces[i].volume = volume;
                    AudioSouces[i].Play();
                }
                else
                {
                    Debug.Log("音效为空!" + objname);
                }
            }, false);
            return;
        }
    }

    public void StopAllSounds()
    {
        // AudioSouces is null until Start has run.
        if (AudioSouces == null) return;
        int length = AudioSouces.Length;
        for (int i = 0; i < length; i++)
        {
            if (AudioSouces[i].isPlaying)
            {
                AudioSouces[i].Stop();
            }
        }
    }
}
