/*
 * Groups a track section's children into stars (children with a GameStar) and obstacle entries
 * (all other children, kept with their starting local position), both sorted with
 * Sort.SortForwardSelf. InitOrientations runs in Start and hides everything. SetActive shows or
 * hides the whole group and reports the change to SceneControl. ActiveMonitor starts coroutines
 * that walk each list in order and hide each item once GetAxisDis for it reaches -5. Prop effects
 * reuse the star list: a timed sweep toggles doubled star materials, StartAbsorbStar runs the
 * stars' absorb checks one by one, and StartFlyStar lays stars out in lanes during Fly and puts
 * them back afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Zalrinor/OreientationObstacle/OreientationObstacle")]
public class OreientationObstacle : MonoBehaviour , IOptimize {

	public List<ItemObstacleInfo> Items {
		get;
		private set;
	}
	
	public List<GameStar> Stars {
		get;
		private set;
	}
	
	protected virtual void Start() {
		InitOrientations();
	}

    /// <summary>
    /// The default false hides everything. Objects already in the wanted state are left alone, but
    /// SceneControl is told either way.
    /// </summary>
    public void SetActive(bool active = false)
    {       
        GameObject tmpGameObject = null;
        int i = 0;
        int count = Items.Count;
        for (; i < count; i++) {
            tmpGameObject = Items[i].Tranself.gameObject;
            if (tmpGameObject.activeSelf == active) { continue; }
            tmpGameObject.SetActive(active);
        }
        count = Stars.Count;
        for (i = 0; i < count; i++) {
            tmpGameObject = Stars[i].gameObject;
            if (tmpGameObject.activeSelf == active) { continue; }
            tmpGameObject.SetActive(active);
        }
        SceneControl.Instance.UpdateShowingOrieList(this, active);
    }

    public void ActiveMonitor() {
        StartCoroutine(ItemsActiveMonitor(5f));
        StartCoroutine(StarsActiveMonitor(5f));
    }

    /// <summary>
    /// Follows the sorted order and waits on one item at a time, so an item is only checked after
    /// every earlier active item has been hidden.
    /// </summary>
    private IEnumerator ItemsActiveMonitor(float conDis) {
        int count = Items.Count;
        int i = 0;
        for (; i < count; i++)
        {           
            if (!Items[i].Tranself.gameObject.activeSelf)
            {
                continue;
            }

            float dis = 0f;
            // dis starts at 0, so each active item is polled for at least one frame; with conDis
            // 5, a reading of -5 ends the wait.
            while (dis > -conDis)
            {
                // Ends the whole coroutine once the player object is gone.
                if ( !PlayerControl.Pc ) { yield break;}
                dis = PlayerControl.Pc.GetAxisDis(Items[i].Tranself);
                yield return 0;
            }
            Items[i].Tranself.gameObject.SetActive(false);
            yield return new WaitForEndOfFrame();
        }
    }

    private IEnumerator StarsActiveMonitor(float conDis) {
        int count = Stars.Count;
        int i = 0;
        for (; i < count; i++) {
            GameStar star = Stars[i];
            if (!star.gameObject.activeSelf) {
                continue;
            }
            float dis = 0f;
            while (dis > -conDis) {
                if ( !PlayerControl.Pc ) { yield break;}
                // A captured star needs no hiding, so the wait moves on to the next star in the
                // list; running past the end ends the coroutine.
                if (star.IsCapture) { 
                    i++;
                    if (i >= count) {
                        yield break;
                    }
                    star = Stars[i];
                }
                dis = PlayerControl.Pc.GetAxisDis(star.Tranself);
                yield return 0;
            }
            star.gameObject.SetActive(false);
            yield return new WaitForEndOfFrame();
        }
    }   

    public void SetStarsDouble(bool b_double)
    {
        if (Stars == null) { return; }
        // Repeated calls with the same value do not restart the sweep.
        if (m_bIsDouble == b_double) { return; }
        m_bIsDouble = b_double;
        m_nStarIndex = 0;
        if (IsInvoking("SetOneStarsDouble")) {
            CancelInvoke("SetOneStarsDouble");
        }
        // Restarts the sweep from the first star, handling one star per call.
        InvokeRepeating("SetOneStarsDouble", 0f, 0.01f);
    }

    /// <summary>
    /// Handles one star per call. While doubling, the sweep wraps forever, flagging stars within 35
    /// units of the player. When turned off, or with no stars, it makes one pass clearing every
    /// star, then cancels itself.
    /// </summary>
    private void SetOneStarsDouble()
    {
        int count = Stars.Count;
        if (m_nStarIndex >= count)
        {
            if (m_bIsDouble && count > 0)
            {
                m_nStarIndex = 0;
            }
            else
            {
                CancelInvoke("SetOneStarsDouble");
                return;
            }
        }
        bool isNear = false;
        if (m_bIsDouble)
        {
            Vector3 vPlayerPos = PlayerControl.Pc.Player.position;
            Vector3 vStarPos = Stars[m_nStarIndex].transform.position;
            float dis = Vector3.Distance(vPlayerPos, vStarPos);
            // Straight-line distance: a star 30 units from the player is flagged, and one 40 units
            // away is cleared.
            if (dis <= 35)
            {
                isNear = true;
            }
            else { isNear = false; }
        }
        else {
            isNear = false;
        }
        Stars[m_nStarIndex].ChangeDoubleMaterials(isNear);
        m_nStarIndex++;
    }

	public void InitOrientations() {
		Items = new List<ItemObstacleInfo>();
		Stars = new List<GameStar>();
		Transform tranform = this.transform;
		GameStar gameStar = null;
        int childCount = tranform.childCount;
        for (int i = 0; i < childCount; i++) {
			Transform child = tranform.GetChild(i);
			gameStar = child.GetComponent<GameStar>();

            if (gameStar) {
				Stars.Add(gameStar);
			} else {
                ItemObstacleInfo itemObstacleInfo = new ItemObstacleInfo();
                itemObstacleInfo.Tranself = child;
                // Pos keeps the starting local position so that ItemObstacleInfo.SetOrientation
                // can restore it.
                itemObstacleInfo.Pos = child.localPosition;
				Items.Add(itemObstacleInfo);
			}
		}
		Items.TrimExcess();
		Stars.TrimExcess();
		Items.Sort(SortForwardItem);
		Stars.Sort(SortForwardStar);
		// Everything starts hidden until SetActive(true) is called.
		SetActive();
	}
	
	/// <summary>
	/// Calls SetOrientation on active stars; StartFlyStar calls this to undo its lane layout.
	/// </summary>
	public void ResetStarOreintation() {
		if (Stars == null || Stars.Count == 0) {
			return;
		}
        int count = Stars.Count;
        for (int i = 0; i < count; i++)
        {
            if (Stars[i].gameObject.activeSelf) {
                Stars[i].SetOrientation();
            }
        }
	}

    private bool isAbsorbing = false;
	public IEnumerator StartAbsorbStar()
	{
		// A call made while a run is in progress only clears the flag and returns; the running
		// loop does not check the flag.
		if (isAbsorbing) {
            isAbsorbing = false;
			yield break;
		}
        isAbsorbing = true;
        int count = Stars.Count;
        int i = 0;
        for (; i < count; i++) {
			GameStar star = Stars[i];
            if (!star.gameObject.activeSelf) {
                continue;
            }

			// Leaving the AbsorbStars prop ends the run at the next active star.
			if (Game.GetInstance().propsState != PropsState.AbsorbStars) {
                isAbsorbing = false;
				yield break;
			}
			
			// Waits frame by frame until the star's AbsorbMonitor reports true or the star is
			// hidden.
			while (!star.AbsorbMonitor()) {
                if( !star.gameObject.activeSelf ) { break;}
				yield return 0;
			}
		}
        isAbsorbing = false;
	}

	public IEnumerator StartFlyStar(Vector3 localPos) {	
		if (Game.GetInstance().propsState != PropsState.Fly) {
			yield break;
		}
		int index = 0;
        int posX = 0;
        // The layout starts 5 units along the move direction and 5 units up from localPos.
        localPos += 5 * Game.GetInstance().MoveDirection;
        float maxDis = 200f;
        int[] sideArray = new int[] { -1, 0, 1 };
        List<int> sideList = new List<int>(sideArray);
        localPos.y += 5f;
        int reside = 0;
        int count = Stars.Count;
        for (int i = 0; i < count; i++) {
            if (!Stars[i].gameObject.activeSelf) {
                continue;
            }
            index = i;
            // Every 20th list index, counting inactive stars, starts a new block. It picks a
            // random lane among -1, 0 and 1 that has not been used since the last refill, and
            // jumps 10 more units along the move direction. For example, stars 0–19 share one lane
            // 4 units apart in z, and star 20 switches lane.
            reside = index % 20;
            if (reside == 0) {
                int temp = UnityEngine.Random.Range(0, sideList.Count);
                posX = sideList[temp];
                sideList.RemoveAt(temp);
                if (sideList.Count == 0) {
                    sideList = new List<int>(sideArray);
                }
                localPos += 10 * Game.GetInstance().MoveDirection;
            }
            localPos.x = posX;
            localPos.z += 4;
            Stars[i].transform.localPosition = localPos;      
            if (Game.GetInstance().propsState != PropsState.Fly) {
                ResetStarOreintation();
                yield break;
            }
        }
        // The placement loop never yields, so all stars move in the same frame. They then keep
        // that layout until Fly ends.
        while (Game.GetInstance().propsState == PropsState.Fly)
        {
            yield return 0;
        }
        ResetStarOreintation();
	}

    private int SortForwardStar(GameStar starA, GameStar starB)
    {
        return Sort.SortForwardSelf(starA.transform, starB.transform);
    }
	
	private int SortForwardItem(ItemObstacleInfo infoa, ItemObstacleInfo infob) {
		return Sort.SortForwardSelf(infoa.Tranself, infob.Tranself);
	}

    /// <summary>
    /// State for the doubling sweep: the current on/off target and the next star index to handle.
    /// </summary>
    private bool m_bIsDouble = false;
    private int m_nStarIndex = 0;
}
