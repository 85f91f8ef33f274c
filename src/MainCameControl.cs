/*
 * Drives the game camera by copying, in LateUpdate, the pose of an anchor transform owned by the
 * player, while iTween tweens move that anchor for jumps, speed-ups, tunnels and the SuperMan
 * spin. Start caches the player's normal and lock anchors and a resting pose. Before the starting
 * road is finished, Start also places the camera at a close opening pose and saves a middle pose
 * to ease into. Each event method tweens the anchor in local space. ResetCamAnchor and
 * ResetBackRotate bring it back to the resting pose and remove the temporary pivot object the spin
 * uses.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Zalrinor/Camera/MainCameControl")]
public class MainCameControl : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake so other scripts can reach the camera; the last instance to wake is the one
	/// kept.
	/// </summary>
	public static MainCameControl Mc;
	
	private Transform tranself;
	private Vector3 DisCamAndPlayer;
	private Transform cameraAnchor;
    private Transform cameraLockAnchor;
    /// <summary>
    /// Resting local pose of the anchor: the scene value moved 1 down and 1 forward in parent
    /// space, so (0,3,-4) becomes (0,2,-3). Every reset tweens back to it.
    /// </summary>
    private Vector3 initCamAnchorPos;
    private Vector3 initCamAnchorRot;
    private Vector3 camAnchorPos;
    private Vector3 camAnchorRot;
	private GameObject rotate_obj;

    /// <summary>
    /// Local pose for the opening ease-in, filled in Start only when the starting road is not
    /// finished.
    /// </summary>
    private Vector3 m_v3BeginGamePos;
    private Vector3 m_v3BeginGameAng;
    /// <summary>
    /// Makes LateUpdate start the opening ease-in just once, on the first frame the player updates.
    /// </summary>
    private bool b_beginComPos = false;
	
	public Transform Tranself {
		get { return tranself; }
		set { tranself = value; }
	}

    /// <summary>
    /// Fixed offsets assigned in Start for a death camera move.
    /// </summary>
    public Vector3 DeathAnchorStart {
        get;
        private set;
    }

    public Vector3 DeathAnchorEnd {
        get;
        private set;
    }

    public bool isLockCamera {
        get;
        set;
    }

	void Awake() {
		Mc = this;
	}
	
	void Start() {
		tranself = transform;
        // Start needs PlayerControl.Pc to be set already, since both anchors come from it.
        cameraAnchor = PlayerControl.Pc.GetCameraAnchor();
        cameraLockAnchor = PlayerControl.Pc.GetCameraLockAnchor();
        isLockCamera = false;
        initCamAnchorPos = cameraAnchor.localPosition;
        // Lowers y and raises z by one unit, so the resting pose differs from the scene pose.
        float py = 1f;
        initCamAnchorPos.y -= py;
        initCamAnchorPos.z += py;
        initCamAnchorRot = cameraAnchor.localEulerAngles;

		// Translate moves along the anchor's own axes. The camera's first pose is net down 1 and
		// forward 2. The middle pose saved below is down 0.5 and forward 1. The last two moves put
		// the anchor back at down 1, forward 2, so the first LateUpdate copy does not jump the
		// camera.
		if(!Game.GetInstance().FnishStartRoad)
		{
			cameraAnchor.Translate(Vector3.up* -1f, Space.Self);
			cameraAnchor.Translate(Vector3.forward*2.0f, Space.Self);
			tranself.position  = cameraAnchor.position;
			tranself.eulerAngles = cameraAnchor.eulerAngles;
			
			cameraAnchor.Translate(Vector3.up*0.5f, Space.Self);
			cameraAnchor.Translate(Vector3.forward*-1.0f, Space.Self);
			
			m_v3BeginGamePos = cameraAnchor.localPosition;
			m_v3BeginGameAng = cameraAnchor.localEulerAngles;
			
			cameraAnchor.Translate(Vector3.up*-0.5f, Space.Self);
			cameraAnchor.Translate(Vector3.forward*1.0f, Space.Self);
		}

        DeathAnchorStart = new Vector3(0f, -0.7f, 0.9f);
        DeathAnchorEnd = new Vector3(0f, -2.5f, 1.2f);
	}
	
	//跳跃变换摄像机
	public void OnJumpChangeCamera()
	{
		// Fixed local pose for the jump view; the move and the rotation share the 0.8 s duration
		// and linear ease, so they finish together.
		Vector3  target = new Vector3(1.53f, 3.55f, -4.08f);
		Vector3 characterRotation = new Vector3(22.66f, -10.31f, -4.01f);
		float jumpChangeTime = 0.8f;
		Hashtable moveHt = new Hashtable();
		moveHt.Add("position", target);
		moveHt.Add("time", jumpChangeTime);
		moveHt.Add("easetype", iTween.EaseType.linear);
		moveHt.Add("islocal", true);
		// When the move ends, iTween sends this message to this camera object, which runs
		// OnAfterJumpChange.
		moveHt.Add("oncomplete", "OnAfterJumpChange");
		moveHt.Add("oncompletetarget", gameObject);
        iTween.MoveTo(cameraAnchor.gameObject, moveHt);
		
		iTween.RotateTo(cameraAnchor.gameObject,iTween.Hash("rotation",characterRotation,
		                                                      "time",jumpChangeTime, 
		                                                      "islocal",true,
		                                                      "easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Called by iTween when the jump move finishes. It holds the jump view for one second, then
	/// eases the anchor back to its resting pose over one second and clears any spin pivot.
	/// </summary>
	private void OnAfterJumpChange()
	{
		//注意这里要重置一下摄像机的位置和旋转
		ResetCamAnchor(1f, 1f, 1f);
	}

    /// <summary>
    /// Eases the anchor from the opening pose to the saved middle pose over 0.8 s; it does nothing
    /// once the starting road is finished.
    /// </summary>
    void MoveToGameComPos()
    {
        if(!Game.GetInstance().FnishStartRoad)
        {
            iTween.MoveTo(cameraAnchor.gameObject, iTween.Hash("position",m_v3BeginGamePos,
                                                              "time", 0.8f,
                                                              "islocal",true,
                                                              "easetype", iTween.EaseType.linear));
            iTween.RotateTo(cameraAnchor.gameObject, iTween.Hash("rotation",m_v3BeginGameAng,
                                                                   "time", 0.8f,
                                                                   "islocal",true,
                                                                   "easetype", iTween.EaseType.linear));
        }
    }
	
    /// <summary>
    /// Runs after the player has moved this frame. Nothing happens until PlayerControl.Pc exists
    /// and reports IsUpdate, and on death the camera stays where it is.
    /// </summary>
    void LateUpdate() {
		if (!PlayerControl.Pc) {
			return;
        }
        if (PlayerControl.Pc.IsUpdate) {
            if(!b_beginComPos)
            {
                b_beginComPos = true;
                MoveToGameComPos();
            }

            if (Game.GetInstance().playerState == PlayerState.Death) {
                return;
            }

            FollowPlayer();
        }
    }
	
	/// <summary>
	/// Only stored here and read through GetIsFront; ResetCamAnchor clears it.
	/// </summary>
	private bool m_bFrontView = false;
	public void SetIsFront(bool b_value)
	{
		m_bFrontView = b_value;
	}
	public bool GetIsFront()
	{
		return m_bFrontView;
	}

    public void FollowPlayer() {
        // The lock anchor's pose is copied while isLockCamera is set; otherwise the normal
        // anchor's pose is copied.
        if (isLockCamera) {
            camAnchorPos = cameraLockAnchor.position;
            camAnchorRot = cameraLockAnchor.eulerAngles;
        } else {
            camAnchorPos = cameraAnchor.position;
            camAnchorRot = cameraAnchor.eulerAngles;
        }
        // Lerp clamps t to 1. At 60 fps, t = 0.0167 × 1000 ≈ 16.7, so the camera snaps onto the
        // anchor; only a frame shorter than 1 ms would leave it partway.
        tranself.position = Vector3.Lerp(tranself.position, camAnchorPos, Time.deltaTime * 1000f);
        tranself.eulerAngles = Vector3.Lerp(tranself.eulerAngles, camAnchorRot, Time.deltaTime * 1000f);
    }
	
	/// 加速，摄像头靠前
	///
	public void HighwayFollowEvent()
	{
		// Ignored while the SuperMan prop is active.
		if (Game.GetInstance().propsState == PropsState.SurperMan) {
			return;
		}
        // Speed-up pose: the resting pose moved 1 further down and 2 back in local z.
        Vector3 targetPos = initCamAnchorPos;
        targetPos.y -=1f;
        targetPos.z -=2f;
			
		// Before the starting road is finished, a fixed pose with a 22.8° pitch is used instead,
		// and no return is requested.
		if(!Game.GetInstance().FnishStartRoad)
		{
			float time = 0.5f;
			Vector3 target = new Vector3(0,2.018f,-1.949f);
			Hashtable hash = new Hashtable();
			hash.Add("position", target);
			hash.Add("time", time);
			hash.Add("islocal", true);
			hash.Add("easetype", iTween.EaseType.linear);
			iTween.MoveTo(cameraAnchor.gameObject, hash);
			
			Vector3 delta = new Vector3(22.8f,0,0);
			Hashtable roateHt = new Hashtable();
			roateHt.Add("rotation", delta);
			roateHt.Add("time", time);
			roateHt.Add("islocal", true);
			roateHt.Add("easetype", iTween.EaseType.linear);
			iTween.RotateTo(cameraAnchor.gameObject, roateHt);
			return;
		}
		
		iTween.MoveTo(cameraAnchor.gameObject, iTween.Hash("position",targetPos, 
	                                           "time",0.5f,
	                                           "islocal",true,
	                                           "easetype", iTween.EaseType.linear));
			
		// Asks for a return to the resting pose with a 1 s delay on both move and rotate, eased
		// over 0.5 s. This also clears the front view and any pivot.
		ResetCamAnchor(1f, 1f, 0.5f);
	}
	
	/// 合金弹头，摄像头下沉
	///
	public void UniFollowEvent(float y, float z)
	{
        // Offsets are added to the resting pose, not to the current one, so repeated calls with y
        // = -0.5 land on the same spot. Rotation is left unchanged.
        Vector3 targetPos = initCamAnchorPos;
        targetPos.y = initCamAnchorPos.y + y;
        targetPos.z = initCamAnchorPos.z + z;
		iTween.MoveTo(cameraAnchor.gameObject, iTween.Hash("position",targetPos, 
	                                           "time", 0.5f,
	                                           "islocal", true,
	                                           "easetype", iTween.EaseType.linear));
                                               
	}
	
	/// 噬魂，摄像机旋转及旋至后方
	///
	public void SuperManFollowEvent()
	{	
		// Removes any earlier pivot first, so the anchor only ever hangs under one pivot.
		ResetBackRotate();
		rotate_obj = new GameObject();
		rotate_obj.name = "rotate_obj";
		// The pivot sits 3 units ahead of PlayerBody. Reparenting the anchor keeps its world pose,
		// so the pivot's rotation swings the anchor around that point.
		rotate_obj.transform.parent = PlayerControl.Pc.PlayerBody;
		rotate_obj.transform.localPosition = new Vector3(0,0,3f);
		rotate_obj.transform.localEulerAngles = new Vector3(0,0,0);
			
		cameraAnchor.parent = rotate_obj.transform;
		
		// The first turn to yaw -120 takes 1.8 s. backRotate then waits 1.8 + 0.8 = 2.6 s, turns
		// on to yaw -240 over another 1.8 s, and then removes the pivot.
		float rt = 1.8f;
		float maxY = -20f;
		iTween.RotateTo(rotate_obj, iTween.Hash("rotation", new Vector3(maxY, -120, -10), 
	                                          "time", rt,
											  "islocal",true,
											  "easetype", iTween.EaseType.linear));
		
		// Stopping by name cancels a pending second turn from an earlier call before the new one
		// starts.
		StopCoroutine("backRotate");
		StartCoroutine("backRotate",rt);
	}
	
	IEnumerator backRotate(float time_f)
	{
		// The second turn is skipped if the pivot was already removed during the wait.
		yield return new WaitForSeconds(time_f + 0.8f);
		if(rotate_obj)
		iTween.RotateTo(rotate_obj, iTween.Hash("rotation", new Vector3(-10f, -240, 0), 
	                                          "time", time_f,
											  "islocal",true,
											  "easetype", iTween.EaseType.linear,
											   "oncomplete", "ResetBackRotate",
											   "oncompletetarget", gameObject));
	}
	
	void ResetBackRotate()
	{
		if(rotate_obj)
		{
            // Reparents only while the anchor still hangs under the pivot. The world pose is kept,
            // so a later ResetCamAnchor tween is what actually moves the anchor home.
            if (cameraAnchor.parent.gameObject.name.Contains("rotate"))
			{
				cameraAnchor.parent = PlayerControl.Pc.PlayerBody;
			}
			Destroy(rotate_obj);
			rotate_obj = null;
		}
	}
	
	/// 噬魂时怪物攻击后，回到初始值
	///
	public void ResetRotateToOrginPos()
	{
		if(rotate_obj)
		{
            if (cameraAnchor.parent.gameObject.name.Contains("rotate")) {
                // Keeps the anchor's local pose from under the pivot and reapplies it under
                // PlayerBody. This drops the pivot's 3-unit offset and its spin in one step.
                Quaternion localRotation = cameraAnchor.localRotation;
                Vector3 localPosition = cameraAnchor.localPosition;
				ResetBackRotate();
                cameraAnchor.localPosition = localPosition;
                cameraAnchor.localRotation = localRotation;
			}
		}
	}

    /// <summary>
    /// With the defaults, both tweens start at once and run for 0.5 s.
    /// </summary>
    public void ResetCamAnchor(float moveDelay = 0, float rotateDelay = 0, float f_time = 0.5f)
    {
		ResetBackRotate();
		
		//摄像机后移归位
		iTween.MoveTo(cameraAnchor.gameObject, iTween.Hash("position",initCamAnchorPos, 
                                                          "delay", moveDelay,
                                                          "time", f_time,
                                                          "islocal",true,
                                                          "easetype", iTween.EaseType.linear));
        iTween.RotateTo(cameraAnchor.gameObject,iTween.Hash("rotation",initCamAnchorRot,
                                                              "delay", rotateDelay,
		                                                      "time", f_time, 
		                                                      "islocal",true,
		                                                      "easetype", iTween.EaseType.linear));
		
		// Any reset also ends the front view.
		m_bFrontView = false;
    }
	
	/// 进隧道视角
	///
	public void InTunnelCamera()
	{
		// Tunnel view: a fixed pose with a 13.75° pitch reached over 2 s. It stays until a reset
		// or another event moves the anchor.
		float rt = 2;
		Vector3 target = new Vector3(0,1.78f,-3.16f);
		Hashtable hash = new Hashtable();
		hash.Add("position", target);
		hash.Add("time", rt);
		hash.Add("islocal", true);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(cameraAnchor.gameObject, hash);
		
		Vector3 delta = new Vector3(13.75f,0,0);
		Hashtable roateHt = new Hashtable();
		roateHt.Add("rotation", delta);
		roateHt.Add("time", rt);
		roateHt.Add("islocal", true);
		roateHt.Add("easetype", iTween.EaseType.linear);
		iTween.RotateTo(cameraAnchor.gameObject, roateHt);
	}
	
}
