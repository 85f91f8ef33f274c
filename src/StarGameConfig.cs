/*
 * Runs a star mini-game laid out by this object's children: Awake records their positions,
 * stretches them on x by the screen aspect and sorts them by height. Each frame, Update loads
 * pooled star models that come within range ahead of the player, unloads ones that were collected
 * or left behind, and starts the absorb move for stars next to the player body. Loaded stars
 * always occupy the index window from unLoadCount_n up to loadCount_n, which depends on the
 * ascending y order. PopAllStar ends the game and returns every star, then this object, to
 * SceneControl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One star slot: its layout position, the loaded object and transform (null while unloaded), and
/// whether it is flying to the player.
/// </summary>
public class StarInfo
{
    public Vector3 pos;
    public GameObject star_obj;
    public Transform star_tran;
    public bool isMoveToPlayer_b;
}

public class StarGameConfig : MonoBehaviour
{
    private Transform self_tran;
    public List<StarInfo> starPos_vec3s;
    private Transform starParent_tran;
    private bool isFinish_b;
    /// <summary>
    /// A star loads once it is at most 14 units above the player's height and unloads once it is 12
    /// units below.
    /// </summary>
    private float loadDis_f = 14.0f;
    private float unLoadDis_f = 12.0f;
    private string starName_str = "xingxingPanel";
    private int starCount_n;
    private int loadCount_n;
    private int unLoadCount_n;
    /// <summary>
    /// Horizontal and vertical distances within which a star starts flying to the player.
    /// </summary>
    private float absorbDisX_f = 0.5f;
    private float absorbDisY_f = 0.8f;

    void Awake()
    {
        self_tran = transform;

        // This parent holds the loaded stars and is itself a child of this object, so the loop
        // below skips it.
        starParent_tran = new GameObject().transform;
        starParent_tran.name = "starParent";
        starParent_tran.parent = self_tran;
        starParent_tran.localPosition = Vector3.zero;

        starPos_vec3s = new List<StarInfo>();
        // Layout x is scaled by 0.4 times the aspect ratio: 1920×1080 gives 1.778 × 0.4 ≈ 0.711.
        float screenChanRate_f = Screen.width * 1.0f / Screen.height * 0.4f;
        foreach(Transform trans_tf in self_tran)
        {
            if (trans_tf == starParent_tran)
                continue;
            StarInfo starInfo_ = new StarInfo();
            starInfo_.pos = trans_tf.localPosition;
            starInfo_.pos.x *= screenChanRate_f;
            starInfo_.star_obj = null;
            starPos_vec3s.Add(starInfo_);
        }

        int length_n = starPos_vec3s.Count;
        starCount_n = length_n;
        // Bubble sort by ascending y, so the load and unload scans can stop at the first star that
        // fails their test.
        for (int i = 0; i < length_n - 1; i++)
        {
            for (int j = 0; j < length_n - 1 - i; j++)
            {
                if (starPos_vec3s[j].pos.y > starPos_vec3s[j + 1].pos.y)
                {
                    StarInfo info = starPos_vec3s[j + 1];
                    starPos_vec3s[j + 1] = starPos_vec3s[j];
                    starPos_vec3s[j] = info;
                }
            }
        }
    }

    void OnEnable()
    {
        // Empties the window, so stars load again from the lowest one.
        isFinish_b = false;
        loadCount_n = 0;
        unLoadCount_n = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if (!isFinish_b)
        {
            // Heights are compared in this object's parent space: star y plus this object's local
            // y, against the y of the player's rigid body.
            float length_f = self_tran.localPosition.y;
            float playerLength_f = PlayerControl.Pc.PlayerRigid.localPosition.y;
            if (loadCount_n < starCount_n)
            {
                // Example: with this object at 0, the player at 10 and stars at 20, 24 and 30, the
                // stars at 20 and 24 load, the scan stops at 30, and loadCount_n becomes 2.
                for (int i = loadCount_n; i < starCount_n; i++)
                {
                    if (length_f + starPos_vec3s[i].pos.y <= playerLength_f + loadDis_f)
                    {
                        pushOneStar(i);
                        loadCount_n = i + 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (unLoadCount_n < loadCount_n)
            {
                // Unloads from the low end: an absorbed star once its object is inactive, and any
                // other star once it is at least 12 below the player. The first star that must
                // stay ends the scan.
                for (int i = unLoadCount_n; i < loadCount_n; i++)
                {
                    if (starPos_vec3s[i].isMoveToPlayer_b)
                    {
                        if (!starPos_vec3s[i].star_obj.activeSelf)
                        {
                            popOneStar(i);
                            unLoadCount_n = i + 1;
                            continue;
                        }
                    }
                    else if (starPos_vec3s[i].star_tran.localPosition.y + length_f <= playerLength_f - unLoadDis_f)
                    {
                        popOneStar(i);
                        unLoadCount_n = i + 1;
                        continue;
                    }
                    break;
                }
            }

            // The absorb test adds the body's local height to the rigid body's height and uses the
            // body's x.
            playerLength_f += PlayerControl.Pc.PlayerBody.localPosition.y;
            float playerLeft_f = PlayerControl.Pc.PlayerBody.localPosition.x;
            if (loadCount_n > 0)
            {
                for (int i = unLoadCount_n; i < loadCount_n; i++)//默认只有一个x轴和dis
                {
                    // A star within 0.8 on y and 0.5 on x is reparented to the player body, and
                    // its StarGameItem starts moving it to the body's origin.
                    if (starPos_vec3s[i].star_obj)
                    {
                        if (Mathf.Abs(starPos_vec3s[i].star_tran.localPosition.y + length_f - playerLength_f) < absorbDisY_f)
                        {
                            if (Mathf.Abs(starPos_vec3s[i].star_tran.localPosition.x - playerLeft_f) < absorbDisX_f)
                            {
                                starPos_vec3s[i].isMoveToPlayer_b = true;
                                starPos_vec3s[i].star_tran.parent = PlayerControl.Pc.PlayerBody;
                                StarGameItem starGameItem_ = starPos_vec3s[i].star_obj.GetComponent<StarGameItem>();
                                if (starGameItem_)
                                {
                                    starGameItem_.AborsbStart();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes a star model from SceneControl and places it under starParent at the layout position,
    /// turned 180° about y and scaled to 0.3.
    /// </summary>
    private void pushOneStar(int index_n)
    {
        starPos_vec3s[index_n].star_obj = SceneControl.Instance.LoadResObject("models", starName_str);
        Transform temp_tran = starPos_vec3s[index_n].star_obj.transform;
        temp_tran.parent = starParent_tran;
        temp_tran.localEulerAngles = new Vector3(0.0f, -180.0f, 0.0f);
        temp_tran.localScale = Vector3.one * 0.3f;
        temp_tran.localPosition = starPos_vec3s[index_n].pos;
        starPos_vec3s[index_n].star_tran = temp_tran;
        starPos_vec3s[index_n].isMoveToPlayer_b = false;
    }

    private void popOneStar(int index_n)
    {
        // Does nothing for a slot with no loaded object.
        if (starPos_vec3s[index_n].star_obj)
        {
            SceneControl.Instance.UnLoadResObject(starPos_vec3s[index_n].star_obj, starName_str);
            starPos_vec3s[index_n].star_obj = null;
            starPos_vec3s[index_n].star_tran = null;
            starPos_vec3s[index_n].isMoveToPlayer_b = false;
        }
    }

    /// <summary>
    /// Returns every star and sets isFinish_b, so Update no longer loads, unloads or absorbs.
    /// </summary>
    public void PopAllStar()
    {
        for (int i = 0; i < starCount_n; i++)
        {
            popOneStar(i);
        }
        isFinish_b = true;
        StartCoroutine("DelayUnLoad");
    }

	/// <summary>
	/// Waits 0.1 seconds, then returns this object to SceneControl under "stargame001".
	/// </summary>
	IEnumerator DelayUnLoad () {
        yield return new WaitForSeconds(0.1f);
        SceneControl.Instance.UnLoadResObject(gameObject, "stargame001");
	}
}
