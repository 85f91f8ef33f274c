/*
 * Tracks a combo of collected stars to choose their sound. Each PlayStarSound call advances the
 * index through xingxing1 to xingxing6, wraps back to 1, and plays the clip through Sound. Update
 * counts down a 0.5 second window; if no star arrives in time, the index returns to 0 and the next
 * star plays xingxing1 again. Update only runs after Enable(true), because Start disables the
 * component.
 */
using UnityEngine;

[AddComponentMenu("Baba/GameMgr/StarMgr")]
public class StarMgr : MonoBehaviour
{
    private static StarMgr Instance;

    public int StarSoundIndex
    {
        get
        {
            return starSoundIndex;
        }

        private set
        {
            // Values above 6 wrap to 1 and values below 1 become 0, so incrementing 6 gives 1.
            starSoundIndex = value;
            if (starSoundIndex > 6)
                starSoundIndex = 1;
            else if (starSoundIndex < 1)
                starSoundIndex = 0;
        }
    }

    public string StarSoundName { get; private set; }

    private float comboStartTime;
    private int starSoundIndex = 0;
    private float comboDuration = 0.5f;    //连击持续时间

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Enable(false);
    }

    public static StarMgr GetInstance()
    {
        return Instance;
    }

    // Update is called once per frame
    void Update()
    {
        MonitorStarCombo();
    }

    /// <summary>
    /// 监测收星星combo持续效果
    /// </summary>
    private void MonitorStarCombo()
    {
        if (starSoundIndex == 0)
        {
            return;
        }
        // Reached only while a combo is running.
        comboDuration -= Time.deltaTime;
        if (comboDuration <= 0)
        {
            starSoundIndex = 0;
        }
    }

    /// <summary>
    /// 播放星星音效
    /// </summary>
    public void PlayStarSound()
    {
        // Each star restarts the 0.5 second window.
        comboDuration = 0.5f;
        StarSoundIndex++;
        StarSoundName = "xingxing" + StarSoundIndex;
        Sound.getInstance().Play(StarSoundName, 0.8f, false, true);
    }

    public void Clear()
    {
        // Only clears the static reference; GetInstance then returns null until another Awake
        // runs.
        Instance = null;
    }

    public void Enable(bool active)
    {
        enabled = active;
    }
}
