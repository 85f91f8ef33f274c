/*
 * Runs a lane-based runner character each frame: it moves the character forward along the current
 * road direction and turns keys and swipes into lane changes, jumps and rolls. It also times
 * power-up states and handles death and paid revival. Start finds three nested transforms: player,
 * the grandparent that moves forward and turns at corners; playerRigid, the parent that holds the
 * Rigidbody and whose height HeightControl manages; and playerBody, this object, which slides
 * sideways in local x between lanes. Most shared state lives on the Game singleton (runState,
 * propsState, ColState, playerState, moveSpeedState), and Update reads it to choose movement, prop
 * timers and lane clamping. Update does nothing until WaitToUpdate sets IsUpdate about one second
 * after Awake. Method names such as "MoveHorizontalEnd", "SpringEventEnd" and "FlyUpAgain" are
 * handed to PlayerITween as strings alongside the tweens they belong to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Schemas;
using UnityEngine;

[AddComponentMenu("Baba/Player/PlayerControl")]
public class PlayerControl : MonoBehaviour
{
	/// <summary>
	/// Parameterless event that TurnRelativeEnd raises after a curve turn has finished; JustHighWay
	/// sets it to null, which drops every handler at once.
	/// </summary>
	private event PlayerControl.HighwayEventArgs Highway;

	public Transform Player
	{
		get
		{
			return this.player;
		}
	}

	public Transform PlayerRigid
	{
		get
		{
			return this.playerRigid;
		}
	}

	public Transform PlayerBody
	{
		get
		{
			return this.playerBody;
		}
	}

	/// <summary>
	/// Set in Start from a child of playerBody with this exact name; it stays null before Start, or
	/// if playerBody has no such child.
	/// </summary>
	public Transform ThrowForwardAchor { get; private set; }

	public Transform ThrowBackAchor { get; private set; }

	/// <summary>
	/// Empty helper object under playerRigid. ControlInMobileTouchFollow moves it to the touch's
	/// world point so that its local position gives the touch relative to playerRigid.
	/// </summary>
	private GameObject touchPos_obj { get; set; }

	private Transform touchPos_trans { get; set; }

	/// <summary>
	/// Empty child of playerRigid placed at half of (0, 1.6, -6), that is (0, 0.8, -3);
	/// GetCameraLockAnchor returns its transform.
	/// </summary>
	private GameObject touchModeCameraLock_obj { get; set; }

	/// <summary>
	/// Screen-to-world depth used for touch points in fly-up mode, set once in Start to about 5.59.
	/// </summary>
	private float touchModeCameraDeep_f { get; set; }

	/// <summary>
	/// Child of playerBody at local height 1.2; setRayForward moves its local z to match the
	/// capsule collider's centre.
	/// </summary>
	public Transform RayLineStart_tran { get; set; }

	private HeightControl heightControl { get; set; }

	/// <summary>
	/// Target lane in playerBody's local x. Normal play uses -1, 0 and 1. MoveHorizonalActionEvent
	/// steps it by 1, and MovePlayerBody and ResPlayerBodyLocalX set it directly.
	/// </summary>
	public float RelativeAxis { get; set; }

	/// <summary>
	/// When true, InspectorRangeOfLocalX keeps the body on a side lane and never lets it stay in
	/// the centre; TurnRelativeEnd clears it.
	/// </summary>
	public bool isOneWay { get; set; }

	public bool m_bIsPlayingBoss { get; set; }

	/// <summary>
	/// Incremented once per OnBeginBossFright call.
	/// </summary>
	public int m_nPlayBossTimes { get; set; }

	public BulletControl m_bulletControl { get; set; }

	/// <summary>
	/// Gate checked at the top of Update; it becomes true only when WaitToUpdate runs.
	/// </summary>
	public bool IsUpdate { get; private set; }

	/// <summary>
	/// Publishes this instance as the static Pc used by other components and by several methods
	/// here. Whichever PlayerControl wakes last wins. The repeating invoke is cancelled by
	/// WaitToUpdate on its first call, so in practice it fires once, one second in.
	/// </summary>
	private void Awake()
	{
		PlayerControl.Pc = this;
		this.m_playerItween = new PlayerITween();
		this.m_tfGun = null;
		this.m_bulletControl = null;
		this.m_freeControl = null;
		this.IsUpdate = false;
		this.m_bIsPlayingBoss = false;
		this.m_nPlayBossTimes = 0;
		base.InvokeRepeating("WaitToUpdate", 1f, 2f);
	}

	/// <summary>
	/// One-shot start of the run. It unlocks Update, turns the root 180 degrees about y, and queues
	/// the Run animation after StandBy_4. It then cancels its own InvokeRepeating so the 2-second
	/// repeat never fires.
	/// </summary>
	private void WaitToUpdate()
	{
		this.IsUpdate = true;
		this.player.Rotate(0f, -180f, 0f);
		PlayerAnimManager.Am.PlayFadeQueue(AnimManagerBase.EnAnimState.StandBy_4, AnimManagerBase.EnAnimState.Run, 1f);
		base.CancelInvoke("WaitToUpdate");
	}

	/// <summary>
	/// The order matters. playerBody, playerRigid and player are found by walking up from this
	/// transform first, because every later step hangs objects on them or reads the Rigidbody from
	/// them, so this object needs a parent with a Rigidbody and a grandparent. HeightControl is
	/// created before ResRigidbody and ResCapsuleCollider, since both call into it.
	/// </summary>
	private void Start()
	{
		this.playerBody = base.transform;
		this.playerRigid = this.playerBody.parent;
		// Puts the Rigidbody holder exactly on the root, so the root's position alone decides
		// where the character starts.
		this.playerRigid.localPosition = new Vector3(0f, 0f, 0f);
		this.rigid = this.playerRigid.GetComponent<Rigidbody>();
		this.player = this.playerRigid.parent;
		this.ThrowForwardAchor = this.playerBody.FindChild("ThrowForwardAchor");
		this.ThrowBackAchor = this.playerBody.FindChild("ThrowBackAchor");
		// Game is initialised before initPropsDuring writes the prop durations into it.
		Game.GetInstance().Init();
		ReturnKeyCallback.setIsRunning(true);
		this.initPropsDuring();
		this.AddMainCameControl();
		this.CreateFreeControl();
		// Passing 0 adds nothing to CasualNae; it only makes the panel show the non-increase
		// indicator once at start.
		this.NaeCasualEvent(0);
		UIManager.getInstance().activePanel("StartUseItemsPanel", true, false, true);
		this.touchPos_obj = new GameObject();
		this.touchPos_trans = this.touchPos_obj.transform;
		this.touchPos_trans.name = "touchPos_obj";
		this.touchPos_trans.parent = this.PlayerRigid;
		this.touchPos_trans.localPosition = Vector3.zero;
		this.touchModeCameraLock_obj = new GameObject();
		Transform lockTrans = this.touchModeCameraLock_obj.transform;
		lockTrans.name = "lockCameraPos";
		lockTrans.parent = this.PlayerRigid;
		Vector3 cameraLockOffset = new Vector3(0f, 1.6f, -6f);
		lockTrans.localPosition = cameraLockOffset * 0.5f;
		// The distance from the camera lock offset (0, 1.6, -6) to the origin is sqrt(2.56 + 36),
		// about 6.21, and 90% of that is about 5.59.
		this.touchModeCameraDeep_f = 0.9f * Mathf.Sqrt(cameraLockOffset.y * cameraLockOffset.y + cameraLockOffset.z * cameraLockOffset.z);
		GameObject rayLineStartObj = new GameObject();
		this.RayLineStart_tran = rayLineStartObj.transform;
		this.RayLineStart_tran.parent = this.PlayerBody;
		this.RayLineStart_tran.localPosition = Vector3.up * 1.2f;
		this.RayLineStart_tran.name = "RayLineStartPos";
		this.heightControl = new HeightControl();
		// Unity's own gravity stays off; vertical motion is driven through HeightControl instead.
		this.rigid.useGravity = false;
		this.ResRigidbody();
		this.ResCapsuleCollider();
	}

	/// <summary>
	/// Adds MainCameControl to the MainCamera-tagged object only if that object lacks one. If no
	/// object has the tag, FindWithTag returns null and the GetComponent call throws.
	/// </summary>
	private void AddMainCameControl()
	{
		GameObject cameraObj = GameObject.FindWithTag("MainCamera");
		MainCameControl mainCameControl = cameraObj.GetComponent<MainCameControl>();
		if (mainCameControl)
		{
			return;
		}
		cameraObj.AddComponent<MainCameControl>();
	}

	/// <summary>
	/// Closes the start-of-run item panel at most once per time Game.isStartUseItemsPanel_b is set.
	/// The flag is cleared first, so later calls return at once even if the panel is still active.
	/// </summary>
	public void CloseUseItemsPanel()
	{
		if (!Game.GetInstance().isStartUseItemsPanel_b)
		{
			return;
		}
		Game.GetInstance().isStartUseItemsPanel_b = false;
		if (UIManager.getInstance().isPanelActive("StartUseItemsPanel"))
		{
			UIManager.getInstance().activePanel("StartUseItemsPanel", false, false, true);
		}
	}

	/// <summary>
	/// Fixed per-frame order. Forward motion and distance come first, then the input or tilt for
	/// the current runState, then lane clamping on the result, then prop timers, the highway
	/// timeout, slow motion and the physics step. Height is updated last.
	/// </summary>
	private void Update()
	{
		if (!this.IsUpdate)
		{
			return;
		}
		this.PlayerMoveAndCalculateSomething();
		this.MoveWithRunState();
		this.InspectorRangeOfLocalX();
		this.PropsManager();
		this.HighWayManager();
		this.InsSlowMotion();
		this.updatePhysicsfixedDeltaTime();
		this.heightControl.UpdateHeight();
	}

	/// <summary>
	/// Maps forward speed to one of six physics steps. Level = (int speed - 9) / 2, clamped to
	/// 0..5. For example, speed 14.7 becomes 14, then 5 / 2 = 2, which selects 0.016. Any speed
	/// below 11 gives level 0 (0.02), and 19 or more gives level 5 (0.01). Time.fixedDeltaTime is
	/// written only when the level changes.
	/// </summary>
	private void updatePhysicsfixedDeltaTime()
	{
		int maxLevel = 5;
		// Casting truncates, so 12.9 counts as 12 and gives level 1.
		int speed = (int)Game.GetInstance().moveSpeedState.getSpeed();
		int level = speed - 9;
		level /= 2;
		if (level < 0)
		{
			level = 0;
		}
		if (level > maxLevel)
		{
			level = maxLevel;
		}
		if (level != this.physicsfixedLevel_n)
		{
			this.physicsfixedLevel_n = level;
			// physicsfixedLevel_n starts at -1, so the first updated frame always writes a step.
			float fixedTime = this.physicsfixedTime_fs[level];
			if (fixedTime < 0.01f)
			{
				UnityEngine.Debug.LogError("ERROR physics fixed time == 0");
			}
			Time.fixedDeltaTime = fixedTime;
		}
	}

	/// <summary>
	/// Increments the counter through Pc rather than this; the two are the same object when only
	/// one PlayerControl exists.
	/// </summary>
	public void OnBeginBossFright()
	{
		MainScenePanel.Msp.OnBeginBossFlashScreen(true, true);
		PlayerControl.Pc.m_nPlayBossTimes++;
	}

	/// <summary>
	/// Sets the remaining slow-motion time and applies newTimeScale at once. InsSlowMotion then
	/// raises timeScale again on each later frame until the time runs out.
	/// </summary>
	public void SlowMotionEvent(float duration, float newTimeScale)
	{
		this.slowMotionDur = duration;
		Time.timeScale = newTimeScale;
		Mathf.Clamp(this.slowMotionDur, 0f, 2f);
	}

	/// <summary>
	/// Runs every frame from Update. While slowMotionDur is positive, timeScale rises by one
	/// fixedDeltaTime per frame and the physics step is rescaled to match it. Once the duration
	/// runs out, timeScale snaps back to 1. A game paused at 0 is left alone throughout.
	/// </summary>
	private void InsSlowMotion()
	{
		if (Time.realtimeSinceStartup <= 0f)
		{
			return;
		}
		// The countdown uses fixedDeltaTime per frame, not frame time. With a 0.02 step, a
		// duration of 1 lasts about 50 frames, and frame rate does not change that.
		this.slowMotionDur -= Time.fixedDeltaTime;
		if (this.slowMotionDur <= 0f)
		{
			if (Time.timeScale == 0f)
			{
				return;
			}
			Time.timeScale = 1f;
		}
		else if (Time.timeScale != 0f)
		{
			// Worked step: timeScale 0.3 with a 0.02 step becomes 0.32, and the step then becomes
			// 0.32 × 0.02 = 0.0064. The next frame adds 0.0064. This write replaces the step
			// chosen by updatePhysicsfixedDeltaTime, which rewrites it only when its speed level
			// changes.
			Time.timeScale += Time.fixedDeltaTime;
			Time.fixedDeltaTime = Time.timeScale * 0.02f;
		}
	}

	/// <summary>
	/// Builds the six prop durations indexed by item id 0..5 from ItemMannger's config; any other
	/// id is skipped. The pet and the character each add their bonus to one id, or to all six when
	/// their item_id is -2; any other id adds nothing. Example: id 3 has last_time 10, the pet adds
	/// 2 to id 3, and the character adds 1 to all, so the attack duration is 13. Ids missing from
	/// the config stay at 0.
	/// </summary>
	private void initPropsDuring()
	{
		int gyroFlyIndex = 0;
		int superIndex = 1;
		int absorbStarsIndex = 2;
		int attackIndex = 3;
		int doubleStarsIndex = 4;
		int resistIndex = 5;
		float[] durations = new float[6];
		foreach (Schemas.ItemConfigItem itemConfigItem in ItemMannger.instance.itemList)
		{
			int id = itemConfigItem.id;
			if (id >= 0 && id < 6)
			{
				durations[id] = itemConfigItem.last_time;
			}
		}
		int item_id = PetManager.instance.PetData.petConfigData_Ability.item_id;
		if (item_id >= 0 && item_id < 6)
		{
			durations[item_id] += PetManager.instance.PetData.petConfigData_Ability.add_item_time;
		}
		else if (item_id == -2)
		{
			for (int i = 0; i < 6; i++)
			{
				durations[i] += PetManager.instance.PetData.petConfigData_Ability.add_item_time;
			}
		}
		item_id = CharacterManager.instance.CharacterData.characterConfigData_Ability.item_id;
		if (item_id >= 0 && item_id < 6)
		{
			durations[item_id] += CharacterManager.instance.CharacterData.characterConfigData_Ability.add_item;
		}
		else if (item_id == -2)
		{
			for (int j = 0; j < 6; j++)
			{
				durations[j] += CharacterManager.instance.CharacterData.characterConfigData_Ability.add_item;
			}
		}
		// Each duration goes into Game, and every prop's touch count is reset to 0 for this run.
		Game.GetInstance().propsGyroFlyTime_f = durations[gyroFlyIndex];
		Game.GetInstance().propsGyroFlyTouchCount_n = 0;
		Game.GetInstance().propsSuperTime_f = durations[superIndex];
		Game.GetInstance().propsSuperTouchCount_n = 0;
		Game.GetInstance().propsAbsorbStarsTime_f = durations[absorbStarsIndex];
		Game.GetInstance().propsAbsorbStarsTouchCount_n = 0;
		Game.GetInstance().propsAttackTime_f = durations[attackIndex];
		Game.GetInstance().propsAttackTouchCount_n = 0;
		Game.GetInstance().propsDoubleStarsTime_f = durations[doubleStarsIndex];
		Game.GetInstance().propsDoubleStarsTouchCount_n = 0;
		Game.GetInstance().propsResistTime_f = durations[resistIndex];
		Game.GetInstance().propsResistTouchCount_n = 0;
	}

	/// <summary>
	/// Buffer is matched on purpose but does nothing, so no movement input is read in that state;
	/// unknown states are also ignored.
	/// </summary>
	private void MoveWithRunState()
	{
		switch (Game.GetInstance().runState)
		{
		case RunState.Run:
			this.MoveWithRunStateRun();
			break;
		case RunState.Buffer:
			break;
		case RunState.GyroFly:
			this.MoveWithRunStateGyroFly();
			break;
		case RunState.GyroSli:
			this.MoveWithRunStateGyroSli();
			break;
		case RunState.GyroTouchMove:
			this.ControlInMobileTouchFollow();
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Stops any pending TrueEnterFlyUp before starting a new one, so repeated calls restart the
	/// 1.5 second delay instead of stacking. Props are removed at once, before the delay.
	/// </summary>
	public void BeforeEnterFlyUp()
	{
		Music.GetInstance().Stop(Music.MusicType.Run);
		MainScenePanel.Msp.OnBeginBossFlashScreen(false, false);
		PlayerControl.Pc.RemovePropsStateImmediately();
		base.StopCoroutine("TrueEnterFlyUp");
		base.StartCoroutine("TrueEnterFlyUp");
	}

	/// <summary>
	/// After 1.5 seconds, and only if the player is not dead, switches to touch-follow flight.
	/// Forward motion is locked, the camera is locked, gravity is turned off, FlyUpGetStarControl
	/// is added to playerRigid and a dash effect is attached. AfterExitFlyUp undoes these steps.
	/// </summary>
	private IEnumerator TrueEnterFlyUp()
	{
		yield return new WaitForSeconds(1.5f);
		if (Game.GetInstance().playerState != PlayerState.Death)
		{
			Game.GetInstance().moveSpeedState.isLockForward_b = true;
			Game.GetInstance().runState = RunState.GyroTouchMove;
			MainCameControl.Mc.isLockCamera = true;
			this.SetRigidBody();
			this.PlayerRigid.gameObject.AddComponent<FlyUpGetStarControl>();
			PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Fly_1);
			string str_effectName = "Effect_chongci";
			SceneControl.Instance.ReconsResouceLoad("effect", str_effectName, PlayerControl.Pc.PlayerBody, new Vector3(-0.1f, 1.4f, 0f), 0f, false);
		}
		yield break;
	}

	/// <summary>
	/// Returns from touch-follow flight to normal running. Special road sections are reset first,
	/// forward motion and camera are unlocked, the body is put back on the centre at local zero,
	/// gravity is restored, and the blink period starts.
	/// </summary>
	public void AfterExitFlyUp()
	{
		SceneControl.Instance.ResetSpecialSections();
		SceneControl.Instance.SectionWithSpeedParser(SceneControl.Instance.curView.Section.transform.eulerAngles);
		Game.GetInstance().moveSpeedState.isLockForward_b = false;
		// Finds the dash effect by the same name it was loaded under in TrueEnterFlyUp; if it is
		// missing, nothing is destroyed.
		Transform effectTrans = this.PlayerBody.FindChild("Effect_chongci");
		if (null != effectTrans)
		{
			UnityEngine.Object.Destroy(effectTrans.gameObject);
		}
		Game.GetInstance().runState = RunState.Run;
		MainCameControl.Mc.isLockCamera = false;
		this.PlayerBody.localPosition = Vector3.zero;
		this.ResRigidbody();
		this.SetBlinkSuperManEvnetCoroutine();
	}

	/// <summary>
	/// Input is read only while alive. Both keyboard and touch are polled every frame, and either
	/// one moving resets FreeControl's idle timer.
	/// </summary>
	private void MoveWithRunStateRun()
	{
		PlayerState playerState = Game.GetInstance().playerState;
		if (playerState == PlayerState.Alive)
		{
			bool keyMoved = this.ControlInStandaloneNormal();
			bool touchMoved = this.ControlInMobileTouch();
			if ((touchMoved || keyMoved) && this.m_freeControl)
			{
				this.m_freeControl.SetBeginTime();
			}
		}
	}

	/// <summary>
	/// Skipped in touch-follow flight, where closeToTouchPoint places the body. In two-way mode a
	/// body past ±1 is tweened back to the edge lane. In one-way mode the body must stay on a side
	/// lane: negative x in [-1, -0.5], and zero or positive x in [0.5, 1]. For example, x = 0.2 or
	/// x = 0 is tweened to 1. This runs every frame, so the tween restarts each frame while the
	/// body is out of range.
	/// </summary>
	private void InspectorRangeOfLocalX()
	{
		if (Game.GetInstance().runState == RunState.GyroTouchMove)
		{
			return;
		}
		this.localX = this.playerBody.localPosition.x;
		if (!this.isOneWay)
		{
			if (this.localX > 1f)
			{
				this.MovePlayerBody(1f);
				this.sidesState = PlayerControl.SidesState.Left;
			}
			else if (this.localX < -1f)
			{
				this.MovePlayerBody(-1f);
				this.sidesState = PlayerControl.SidesState.Right;
			}
		}
		else if (this.localX < 0f)
		{
			if (this.localX < -1f || this.localX > -0.5)
			{
				this.MovePlayerBody(-1f);
				this.sidesState = PlayerControl.SidesState.Right;
			}
		}
		else if (this.localX > 1f || this.localX < 0.5)
		{
			this.MovePlayerBody(1f);
			this.sidesState = PlayerControl.SidesState.Left;
		}
	}

	private Vector2 m_v2TouchBegin { get; set; }

	/// <summary>
	/// Keyboard control for the editor or desktop, allowed only when BossControl permits control
	/// and the start road is finished. A/D change lanes and W/S jump or roll. Each axis acts only
	/// if HandState allows it. Within an axis, A beats D and W beats S when both are pressed in the
	/// same frame.
	/// </summary>
	private bool ControlInStandaloneNormal()
	{
		bool result = false;
		if (BossControl.IsPlayerCanContorl() && Game.GetInstance().FnishStartRoad)
		{
			if (Game.GetInstance().HandState == HandState.Horizontal || Game.GetInstance().HandState == HandState.All)
			{
				if (Input.GetKeyDown(KeyCode.A))
				{
					result = true;
					this.MoveHorizonalActionEvent(true);
				}
				else if (Input.GetKeyDown(KeyCode.D))
				{
					result = true;
					this.MoveHorizonalActionEvent(false);
				}
			}
			if (Game.GetInstance().HandState == HandState.Vertical || Game.GetInstance().HandState == HandState.All)
			{
				if (Input.GetKeyDown(KeyCode.W))
				{
					result = true;
					this.MoveUpActionEvent();
				}
				else if (Input.GetKeyDown(KeyCode.S))
				{
					result = true;
					this.MoveDownActionEvent();
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Swipe control on the first touch only. It returns true when a move was made this frame.
	/// </summary>
	private bool ControlInMobileTouch()
	{
		bool result = false;
		if (Input.touchCount > 0)
		{
			switch (Input.GetTouch(0).phase)
			{
			// Records where the swipe starts and arms it. The move handlers clear isTouch, so one
			// swipe yields at most one move. MoveUpActionEvent clears it only when it actually
			// jumps, so an upward swipe in the air stays armed.
			case TouchPhase.Began:
				this.isTouch = true;
				this.m_v2TouchBegin = Input.GetTouch(0).position;
				break;
			case TouchPhase.Moved:
			{
				if (Game.GetInstance().HandState == HandState.None)
				{
					return result;
				}
				if (!this.isTouch || !BossControl.IsPlayerCanContorl() || !Game.GetInstance().FnishStartRoad)
				{
					break;
				}
				Vector2 position = Input.GetTouch(0).position;
				// A swipe counts once the finger is at least 10 pixels from its start point.
				float distance = Mathf.Abs(Vector2.Distance(this.m_v2TouchBegin, position));
				if (distance >= 10f)
				{
					Vector2 delta = Vector2.zero;
					delta.x = position.x - this.m_v2TouchBegin.x;
					delta.y = position.y - this.m_v2TouchBegin.y;
					// The larger axis decides, and a tie counts as vertical. Example: start (100,
					// 100), now (130, 110); dx 30 beats dy 10, so it is a rightward swipe and
					// calls MoveHorizonalActionEvent(false). A swipe on an axis that HandState
					// blocks returns false without doing anything.
					if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
					{
						if (Game.GetInstance().HandState == HandState.Vertical)
						{
							return false;
						}
						if (delta.x > 0f)
						{
							this.MoveHorizonalActionEvent(false);
						}
						else
						{
							this.MoveHorizonalActionEvent(true);
						}
						result = true;
					}
					else
					{
						if (Game.GetInstance().HandState == HandState.Horizontal)
						{
							return false;
						}
						if (delta.y > 0f)
						{
							this.MoveUpActionEvent();
						}
						else
						{
							this.MoveDownActionEvent();
						}
						result = true;
					}
				}
				break;
			}
			case TouchPhase.Stationary:
				break;
			case TouchPhase.Ended:
				this.isTouch = false;
				break;
			case TouchPhase.Canceled:
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Touch-follow steering during fly-up. It does nothing when timeScale is under 0.1, as when
	/// paused, or when no finger is down. The first touch is projected into the world at
	/// touchModeCameraDeep_f in front of the camera, and closeToTouchPoint moves the body toward
	/// it.
	/// </summary>
	private void ControlInMobileTouchFollow()
	{
		if (Time.timeScale < 0.1f)
		{
			return;
		}
		if (Input.touchCount < 1)
		{
			return;
		}
		Vector2 position = Input.GetTouch(0).position;
		Vector3 screenPosition;
		screenPosition.x = position.x;
		screenPosition.y = position.y;
		screenPosition.z = this.touchModeCameraDeep_f;
		this.touchPos_trans.position = MainCameControl.Mc.camera.ScreenToWorldPoint(screenPosition);
		this.closeToTouchPoint();
	}

	/// <summary>
	/// Places the body directly under the touch, not by tween. The touch position relative to
	/// playerRigid is shrunk to 55% in x and y with z flattened; playerBody's local position is in
	/// the same space. If the x gap is more than 3 × deltaTime (0.05 at 60 fps), Fly_2 plays for a
	/// target on the lower-x side and Fly_3 otherwise. A smaller gap falls back to Fly_1 only when
	/// no Fly clip is already playing.
	/// </summary>
	private void closeToTouchPoint()
	{
		Vector3 localPosition = this.touchPos_trans.localPosition;
		localPosition.x *= 0.55f;
		localPosition.y *= 0.55f;
		localPosition.z = 0f;
		if (Mathf.Abs(localPosition.x - this.PlayerBody.localPosition.x) > 3f * Time.deltaTime)
		{
			if (localPosition.x < this.PlayerBody.localPosition.x)
			{
				if (!PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Fly_2))
				{
					PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Fly_2);
				}
			}
			else if (!PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Fly_3))
			{
				PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Fly_3);
			}
		}
		else if (!PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Fly_1) && !PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Fly_2) && !PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Fly_3))
		{
			PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Fly_1);
		}
		this.PlayerBody.localPosition = localPosition;
	}

	/// <summary>
	/// Tilt steering while the fly prop is active: read the tilt, then act on it.
	/// </summary>
	private void MoveWithRunStateGyroFly()
	{
		this.AccessAcceleration();
		this.ModifyBodyInFly();
	}

	/// <summary>
	/// Two-frame cycle. In None, the clamped tilt is sorted into Left (below -0.4), Right (above
	/// 0.4) or Middle. On the next frame Left or Right tweens the body to lane -1 or 1 and rolls it
	/// to -30 or 30 degrees over 0.5 seconds, then returns to None. A held tilt therefore restarts
	/// the tween every other frame.
	/// </summary>
	private void ModifyBodyInFly()
	{
		switch (this.sidesState)
		{
		case PlayerControl.SidesState.None:
			if (this.gameAcceleration < -0.4)
			{
				this.sidesState = PlayerControl.SidesState.Left;
			}
			else if (this.gameAcceleration > 0.4)
			{
				this.sidesState = PlayerControl.SidesState.Right;
			}
			else
			{
				this.sidesState = PlayerControl.SidesState.Middle;
			}
			break;
		case PlayerControl.SidesState.Left:
			this.m_playerItween.MoveXItween(-1f, null);
			iTween.RotateTo(this.playerBody.gameObject, iTween.Hash(new object[]
			{
				"z",
				-30,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear,
				"islocal",
				true
			}));
			this.sidesState = PlayerControl.SidesState.None;
			break;
		case PlayerControl.SidesState.Right:
			this.m_playerItween.MoveXItween(1f, null);
			iTween.RotateTo(this.playerBody.gameObject, iTween.Hash(new object[]
			{
				"z",
				30,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear,
				"islocal",
				true
			}));
			this.sidesState = PlayerControl.SidesState.None;
			break;
		case PlayerControl.SidesState.Middle:
			this.sidesState = PlayerControl.SidesState.None;
			break;
		}
	}

	/// <summary>
	/// Levels the body roll after flight by retrying a 0.5 second rotate to z = 0 every 0.5
	/// seconds. It stops early once z reads exactly 0, and after `length` tries at the most (2.5
	/// seconds with the default 5). sidesState is cleared first so ModifyBodyInFly's cycle starts
	/// from None.
	/// </summary>
	private IEnumerator ModifyBodyInFlyEnd(int length = 5)
	{
		this.sidesState = PlayerControl.SidesState.None;
		int i = 0;
		while (i < length)
		{
			yield return new WaitForSeconds(0.5f);
			if (this.playerBody.localEulerAngles.z == 0f)
			{
				break;
			}
			iTween.RotateTo(this.playerBody.gameObject, iTween.Hash(new object[]
			{
				"z",
				0,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear,
				"islocal",
				true
			}));
			i++;
		}
		yield break;
	}

	/// <summary>
	/// Slide steering: MoveUpdate eases the body's local x toward the tilt value in [-1, 1] over 2
	/// seconds, so the body can rest anywhere between lanes.
	/// </summary>
	private void MoveWithRunStateGyroSli()
	{
		this.AccessAcceleration();
		iTween.MoveUpdate(this.playerBody.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.gameAcceleration,
			"time",
			2f,
			"islocal",
			true
		}));
		// The roll is twice the tilt in degrees, so at most ±2.
		this.playerBody.localEulerAngles = Vector3.forward * this.gameAcceleration * 2f;
	}

	/// <summary>
	/// Sideways tilt times 8, clamped to [-1, 1]. Example: acceleration.x 0.05 gives 0.4, exactly
	/// the ModifyBodyInFly threshold; 0.2 gives 1.6, which clamps to 1.
	/// </summary>
	private void AccessAcceleration()
	{
		this.gameAcceleration = Input.acceleration.x * 8f;
		this.gameAcceleration = ((this.gameAcceleration > 1f) ? 1f : this.gameAcceleration);
		this.gameAcceleration = ((this.gameAcceleration < -1f) ? -1f : this.gameAcceleration);
	}

	/// <summary>
	/// Records x as the lane target and starts the sideways tween with no completion method.
	/// </summary>
	private void MovePlayerBody(float x)
	{
		this.RelativeAxis = x;
		this.m_playerItween.MoveXItween(this.RelativeAxis, null);
	}

	/// <summary>
	/// Pushes the body back after a side hit, only in Run state. During BlinkSuperMan, a hit point
	/// within 0.3 of the body across the running axis is ignored. That axis is x when moving
	/// forward or back, and z when moving left or right. A body at or past ±1 returns to the
	/// centre; otherwise it returns to lastRelativeAxis, the lane it had before the last sideways
	/// move.
	/// </summary>
	public void ResMoveEvent(Vector3 pos)
	{
		if (Game.GetInstance().runState != RunState.Run)
		{
			return;
		}
		if (Game.GetInstance().propsState == PropsState.BlinkSuperMan)
		{
			float offset = 0f;
			switch (Game.GetInstance().moveAxis)
			{
			case MoveAxis.Forword:
			case MoveAxis.Back:
				offset = this.playerBody.position.x - pos.x;
				break;
			case MoveAxis.Left:
			case MoveAxis.Right:
				offset = this.playerBody.position.z - pos.z;
				break;
			}
			offset = ((offset > 0f) ? offset : (-offset));
			if (offset < 0.3f)
			{
				return;
			}
		}
		// Example: in lane 0 a left move sets lastRelativeAxis to 0 and the target to -1. A hit
		// while the body is at -0.5 tweens it back to 0.
		if (this.playerBody.localPosition.x >= 1f || this.playerBody.localPosition.x <= -1f)
		{
			this.MovePlayerBody(0f);
		}
		else
		{
			this.MovePlayerBody(this.lastRelativeAxis);
		}
	}

	/// <summary>
	/// Saves the current lane first so ResMoveEvent can undo this move. When the camera reports
	/// front-facing, left and right are swapped so the swipe matches what the player sees.
	/// RelativeAxis is stepped without bounds here; InspectorRangeOfLocalX pulls the body back when
	/// it passes ±1.
	/// </summary>
	public void MoveHorizonalActionEvent(bool left = true)
	{
		this.lastRelativeAxis = this.RelativeAxis;
		bool moveLeft = left;
		if (MainCameControl.Mc.GetIsFront())
		{
			moveLeft = !left;
		}
		if (moveLeft)
		{
			this.RelativeAxis -= 1f;
			this.sidesState = PlayerControl.SidesState.Left;
		}
		else
		{
			this.RelativeAxis += 1f;
			this.sidesState = PlayerControl.SidesState.Right;
		}
		Sound.getInstance().Play("voice_jump", 1f, false, true);
		AnimManagerBase.EnAnimState moveAnim = AnimManagerBase.EnAnimState.MoveRight;
		if (moveLeft)
		{
			moveAnim = AnimManagerBase.EnAnimState.MoveLeft;
		}
		if (Game.GetInstance().propsState == PropsState.AbsorbStars && this.propsMountObj)
		{
			PropsMountAbsorbs absorbs = this.propsMountObj.GetComponent<PropsMountAbsorbs>();
			if (absorbs)
			{
				absorbs.ChangeAnimation(moveAnim);
			}
		}
		PlayerAnimManager.Am.StopAndCrossFade(moveAnim);
		PlayerAnimManager.Am.CrossFadeQueue(AnimManagerBase.EnAnimState.None, AnimManagerBase.EnAnimState.Run, 1f);
		// MoveHorizontalEnd is named with the tween so sidesState can be cleared when the move is
		// over.
		this.m_playerItween.MoveXItween(this.RelativeAxis, "MoveHorizontalEnd");
		this.isTouch = false;
	}

	/// <summary>
	/// Clearing sidesState here stops PassUsBy from counting a finished move.
	/// </summary>
	private void MoveHorizontalEnd()
	{
		this.sidesState = PlayerControl.SidesState.None;
	}

	public void MoveSlopeActionEvent(float pecent)
	{
		float speed = Game.GetInstance().moveSpeedState.getSpeed();
		speed *= Mathf.Tan(0.5235988f);
	}

	/// <summary>
	/// A jump starts only from Ground. Setting OverHead makes repeated presses do nothing until
	/// OnTriggerGroundEvent lands the player.
	/// </summary>
	public void MoveUpActionEvent()
	{
		if (Game.GetInstance().ColState == SpecialColState.Ground)
		{
			Sound.getInstance().Play("voice_jump", 1f, false, true);
			Music.GetInstance().Stop(Music.MusicType.Run);
			Game.GetInstance().ColState = SpecialColState.OverHead;
			AnimManagerBase.EnAnimState jumpAnim = AnimManagerBase.EnAnimState.Jump;
			if (Game.GetInstance().propsState == PropsState.None)
			{
				// With no prop active, an odd result (50 of the 100 values) picks the second jump
				// animation.
				int rand = UnityEngine.Random.Range(0, 100);
				if (rand % 2 == 1)
				{
					jumpAnim = AnimManagerBase.EnAnimState.Jump_2;
				}
			}
			PlayerAnimManager.Am.StopAndCrossFade(jumpAnim);
			if (Game.GetInstance().propsState == PropsState.AbsorbStars && this.propsMountObj)
			{
				PropsMountAbsorbs absorbs = this.propsMountObj.GetComponent<PropsMountAbsorbs>();
				if (absorbs)
				{
					absorbs.ChangeAnimation(AnimManagerBase.EnAnimState.Jump);
					absorbs.addFinishAnimation(AnimManagerBase.EnAnimState.Stand);
				}
			}
			// Gravity is passed by ref so GetUpSpeed can adjust it together with the launch speed.
			// The possibly adjusted gravity is stored back after Jump has started.
			float speed = Game.GetInstance().moveSpeedState.getSpeed();
			float gravity = this.heightControl.Gravity;
			float upSpeed = PhisicsManager.GetInstance().GetUpSpeed(speed, ref gravity);
			this.heightControl.Jump(upSpeed);
			this.heightControl.Gravity = gravity;
			this.isTouch = false;
		}
	}

	/// <summary>
	/// What this does depends on the collision state. On Ground it queues a roll, then Run, and the
	/// mount also rolls under AbsorbStars. In OverHead it switches to Fall, cancels any spring
	/// tween and pushes down at GetDownSpeed. In Fall it cancels the spring and pushes down again.
	/// In None only isTouch is cleared.
	/// </summary>
	public void MoveDownActionEvent()
	{
		SpecialColState colState = Game.GetInstance().ColState;
		if (colState != SpecialColState.Ground)
		{
			if (colState != SpecialColState.OverHead)
			{
				if (colState == SpecialColState.Fall)
				{
					this.SpringEventCancel();
					this.heightControl.setUpSpeed(PhisicsManager.GetInstance().GetDownSpeed(this.heightControl.Gravity) * -1f);
				}
			}
			else
			{
				Game.GetInstance().ColState = SpecialColState.Fall;
				this.SpringEventCancel();
				this.heightControl.setUpSpeed(PhisicsManager.GetInstance().GetDownSpeed(this.heightControl.Gravity) * -1f);
			}
		}
		else
		{
			Sound.getInstance().Play("voice_jump", 1f, false, true);
			AnimManagerBase.EnAnimState rollAnim = AnimManagerBase.EnAnimState.Roll_1;
			PlayerAnimManager.Am.CrossFadeQueue(0.15f, rollAnim, AnimManagerBase.EnAnimState.Run, 1f);
			if (Game.GetInstance().propsState == PropsState.AbsorbStars)
			{
				if (this.propsMountObj)
				{
					PlayerAnimManager.Am.CrossFadeQueue(0.15f, AnimManagerBase.EnAnimState.Roll_1, AnimManagerBase.EnAnimState.Run, 1f);
				}
				if (Game.GetInstance().propsState == PropsState.AbsorbStars && this.propsMountObj)
				{
					PropsMountAbsorbs absorbs = this.propsMountObj.GetComponent<PropsMountAbsorbs>();
					if (absorbs)
					{
						absorbs.ChangeAnimation(AnimManagerBase.EnAnimState.Roll_1);
						absorbs.addFinishAnimation(AnimManagerBase.EnAnimState.Stand);
					}
				}
			}
		}
		this.isTouch = false;
	}

	/// <summary>
	/// Landing handler. A spring path is cancelled first, even when dead, so the root's tween
	/// cannot keep carrying the body. A Fall landing queues a roll, then Run.
	/// </summary>
	public void OnTriggerGroundEvent()
	{
		this.SpringEventCancel();
		if (Game.GetInstance().playerState == PlayerState.Death)
		{
			return;
		}
		// For Ground or OverHead: an active roll queues Stand. If Run, Block_10 or Run_4 is
		// already playing, the handler returns early without touching music, and with Run_4
		// ColState stays as it was. Otherwise Run is cross-faded, ColState becomes Ground and the
		// run music restarts, except under AbsorbStars or SurperMan.
		switch (Game.GetInstance().ColState)
		{
		case SpecialColState.None:
			Game.GetInstance().ColState = SpecialColState.Ground;
			break;
		case SpecialColState.Ground:
		case SpecialColState.OverHead:
			if (PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Roll_1))
			{
				PlayerAnimManager.Am.CrossFadeQueue(AnimManagerBase.EnAnimState.None, AnimManagerBase.EnAnimState.Stand, 1.5f);
			}
			else
			{
				if (PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Run))
				{
					Game.GetInstance().ColState = SpecialColState.Ground;
					return;
				}
				if (PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Run_4))
				{
					return;
				}
				if (PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Block_10))
				{
					Game.GetInstance().ColState = SpecialColState.Ground;
					return;
				}
				PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Run);
			}
			Game.GetInstance().ColState = SpecialColState.Ground;
			Music.GetInstance().Play(Music.MusicType.Run);
			if (Game.GetInstance().propsState == PropsState.AbsorbStars || Game.GetInstance().propsState == PropsState.SurperMan)
			{
				Music.GetInstance().Stop(Music.MusicType.Run);
			}
			break;
		case SpecialColState.Fall:
			PlayerAnimManager.Am.CrossFadeQueue(AnimManagerBase.EnAnimState.Roll_1, AnimManagerBase.EnAnimState.Run, 1f);
			Game.GetInstance().ColState = SpecialColState.Ground;
			break;
		}
	}

	/// <summary>
	/// First landing at the start of a run. Landing in Ground or OverHead turns the root another
	/// 180 degrees and plays Stand; Fall is ignored.
	/// </summary>
	public void OnTriggerFristGroundEvent()
	{
		if (Game.GetInstance().playerState != PlayerState.Death)
		{
			switch (Game.GetInstance().ColState)
			{
			case SpecialColState.None:
				Game.GetInstance().ColState = SpecialColState.Ground;
				break;
			case SpecialColState.Ground:
			case SpecialColState.OverHead:
				this.player.Rotate(0f, 180f, 0f);
				PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Stand);
				Game.GetInstance().ColState = SpecialColState.Ground;
				break;
			}
		}
	}

	/// <summary>
	/// Reports a near-miss once per sideways move. Left needs RelativeAxis to be at least -1 and
	/// not 1; Right needs at most 1 and not -1. A hit clears sidesState, so the next call returns
	/// false until another move sets it. Each hit also plays the panel's pass-by feedback.
	/// </summary>
	public bool PassUsBy()
	{
		bool result = false;
		switch (this.sidesState)
		{
		case PlayerControl.SidesState.None:
			result = false;
			break;
		case PlayerControl.SidesState.Left:
			if (this.RelativeAxis >= -1f && this.RelativeAxis != 1f)
			{
				result = true;
				this.sidesState = PlayerControl.SidesState.None;
			}
			break;
		case PlayerControl.SidesState.Right:
			if (this.RelativeAxis <= 1f && this.RelativeAxis != -1f)
			{
				result = true;
				this.sidesState = PlayerControl.SidesState.None;
			}
			break;
		case PlayerControl.SidesState.Middle:
			break;
		}
		if (result)
		{
			MainScenePanel.Msp.PassUsByPlay();
		}
		return result;
	}

	/// <summary>
	/// Car pausing is called before the death guard, so it runs on repeated calls too. Only the
	/// first call while alive does the rest. The crossing-block flag, the death height and the
	/// props reset here are what ResurePlayerEvent later relies on.
	/// </summary>
	private void ReallyPlayerDeath(GameObject block_obj = null, AnimManagerBase.EnAnimState en_dieNum = AnimManagerBase.EnAnimState.None)
	{
		SceneControl.Instance.OnCarPause(false);
		if (Game.GetInstance().playerState == PlayerState.Death)
		{
			return;
		}
		this.isDeadOnCrossBlock_b = false;
		// Remembers whether the blocking object's name contains "chalu", so revival can steer the
		// body to lane -1.
		if (block_obj && block_obj.name.Contains("chalu"))
		{
			this.isDeadOnCrossBlock_b = true;
		}
		Game.GetInstance().playerState = PlayerState.Death;
		Game.GetInstance().moveSpeedState.resetAllBoolState();
		Game.GetInstance().moveSpeedState.isOver_b = true;
		Game.GetInstance().moveSpeedState.updateDeathCutDistance(Game.GetInstance().MoveDistance);
		Game.GetInstance().PropsDuration = 0f;
		Game.GetInstance().propsState = PropsState.None;
		// The world height of the body at death, restored on revival.
		this.deadHeight_f = this.PlayerBody.position.y;
		MainScenePanel.Msp.ClearAllParticlaeEffect();
		UIManager.getInstance().activePanel("MainScenePanel", false, false, true);
		this.SetRigidBody();
		this.DeathCameraAnchor(en_dieNum, block_obj);
		// This comes after playerState is set to Death, so SetPropsMountObj takes its ThrowPos
		// branch for the old mount.
		this.SetPropsMountObj(null, false, false);
		MainCameControl.Mc.ResetCamAnchor(0f, 0f, 0.5f);
		Music.GetInstance().Pause(Music.MusicType.Run);
		if (this.m_bIsPlayingBoss)
		{
			BossObstacleManager.GetIntance().RemoveAllObstacle();
		}
	}

	/// <summary>
	/// Chooses and plays the death animation and camera move, then shows the death panel 3 seconds
	/// later. A caller-supplied animation always wins. ReallyPlayerDeath sets propsState to None
	/// before calling, so from that path only the other conditions limit the random pick.
	/// </summary>
	private void DeathCameraAnchor(AnimManagerBase.EnAnimState en_dieNum = AnimManagerBase.EnAnimState.None, GameObject block_obj = null)
	{
		string soundName = "voice_die_crash";
		float animSpeed = 1f;
		bool isOnMovingBlock = false;
		if (block_obj && block_obj.transform.parent)
		{
			RelMoveRotate relMoveRotate = block_obj.transform.parent.gameObject.GetComponent<RelMoveRotate>();
			if (relMoveRotate)
			{
				isOnMovingBlock = true;
			}
		}
		this.PlayTouyunEffect();
		if (en_dieNum != AnimManagerBase.EnAnimState.None)
		{
			PlayerAnimManager.Am.Play(en_dieNum, 0f);
		}
		else
		{
			AnimManagerBase.EnAnimState dieAnim = AnimManagerBase.EnAnimState.Die_1;
			// A random death clip is allowed only when the player is grounded and low: no prop,
			// not on a block whose parent has RelMoveRotate, not OverHead or Fall, rigid y under
			// 0.2, and no jump clip playing.
			if (Game.GetInstance().propsState == PropsState.None && !isOnMovingBlock && Game.GetInstance().ColState != SpecialColState.OverHead && Game.GetInstance().ColState != SpecialColState.Fall && this.PlayerRigid.position.y < 0.2f && !PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Jump) && !PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Jump_2))
			{
				// The remainder mod 6 picks the clip: 0 keeps Die_1 (17 of the 100 values) and 1
				// to 5 pick the others.
				int rand = UnityEngine.Random.Range(0, 100);
				rand %= 6;
				if (rand == 1)
				{
					dieAnim = AnimManagerBase.EnAnimState.Die_2;
				}
				else if (rand == 2)
				{
					dieAnim = AnimManagerBase.EnAnimState.Die_5;
				}
				else if (rand == 3)
				{
					dieAnim = AnimManagerBase.EnAnimState.Die_6;
				}
				else if (rand == 4)
				{
					dieAnim = AnimManagerBase.EnAnimState.Die_7;
				}
				else if (rand == 5)
				{
					dieAnim = AnimManagerBase.EnAnimState.Die_8;
				}
			}
			PlayerAnimManager.Am.Play(dieAnim, 1f / animSpeed);
			// Die_1 tweens the player along the camera's death anchor offsets unless the rigid is
			// below -1. The end point's y is floored at 0 so the tween does not go below ground
			// level.
			if (dieAnim == AnimManagerBase.EnAnimState.Die_1)
			{
				if (this.playerRigid.position.y > -1f)
				{
					Vector3 startPos = MainCameControl.Mc.DeathAnchorStart + MainCameControl.Mc.Tranself.position;
					Vector3 endPos = MainCameControl.Mc.DeathAnchorEnd + MainCameControl.Mc.Tranself.position;
					if (endPos.y <= 0f)
					{
						endPos.y = 0f;
					}
					this.m_playerItween.DeathMovePosition(startPos, endPos, null, animSpeed);
				}
			}
			else
			{
				// The other clips step the root back by one MoveDirection and snap the camera to
				// follow.
				this.player.position -= Game.GetInstance().MoveDirection;
				MainCameControl.Mc.FollowPlayer();
			}
		}
		Sound.getInstance().Play(soundName, 1f, false, true);
		Music.GetInstance().Stop(Music.MusicType.Citie);
		// DeathCameraAnchorEnd shows the death panel after 3 seconds of scaled time.
		base.Invoke("DeathCameraAnchorEnd", 3f);
	}

	/// <summary>
	/// Cancels any pending invoke of itself, so calling it early shows the panel once and not
	/// twice.
	/// </summary>
	public void DeathCameraAnchorEnd()
	{
		base.CancelInvoke("DeathCameraAnchorEnd");
		this.ResRigidbody();
		UIManager.getInstance().activePanel("PlayerDeathPanel", true, false, true);
	}

	/// <summary>
	/// Paid revival. It charges Game.Cost diamonds; if the charge fails, the death panel is swapped
	/// for the shop and nothing else changes. On success the body is returned to its death height
	/// and nearest lane, states and panels are reset, and the blink period starts.
	/// </summary>
	public void ResurePlayerEvent()
	{
		Sound.getInstance().Play("voice_click", 1f, false, true);
		bool isPaid = DataManager.instance.upDataMoney(DataManager.MoneyType.diamond, -Game.GetInstance().Cost, string.Empty);
		if (!isPaid)
		{
			UIManager.getInstance().activePanel("PlayerDeathPanel", false, false, true);
			UIManager.getInstance().activePanel("ShopMarkPanel", true, false, true);
			return;
		}
		SceneControl.Instance.OnCarPause(true);
		this.SetRigidBody();
		Game.GetInstance().ResureNumber++;
		DataManager.instance.dataAI.resurrectionNum++;
		this.ClearAllItweens(this.playerBody.gameObject);
		Time.timeScale = 1f;
		// Restores the world height recorded at death while keeping the current x and z.
		Vector3 position = this.PlayerRigid.position;
		position.y = this.deadHeight_f;
		this.PlayerRigid.position = position;
		// Snaps the body to a lane: |x| under 0.1 goes to 0, any other x goes to ±1 by sign. For
		// example, 0.4 becomes 1 and -0.3 becomes -1.
		Vector3 localPosition = this.PlayerBody.localPosition;
		if (Mathf.Abs(localPosition.x) < 0.1f)
		{
			localPosition.x = 0f;
		}
		else if (localPosition.x > 0f)
		{
			localPosition.x = 1f;
		}
		else
		{
			localPosition.x = -1f;
		}
		localPosition.y = 0f;
		localPosition.z = 0f;
		PlayerControl.Pc.PlayerBody.localPosition = localPosition;
		// A death height below -0.2 is treated as underground, so the tunnel camera is used.
		if (this.deadHeight_f < -0.2f && MainCameControl.Mc)
		{
			MainCameControl.Mc.InTunnelCamera();
		}
		this.deadHeight_f = 0f;
		PlayerAnimManager.Am.CrossFadeQueue(AnimManagerBase.EnAnimState.Recover, AnimManagerBase.EnAnimState.Run, 1f);
		Game.GetInstance().playerState = PlayerState.Alive;
		Game.GetInstance().runState = RunState.Run;
		Game.GetInstance().ColState = SpecialColState.Ground;
		Game.GetInstance().moveSpeedState.resetAllBoolState();
		Game.GetInstance().moveSpeedState.isOver_b = false;
		Game.GetInstance().moveSpeedState.updateEffectSpeed(Game.GetInstance().MoveDistance);
		UIManager.getInstance().activePanel("PlayerDeathPanel", false, false, true);
		UIManager.getInstance().activePanel("MainScenePanel", true, false, true);
		this.SetBlinkSuperManEvnetCoroutine();
		// A death on a block whose name contains "chalu" moves the body to lane -1 at tween speed
		// 100.
		if (this.isDeadOnCrossBlock_b)
		{
			iTween.MoveTo(this.playerBody.gameObject, iTween.Hash(new object[]
			{
				"x",
				-1f,
				"speed",
				100,
				"easetype",
				iTween.EaseType.linear,
				"islocal",
				true
			}));
			this.isDeadOnCrossBlock_b = false;
		}
		// In a boss fight gravity returns at once. Otherwise forward motion stays locked until
		// TrueResurePlayer releases it.
		if (this.m_bIsPlayingBoss)
		{
			BossControl.BC.ReviveOnBossFight();
			this.ResRigidbody();
		}
		else
		{
			Game.GetInstance().moveSpeedState.isLockForward_b = true;
			base.StopCoroutine("TrueResurePlayer");
			base.StartCoroutine("TrueResurePlayer");
		}
		UnityEngine.Debug.Log("复活完成");
	}

	/// <summary>
	/// Two 0.1 second waits, then gravity returns, but only if the run was not ended again in the
	/// meantime. The forward lock is released either way.
	/// </summary>
	private IEnumerator TrueResurePlayer()
	{
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		if (!Game.GetInstance().moveSpeedState.isOver_b)
		{
			this.ResRigidbody();
		}
		Game.GetInstance().moveSpeedState.isLockForward_b = false;
		yield break;
	}

	/// <summary>
	/// Destroys every iTween component on the object, which ends all its tweens. Unity's Destroy
	/// takes effect at the end of the frame.
	/// </summary>
	public void ClearAllItweens(GameObject target_obj)
	{
		iTween[] components = target_obj.GetComponents<iTween>();
		if (components != null)
		{
			for (int i = 0; i < components.Length; i++)
			{
				UnityEngine.Object.Destroy(components[i]);
			}
		}
	}

	/// <summary>
	/// Only objects whose name contains "chalu" cause a reaction: the body is tweened to lane -1 at
	/// speed 10. Null is ignored.
	/// </summary>
	private void ItemAutoTurnEvent(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		if (obj.name.Contains("chalu"))
		{
			this.RelativeAxis = -1f;
			iTween.MoveTo(this.playerBody.gameObject, iTween.Hash(new object[]
			{
				"x",
				this.RelativeAxis,
				"speed",
				10,
				"easetype",
				iTween.EaseType.linear,
				"islocal",
				true
			}));
		}
	}

	/// <summary>
	/// The first call of a highway stretch raises the speed flag and, with no prop active, plays
	/// Run_4 before Run. Every call renews the timestamp, so repeated triggers keep the stretch
	/// alive.
	/// </summary>
	public void HighWayEvent()
	{
		if (!this.isHighWay)
		{
			this.isHighWay = true;
			Game.GetInstance().moveSpeedState.isGoHighWay_b = true;
			if (Game.GetInstance().propsState == PropsState.None)
			{
				PlayerAnimManager.Am.StopCurrentAnim(AnimManagerBase.EnAnimState.Run);
				PlayerAnimManager.Am.CrossFadeQueue(AnimManagerBase.EnAnimState.Run_4, AnimManagerBase.EnAnimState.Run, 1f);
			}
		}
		this.highWayStartTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Ends the highway 0.4 seconds of real time after the last HighWayEvent. While it is off, the
	/// timestamp just tracks the current time.
	/// </summary>
	private void HighWayManager()
	{
		if (!this.isHighWay)
		{
			this.highWayStartTime = Time.realtimeSinceStartup;
		}
		else if (Time.realtimeSinceStartup - this.highWayStartTime > 0.4f)
		{
			// The real-time clock keeps running under slow motion or pause, so pausing can end a
			// highway stretch.
			this.isHighWay = false;
			Game.GetInstance().moveSpeedState.isGoHighWay_b = false;
		}
	}

	/// <summary>
	/// pm needs at least two points, because its first and last are dropped. For example, 5 points
	/// give the middle 3. With fewer than two, the array size is negative and the allocation
	/// throws.
	/// </summary>
	public void GameTurnEvent(Transform[] pm)
	{
		this.path = pm;
		Transform[] innerPath = new Transform[pm.Length - 2];
		for (int i = 0; i < innerPath.Length; i++)
		{
			innerPath[i] = pm[i + 1];
		}
		// Turn stops PlayerMoveAndCalculateSomething from translating the root, so PlayerITween's
		// path tween alone moves it.
		this.curveState = PlayerControl.CurveState.Turn;
		Game.GetInstance().moveSpeedState.isGoRound_b = true;
		this.m_playerItween.TurnWithRoadPath(innerPath, "TurnRelativeEnd", "TurnUpdate", null);
	}

	private void TurnUpdate()
	{
		this.m_playerItween.SpeedUp();
	}

	public void onTurnUpdateDistance(float distance)
	{
		Game.GetInstance().moveSpeedState.updateEffectSpeed(distance);
	}

	/// <summary>
	/// Runs after a turn path ends. It squares up the root's yaw, resets the body's yaw and roll,
	/// lifts the one-way lane rule and the turning speed flag, then raises Highway.
	/// </summary>
	private void TurnRelativeEnd()
	{
		this.isOneWay = false;
		float targetY = this.path[this.path.Length - 1].position.y;
		// Rounds the yaw to the nearest quarter turn. For example, 268 / 90 = 2.98 rounds to 3,
		// which gives 270; the value from the path's end point is replaced by this.
		int quarterTurns = Mathf.RoundToInt(this.player.eulerAngles.y / 90f);
		targetY = quarterTurns * 90;
		iTween.RotateTo(this.player.gameObject, iTween.Hash(new object[]
		{
			"y",
			targetY,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		}));
		// The roll is zeroed at once, before the yaw tween, so the body does not stay tilted from
		// flight through the turn.
		if (this.playerBody.eulerAngles.y != 0f)
		{
			if (this.playerBody.localEulerAngles.z != 0f)
			{
				Vector3 localEulerAngles = this.playerBody.localEulerAngles;
				localEulerAngles.z = 0f;
				this.playerBody.localEulerAngles = localEulerAngles;
			}
			iTween.RotateTo(this.playerBody.gameObject, iTween.Hash(new object[]
			{
				"y",
				0,
				"time",
				0.5f,
				"easetype",
				iTween.EaseType.linear,
				"islocal",
				true
			}));
		}
		Game.GetInstance().moveSpeedState.isGoRound_b = false;
		this.curveState = PlayerControl.CurveState.None;
		if (this.Highway != null)
		{
			this.Highway();
		}
	}

	/// <summary>
	/// Launches the character along a spring path with gravity off at twice the current speed; on
	/// the highway the base speed is used instead. isDoubleWaitTime_b is kept for the next blink,
	/// which then runs 8 toggles longer.
	/// </summary>
	public void SpringEvent(Vector3[] path, bool isDoubleWaitTime_b = false, AnimManagerBase.EnAnimState en_state = AnimManagerBase.EnAnimState.Jump_2)
	{
		this.isDoubleShine_b = isDoubleWaitTime_b;
		this.curveState = PlayerControl.CurveState.Spring;
		Game.GetInstance().ColState = SpecialColState.OverHead;
		this.SetRigidBody();
		float speed = this.isHighWay ? Game.GetInstance().moveSpeedState.baseSpeed_f : Game.GetInstance().moveSpeedState.getSpeed();
		PlayerAnimManager.Am.StopAndCrossFade(en_state);
		this.m_playerItween.JumpWithSpringPath(path, speed * 2f, "SpringEventEnd");
	}

	/// <summary>
	/// Aborts a spring mid-flight, for example when landing or pushing down; it does nothing unless
	/// a spring is active. Gravity returns, and the root's local y drops to 0 while the rigid keeps
	/// its world height. Example: root local y 2 with the rigid at world y 3 leaves the root at 0
	/// and the rigid still at 3.
	/// </summary>
	private void SpringEventCancel()
	{
		if (this.curveState != PlayerControl.CurveState.Spring)
		{
			return;
		}
		this.CloseUseItemsPanel();
		this.ResRigidbody();
		this.curveState = PlayerControl.CurveState.None;
		float rigidY = this.PlayerRigid.position.y;
		Vector3 localPosition = this.Player.localPosition;
		localPosition.y = 0f;
		this.Player.localPosition = localPosition;
		Vector3 position = this.PlayerRigid.position;
		position.y = rigidY;
		this.PlayerRigid.position = position;
		this.ClearAllItweens(this.Player.gameObject);
	}

	/// <summary>
	/// Normal end of a spring path: gravity back on and ColState set to Ground.
	/// </summary>
	private void SpringEventEnd()
	{
		this.CloseUseItemsPanel();
		this.ResRigidbody();
		Game.GetInstance().ColState = SpecialColState.Ground;
		this.curveState = PlayerControl.CurveState.None;
	}

	/// <summary>
	/// Adds increaseNae to Game.CasualNae, which can also subtract. Only an increase of 1 or more
	/// plays the sound and shows the plus indicator; zero or negative shows the other indicator.
	/// </summary>
	public void NaeCasualEvent(int increaseNae)
	{
		Game.GetInstance().CasualNae += increaseNae;
		bool isPlusNae_b = true;
		if (increaseNae < 1)
		{
			isPlusNae_b = false;
		}
		else
		{
			Sound.getInstance().Play("voice_naezhi", 1f, false, true);
		}
		if (MainScenePanel.Msp)
		{
			MainScenePanel.Msp.ShowNaeDb(isPlusNae_b);
		}
	}

	/// <summary>
	/// Swaps the mount. An old mount is thrown if the player is dead or b_throwPos is set, and
	/// otherwise stands. If isJump_b is set and the player is alive, the player bounces with the
	/// old mount's up speed. Passing null also resets the animation set to the player's own.
	/// </summary>
	public void SetPropsMountObj(GameObject newPropsMountObj, bool isJump_b = true, bool b_throwPos = false)
	{
		if (this.propsMountObj)
		{
			if (Game.GetInstance().playerState == PlayerState.Death)
			{
				this.propsMountObj.GetComponent<PropsMountBase>().ThrowPos();
			}
			else
			{
				PropsMountBase mountBase = this.propsMountObj.GetComponent<PropsMountBase>();
				if (b_throwPos)
				{
					this.propsMountObj.GetComponent<PropsMountBase>().ThrowPos();
				}
				else
				{
					mountBase.KeepStand();
				}
				// The bounce uses the old mount's speed, so it happens before propsMountObj is
				// replaced.
				if (isJump_b)
				{
					float upYSpeed = mountBase.getUpYSpeed();
					this.heightControl.setUpSpeed(upYSpeed);
				}
			}
		}
		if (null == newPropsMountObj)
		{
			PlayerAnimManager.Am.ResetAnimDict();
		}
		this.propsMountObj = newPropsMountObj;
	}

	public void ChangeMountAnimation(AnimManagerBase.EnAnimState en_state)
	{
		if (null != this.propsMountObj)
		{
			this.propsMountObj.GetComponent<PropsMountBase>().ChangeAnimation(en_state);
		}
	}

	/// <summary>
	/// Returns true only when the hit kills the player. No prop, AbsorbStars and DoubleStars die
	/// and clean up their prop. Resist uses up the shield (PropsEnd) and survives. Fly, SurperMan
	/// and BlinkSuperMan survive and may be steered off a crossing block. Attack ignores the hit.
	/// </summary>
	public bool PossiblePlayerDeathEvent(GameObject poolObj = null, ItemBase item = null, AnimManagerBase.EnAnimState en_dieNum = AnimManagerBase.EnAnimState.None)
	{
		bool result = false;
		this.isDeadOnCrossBlock_b = false;
		switch (Game.GetInstance().propsState)
		{
		case PropsState.None:
			this.ReallyPlayerDeath(poolObj, en_dieNum);
			result = true;
			break;
		case PropsState.AbsorbStars:
			this.RemoveAttackGun();
			this.ReallyPlayerDeath(poolObj, en_dieNum);
			MainScenePanel.Msp.ShowItem(PropsState.AbsorbStars, 0f);
			result = true;
			break;
		case PropsState.DoubleStars:
			this.ReallyPlayerDeath(poolObj, en_dieNum);
			SceneControl.Instance.SetShowingOrieListDouble(false);
			MainScenePanel.Msp.ShowItem(PropsState.DoubleStars, 0f);
			result = true;
			break;
		// The shield state goes straight to PropsEnd, so on the next frame PropsManager starts the
		// blink period.
		case PropsState.Resist:
			this.ItemAutoTurnEvent(poolObj);
			Game.GetInstance().propsState = PropsState.PropsEnd;
			this.DestroyResistEffect();
			MainScenePanel.Msp.ShowItem(PropsState.Resist, 0f);
			break;
		case PropsState.Fly:
			this.ItemAutoTurnEvent(poolObj);
			MainScenePanel.Msp.ShowItem(PropsState.Fly, 0f);
			break;
		case PropsState.Attack:
			result = false;
			break;
		// poolObj must not be null here, because its name is read; the item is thrown aside unless
		// the object is a crossing block.
		case PropsState.SurperMan:
			if (!poolObj.name.Contains("chalu"))
			{
				item.ThrowPos();
			}
			this.ItemAutoTurnEvent(poolObj);
			MainScenePanel.Msp.ShowItem(PropsState.SurperMan, 0f);
			break;
		case PropsState.BlinkSuperMan:
			this.ItemAutoTurnEvent(poolObj);
			break;
		}
		return result;
	}

	/// <summary>
	/// Prop timer switch run every frame. Expiry is checked against Game.PropsDuration, and each
	/// prop has its own teardown.
	/// </summary>
	private void PropsManager()
	{
		switch (Game.GetInstance().propsState)
		{
		// With no prop active, the start time follows the current time.
		case PropsState.None:
			this.propsStartTime = Time.time;
			break;
		case PropsState.Fly:
			this.InspectPropsFlyDuration();
			break;
		case PropsState.AbsorbStars:
			this.InspectPropsDuration(PropsState.PropsEnd, true);
			break;
		case PropsState.DoubleStars:
			this.InspectPropsDoubleDuration();
			break;
		case PropsState.Resist:
			this.InspectPropsResistDuration();
			break;
		case PropsState.Attack:
			this.InspectPropsAttackDuration();
			break;
		case PropsState.SurperMan:
			this.InspectPropsDuration(PropsState.PropsEnd, true);
			break;
		// StartCoroutine runs BlinkSuperManEvnet up to its first yield straight away, and that
		// sets BlinkSuperMan, so this branch fires once per prop end.
		case PropsState.PropsEnd:
			this.SetBlinkSuperManEvnetCoroutine();
			break;
		case PropsState.BlinkSuperMan:
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Starts the fly prop. The character jumps along movePath with forward motion locked and
	/// gravity off, the collider is resized, and runState switches to GyroFly so tilt steers.
	/// FlyUpAgain is named as the next step when the jump ends.
	/// </summary>
	public void FlyPropsEvent(PropsState startPropsState, float duration, Vector3[] movePath, float height, Vector3 center, float radius, float colHeight, float jumpTime_f = 1.1f, float totalTime_f = 2f)
	{
		this.sidesState = PlayerControl.SidesState.None;
		Game.GetInstance().PropsSum++;
		if (Game.GetInstance().propsState == PropsState.SurperMan)
		{
			MainCameControl.Mc.ResetCamAnchor(0f, 0f, 0.5f);
		}
		this.propsStartTime = Time.time;
		PropsState lastPropsState = Game.GetInstance().propsState;
		Game.GetInstance().propsState = startPropsState;
		Game.GetInstance().PropsDuration = duration;
		MainScenePanel.Msp.ShowItem(startPropsState, 1f);
		this.SetRigidBody();
		this.SetCapsuleCollider(center, radius, colHeight);
		PlayerAnimManager.Am.Play(AnimManagerBase.EnAnimState.Block_10, 1f / PropsMountBase.animScale_f);
		this.LockForward();
		this.m_playerItween.StandJumpWithPath(movePath, jumpTime_f * PropsMountBase.animScale_f, "FlyUpAgain");
		PlayerAnimManager.Am.StopAndCrossFade(AnimManagerBase.EnAnimState.Block_10);
		if (Game.GetInstance().ColState == SpecialColState.Ground)
		{
			Game.GetInstance().ColState = SpecialColState.OverHead;
		}
		// 2.6 seconds are added to the duration to cover the launch.
		Game.GetInstance().PropsDuration += 2.6f;
		Game.GetInstance().moveSpeedState.isFly_b = true;
		this.gameAcceleration = 0f;
		// gameAcceleration is zeroed just before this, so steering starts level.
		Game.GetInstance().runState = RunState.GyroFly;
		if (lastPropsState == PropsState.DoubleStars)
		{
			SceneControl.Instance.SetShowingOrieListDouble(false);
		}
	}

	/// <summary>
	/// Second stage of the fly launch: releases the forward lock, holds the fly-forward lock while
	/// rising 5 units over 2 seconds until FlyUpAgainEnd, and switches to the flying clip 0.2
	/// seconds later.
	/// </summary>
	private void FlyUpAgain()
	{
		Game.GetInstance().moveSpeedState.isLockFlyForward_b = true;
		this.UnLockForward();
		this.m_playerItween.JumpYItween(5f, "FlyUpAgainEnd", 2f, null, true);
		base.StartCoroutine("FlyUpAminAdapt");
	}

	private void FlyUpAgainEnd()
	{
		Game.GetInstance().moveSpeedState.isLockFlyForward_b = false;
	}

	/// <summary>
	/// Started by name from FlyUpAgain, so resetAllPropsEvent can stop it by name.
	/// </summary>
	private IEnumerator FlyUpAminAdapt()
	{
		yield return new WaitForSeconds(0.2f);
		PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Block_1);
		yield break;
	}

	private void LockForward()
	{
		Game.GetInstance().moveSpeedState.isLockForward_b = true;
	}

	private void UnLockForward()
	{
		Game.GetInstance().moveSpeedState.isLockForward_b = false;
	}

	/// <summary>
	/// After the shared expiry check, a state that has left Fly also gets flight torn down.
	/// </summary>
	private void InspectPropsFlyDuration()
	{
		this.InspectPropsDuration(PropsState.PropsEnd, false);
		if (Game.GetInstance().propsState != PropsState.Fly)
		{
			this.RemovePropsFlyState();
		}
	}

	/// <summary>
	/// Tears down flight: runState back to Run, gravity on, lane target chosen from the last body
	/// x, roll levelled over several tries, and Block_2 played.
	/// </summary>
	private void RemovePropsFlyState()
	{
		Game.GetInstance().moveSpeedState.isFly_b = false;
		Game.GetInstance().runState = RunState.Run;
		this.ResRigidbody();
		this.ResPlayerBodyLocalX();
		base.StartCoroutine(this.ModifyBodyInFlyEnd(5));
		PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Block_2);
	}

	/// <summary>
	/// Picks the nearest lane from localX, the last x sampled by InspectorRangeOfLocalX. For
	/// example, -0.7 gives -1 and 0.3 gives 0. Only the target is set here, with no tween.
	/// </summary>
	private void ResPlayerBodyLocalX()
	{
		if (this.localX < -0.5)
		{
			this.RelativeAxis = -1f;
		}
		else if (this.localX > 0.5)
		{
			this.RelativeAxis = 1f;
		}
		else
		{
			this.RelativeAxis = 0f;
		}
	}

	/// <summary>
	/// Unity's integer Random.Range excludes the maximum, so the offsets are whole numbers: x from
	/// -10 to 9, y from 0 to 4 and z from -5 to 9.
	/// </summary>
	public Vector3 ThrowPos(Vector3 throwPos)
	{
		throwPos.x += UnityEngine.Random.Range(-10, 10);
		throwPos.y += UnityEngine.Random.Range(0, 5);
		throwPos.z += UnityEngine.Random.Range(-5, 10);
		return throwPos;
	}

	/// <summary>
	/// Turns off the gravity that HeightControl applies; ResRigidbody turns it back on.
	/// </summary>
	private void SetRigidBody()
	{
		this.heightControl.setIsUseUseGravity(false, true);
	}

	/// <summary>
	/// Also releases the forward lock, so every path that restores gravity unlocks forward motion.
	/// UniversalPropsEvent names this method for the end of its launch jump.
	/// </summary>
	private void ResRigidbody()
	{
		this.UnLockForward();
		this.heightControl.setIsUseUseGravity(true, true);
	}

	/// <summary>
	/// Applies to every CapsuleCollider on the body. The centre is always replaced, while a radius
	/// or height of zero or less keeps the current value. The ray offsets are then recomputed from
	/// the resulting collider.
	/// </summary>
	private void SetCapsuleCollider(Vector3 newCenter, float newRadius, float newHeight)
	{
		CapsuleCollider[] colliders = this.playerBody.GetComponents<CapsuleCollider>();
		int count = colliders.Length;
		for (int i = 0; i < count; i++)
		{
			colliders[i].center = newCenter;
			if (0f < newRadius)
			{
				colliders[i].radius = newRadius;
			}
			if (0f < newHeight)
			{
				colliders[i].height = newHeight;
			}
			this.setRayUpDis(colliders[i].height, colliders[i].center.y);
			this.setRayForward(colliders[i].center.z);
		}
	}

	/// <summary>
	/// Default running capsule: centre y 0.45, radius 0.3, height 1, and a ray start with no
	/// forward offset.
	/// </summary>
	private void ResCapsuleCollider()
	{
		CapsuleCollider[] colliders = this.playerBody.GetComponents<CapsuleCollider>();
		int count = colliders.Length;
		for (int i = 0; i < count; i++)
		{
			colliders[i].center = new Vector3(0f, 0.45f, 0f);
			colliders[i].radius = 0.3f;
			colliders[i].height = 1f;
			this.setRayUpDis(colliders[i].height, colliders[i].center.y);
			this.setRayForward(0f);
		}
	}

	/// <summary>
	/// Scaled offset given to HeightControl. With the default capsule, 0.6 × (0.5 - 0.45) = 0.03.
	/// </summary>
	private void setRayUpDis(float height_f, float center_f)
	{
		this.heightControl.setUpVec3(this.playerBodyScale_f * (height_f * 0.5f - center_f));
	}

	private void setRayForward(float forward_f)
	{
		Vector3 localPosition = this.RayLineStart_tran.localPosition;
		localPosition.z = forward_f;
		this.RayLineStart_tran.localPosition = localPosition;
	}

	/// <summary>
	/// Stops both named prop coroutines, restores gravity, resets the camera rotation, clears
	/// tweens on the rigid and drops both forward locks.
	/// </summary>
	private void resetAllPropsEvent()
	{
		base.StopCoroutine("StartCameraRorate");
		base.StopCoroutine("FlyUpAminAdapt");
		this.ResRigidbody();
		MainCameControl.Mc.ResetRotateToOrginPos();
		this.ClearAllItweens(this.PlayerRigid.gameObject);
		this.UnLockForward();
		Game.GetInstance().moveSpeedState.isLockFlyForward_b = false;
	}

	/// <summary>
	/// Starts a prop that is not flight. The timer and duration are always reset. The launch jump,
	/// the collider resize and the SurperMan effects happen only when the state actually changes,
	/// so picking up the same prop again just refreshes its timer.
	/// </summary>
	public void UniversalPropsEvent(PropsState startPropsState, float duration, Vector3[] movePath, Vector3 colCenter, float colRadius, float colHeight, float jumpTime_f = 1.1f)
	{
		this.propsStartTime = Time.time;
		PropsState lastPropsState = Game.GetInstance().propsState;
		Game.GetInstance().PropsSum++;
		Game.GetInstance().propsState = startPropsState;
		Game.GetInstance().PropsDuration = duration;
		MainScenePanel.Msp.ShowItem(startPropsState, 1f);
		// A null movePath skips the jump entirely, leaving gravity and forward motion untouched.
		if (movePath != null && lastPropsState != Game.GetInstance().propsState)
		{
			PlayerAnimManager.Am.Play(AnimManagerBase.EnAnimState.Block_10, 1f / PropsMountBase.animScale_f);
			this.SetRigidBody();
			this.LockForward();
			this.m_playerItween.StandJumpWithPath(movePath, jumpTime_f * PropsMountBase.animScale_f, "ResRigidbody");
			// 0.6 seconds are added to the duration to cover the launch jump.
			Game.GetInstance().PropsDuration += 0.6f;
			if (startPropsState == PropsState.SurperMan)
			{
				this.PlaySuperParticleEffect();
				base.StopCoroutine("StartCameraRorate");
				base.StartCoroutine("StartCameraRorate", jumpTime_f * PropsMountBase.animScale_f);
			}
			if (Game.GetInstance().ColState == SpecialColState.Ground)
			{
				Game.GetInstance().ColState = SpecialColState.OverHead;
			}
		}
		if (lastPropsState == PropsState.SurperMan && startPropsState != PropsState.SurperMan)
		{
			MainCameControl.Mc.ResetCamAnchor(0f, 0f, 0.5f);
		}
		// The collider is compared against the state from before this call, so it is resized only
		// on a real change.
		if (lastPropsState != Game.GetInstance().propsState)
		{
			this.SetCapsuleCollider(colCenter, colRadius, colHeight);
		}
		if (lastPropsState == PropsState.DoubleStars)
		{
			SceneControl.Instance.SetShowingOrieListDouble(false);
		}
	}

	/// <summary>
	/// Switches the camera to its uniform follow, then to the SurperMan follow half a second after
	/// the launch jump should end.
	/// </summary>
	private IEnumerator StartCameraRorate(float time_f)
	{
		MainCameControl.Mc.UniFollowEvent(1f, -2.3f);
		yield return new WaitForSeconds(time_f + 0.5f);
		MainCameControl.Mc.SuperManFollowEvent();
		yield break;
	}

	/// <summary>
	/// Sets which swipe axes are allowed and recentres the body on lane 0.
	/// </summary>
	public void SetNonHand(HandState handState)
	{
		Game.GetInstance().HandState = handState;
		this.MovePlayerBody(0f);
	}

	public void ResumeHandState()
	{
		if (Game.GetInstance().HandState == HandState.All)
		{
			return;
		}
		Game.GetInstance().HandState = HandState.All;
	}

	/// <summary>
	/// Attaches the SurperMan appearance effect to the body, behind and above it at (0, 2.07, -2).
	/// </summary>
	private void PlaySuperParticleEffect()
	{
		GameObject effectObj = SceneControl.Instance.LoadParticeResEffect("effect", "Effect_konglong_chuxian", null);
		Transform effectTrans = effectObj.transform;
		effectTrans.parent = PlayerControl.Pc.PlayerBody;
		effectTrans.localEulerAngles = Vector3.zero;
		effectTrans.localPosition = new Vector3(0f, 2.07f, -2f);
	}

	private void PlayTouyunEffect()
	{
		GameObject effectObj = SceneControl.Instance.LoadParticeResEffect("effect", "Effect_touyun", null);
		Transform effectTrans = effectObj.transform;
		effectTrans.parent = PlayerControl.Pc.PlayerBody;
		effectTrans.localEulerAngles = Vector3.zero;
		effectTrans.localPosition = new Vector3(0f, 1f, 0f);
	}

	/// <summary>
	/// Fraction of the prop time left. Example: duration 10.6 with 5.3 seconds gone shows 0.5.
	/// Time.time is scaled time, so pause and slow motion stretch props.
	/// </summary>
	public void UpdatePropsTimesUI()
	{
		float now = Time.time;
		float percentage = 1f - (now - this.propsStartTime) / Game.GetInstance().PropsDuration;
		MainScenePanel.Msp.ShowItem(Game.GetInstance().propsState, percentage);
	}

	/// <summary>
	/// Once elapsed scaled time passes PropsDuration, stops that prop's music, ends the state via
	/// RemovePropsState, and optionally plays Stand, or Jump if dead.
	/// </summary>
	private void InspectPropsDuration(PropsState endPropsState, bool b_needJump = true)
	{
		float now = Time.time;
		this.UpdatePropsTimesUI();
		if (now - this.propsStartTime > Game.GetInstance().PropsDuration)
		{
			if (Game.GetInstance().propsState == PropsState.Fly)
			{
				Music.GetInstance().Stop(Music.MusicType.Fly);
			}
			else if (Game.GetInstance().propsState == PropsState.AbsorbStars)
			{
				Music.GetInstance().Stop(Music.MusicType.Citie);
			}
			else if (Game.GetInstance().propsState == PropsState.SurperMan)
			{
				Music.GetInstance().Stop(Music.MusicType.DragonRun);
			}
			this.RemovePropsState(endPropsState);
			if (b_needJump)
			{
				if (Game.GetInstance().playerState == PlayerState.Death)
				{
					PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Jump);
				}
				else
				{
					PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Stand);
				}
			}
		}
	}

	/// <summary>
	/// Common prop teardown: default capsule, mount dropped with a bounce, new state set, camera
	/// anchor reset, both swipe axes allowed again, and the gun removed.
	/// </summary>
	private void RemovePropsState(PropsState endPropsState)
	{
		this.ResCapsuleCollider();
		this.SetPropsMountObj(null, true, false);
		Game.GetInstance().propsState = endPropsState;
		MainCameControl.Mc.ResetCamAnchor(0f, 0f, 0.5f);
		this.ResumeHandState();
		this.RemoveAttackGun();
	}

	/// <summary>
	/// Cuts any active prop off at once; it does nothing for None, PropsEnd or BlinkSuperMan. The
	/// mount is destroyed outright and set to null before RemovePropsState, so that call finds no
	/// mount to throw or bounce. Each prop's own teardown runs before the common one.
	/// </summary>
	public void RemovePropsStateImmediately()
	{
		if (Game.GetInstance().propsState != PropsState.None && Game.GetInstance().propsState != PropsState.PropsEnd && Game.GetInstance().propsState != PropsState.BlinkSuperMan)
		{
			this.resetAllPropsEvent();
			if (this.propsMountObj)
			{
				UnityEngine.Object.Destroy(this.propsMountObj);
				this.propsMountObj = null;
			}
			MainScenePanel.Msp.ShowItem(Game.GetInstance().propsState, 0f);
			if (Game.GetInstance().propsState == PropsState.DoubleStars)
			{
				this.RemovePropsDoubleState();
			}
			else if (Game.GetInstance().propsState == PropsState.Attack)
			{
				this.RemovePropsAttackState();
			}
			else if (Game.GetInstance().propsState == PropsState.Resist)
			{
				this.RemovePropsResistStage();
			}
			else if (Game.GetInstance().propsState == PropsState.Fly)
			{
				this.RemovePropsFlyState();
			}
			this.RemovePropsState(PropsState.PropsEnd);
		}
	}

	private void InspectPropsResistDuration()
	{
		this.InspectPropsDuration(PropsState.PropsEnd, false);
		if (Game.GetInstance().propsState != PropsState.Resist)
		{
			this.RemovePropsResistStage();
		}
	}

	private void RemovePropsResistStage()
	{
		this.DestroyResistEffect();
	}

	private void InspectPropsAttackDuration()
	{
		this.InspectPropsDuration(PropsState.PropsEnd, false);
		if (Game.GetInstance().propsState != PropsState.Attack)
		{
			this.RemovePropsAttackState();
		}
	}

	private void RemovePropsAttackState()
	{
		PlayerAnimManager.Am.ResetAnimDict();
		this.RemoveBulletControl();
		this.RemoveAttackGun();
		PlayerAnimManager.Am.Play(AnimManagerBase.EnAnimState.Run, 0f);
	}

	private void InspectPropsDoubleDuration()
	{
		this.InspectPropsDuration(PropsState.PropsEnd, false);
		if (Game.GetInstance().propsState != PropsState.DoubleStars)
		{
			this.RemovePropsDoubleState();
		}
	}

	private void RemovePropsDoubleState()
	{
		SceneControl.Instance.SetShowingOrieListDouble(false);
	}

	public void DestroyResistEffect()
	{
		Transform effectTrans = base.transform.Find("Effects-baohuzhao1");
		if (null != effectTrans)
		{
			UnityEngine.Object.Destroy(effectTrans.gameObject);
		}
	}

	/// <summary>
	/// Post-prop invulnerability blink. The state is set to BlinkSuperMan, then every body renderer
	/// found now is toggled every 0.2 seconds: 10 toggles (2 seconds), or 18 (3.6 seconds) after a
	/// double spring. Both counts are even, so each renderer ends as it started.
	/// </summary>
	private IEnumerator BlinkSuperManEvnet()
	{
		Game.GetInstance().propsState = PropsState.BlinkSuperMan;
		SkinnedMeshRenderer[] skins = this.playerBody.GetComponentsInChildren<SkinnedMeshRenderer>();
		int totalCount_n = 10;
		if (this.isDoubleShine_b)
		{
			totalCount_n += 8;
		}
		this.isDoubleShine_b = false;
		int skinLength = skins.Length;
		int i = 0;
		while (i < totalCount_n)
		{
			yield return new WaitForSeconds(0.2f);
			int j = 0;
			while (j < skinLength)
			{
				skins[j].enabled = !skins[j].enabled;
				j++;
			}
			i++;
		}
		// Goes back to None only if nothing replaced the blink state meanwhile, so a prop picked
		// up during the blink is kept.
		Game.GetInstance().propsState = ((Game.GetInstance().propsState == PropsState.BlinkSuperMan) ? PropsState.None : Game.GetInstance().propsState);
		yield break;
	}

	/// <summary>
	/// Starts the blink by name. Each call starts another run, and no earlier run is stopped.
	/// </summary>
	public void SetBlinkSuperManEvnetCoroutine()
	{
		base.StartCoroutine("BlinkSuperManEvnet");
	}

	/// <summary>
	/// Switches to tilt sliding with the tilt reset to zero.
	/// </summary>
	public void GameGyroSliStartEvent()
	{
		Game.GetInstance().runState = RunState.GyroSli;
		PlayerControl.Pc.gameAcceleration = 0f;
	}

	public void GameGyroSliEndEvent()
	{
		Game.GetInstance().runState = RunState.Run;
		PlayerControl.Pc.gameAcceleration = 0f;
		PlayerControl.Pc.PlayerBody.localEulerAngles = Vector3.zero;
	}

	/// <summary>
	/// A low obstacle is passed only while the roll clip is playing; otherwise it counts as a hit.
	/// </summary>
	public void GameKeepDownObstacleEvent(GameObject poolObj = null, ItemBase item = null)
	{
		if (!PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Roll_1))
		{
			this.PossiblePlayerDeathEvent(poolObj, item, AnimManagerBase.EnAnimState.None);
		}
	}

	/// <summary>
	/// Under AbsorbStars, a petal effect is loaded and parented to the child named "child_tiantian"
	/// if that child exists. The star count grows by getIncreaseStarRate only when MainScenePanel
	/// exists.
	/// </summary>
	public void IncreaseStarEvent()
	{
		if (Game.GetInstance().propsState == PropsState.AbsorbStars)
		{
			GameObject effectObj = SceneControl.Instance.LoadParticeResEffect("effect", "huaban_particle", null);
			Transform childTrans = this.PlayerBody.FindChild("child_tiantian");
			if (childTrans)
			{
				effectObj.transform.parent = childTrans;
				effectObj.transform.localPosition = Vector3.zero;
				effectObj.transform.localEulerAngles = Vector3.zero;
			}
		}
		if (!MainScenePanel.Msp)
		{
			return;
		}
		float increase = this.getIncreaseStarRate();
		Game.GetInstance().CurrantStar += 1f * increase;
	}

	/// <summary>
	/// The effect is loaded once and reused. It is restarted and moved only when not already
	/// playing, so hits during playback leave it where it is.
	/// </summary>
	public void PlayStarGameParticle(Vector3 pos_vec3, float z_f)
	{
		if (!this.starGameParticle_tran)
		{
			this.starGameParticle_tran = SceneControl.Instance.UseResourceHelperLoad("effect", "Effects-guang").transform;
			this.starGameParticle_tran.parent = this.PlayerBody;
			this.starGameParticle_ps = this.starGameParticle_tran.gameObject.GetComponent<ParticleSystem>();
		}
		if (this.starGameParticle_ps && !this.starGameParticle_ps.isPlaying)
		{
			this.starGameParticle_ps.Stop();
			this.starGameParticle_ps.Play();
			this.starGameParticle_tran.position = pos_vec3;
			this.upZPos(this.starGameParticle_tran, z_f);
		}
	}

	/// <summary>
	/// Plays the star sound, shows a pickup burst close to the star and a glow, then adds the star
	/// through IncreaseStarEvent. In star-game mode the burst is lifted higher and pushed back, and
	/// the shared glow is reused.
	/// </summary>
	public void IncreaseStarEffectCall(Transform star_tran, bool isStarGame_b = false)
	{
		StarMgr.GetInstance().PlayStarSound();
		string effectName = "Effects-bao";
		if (Game.GetInstance().propsState == PropsState.AbsorbStars)
		{
			effectName = "Effects-xingxingbao";
		}
		Vector3 offset = new Vector3(0f, 0.2f, 0f);
		if (isStarGame_b)
		{
			offset.y = 0.9f;
		}
		GameObject effectObj = SceneControl.Instance.LoadParticeResEffect("effect", effectName, null);
		Transform effectTrans = effectObj.transform;
		effectTrans.parent = PlayerControl.Pc.PlayerBody;
		Vector3 bodyPos = PlayerControl.Pc.PlayerBody.position;
		// The burst sits 95% of the way from the body to the star, plus the lift. Example: body at
		// the origin, star at (0, 1, 2), lift 0.2 gives (0, 1.15, 1.9).
		effectTrans.position = bodyPos + 0.95f * (star_tran.position - bodyPos) + offset;
		if (isStarGame_b)
		{
			this.upZPos(effectTrans, -0.3f);
		}
		if (isStarGame_b)
		{
			this.PlayStarGameParticle(star_tran.position + offset, -0.3f);
		}
		else
		{
			effectObj = SceneControl.Instance.LoadParticeResEffect("effect", "Effects-guang", null);
			effectTrans = effectObj.transform;
			effectTrans.parent = PlayerControl.Pc.PlayerBody;
			effectTrans.position = star_tran.position + offset;
		}
		PlayerControl.Pc.IncreaseStarEvent();
	}

	private void upZPos(Transform tran, float z_f)
	{
		Vector3 localPosition = tran.localPosition;
		localPosition.z += z_f;
		tran.localPosition = localPosition;
	}

	/// <summary>
	/// Base rate, doubled for the starless flag and doubled again under DoubleStars. For example, a
	/// base of 1 with both gives 4.
	/// </summary>
	public float getIncreaseStarRate()
	{
		float rate = Game.GetInstance().CurrantStarUpRate;
		if (Game.GetInstance().isUseStarless_b)
		{
			rate *= 2f;
		}
		if (Game.GetInstance().propsState == PropsState.DoubleStars)
		{
			rate *= 2f;
		}
		return rate;
	}

	/// <summary>
	/// Moves the root along MoveDirection in world space unless a turn or spring tween is driving
	/// it. Distance grows only when no BossControl.BC exists. The speed effect is updated when the
	/// distance since deathCutDistance_f crosses a 50-unit mark. Example: with a cut of 20, moving
	/// from 69 to 70 goes from segment 0 to 1 and triggers it.
	/// </summary>
	private void PlayerMoveAndCalculateSomething()
	{
		if (this.curveState == PlayerControl.CurveState.None)
		{
			this.player.Translate(Game.GetInstance().MoveDirection * Game.GetInstance().moveSpeedState.getSpeed() * Time.deltaTime, Space.World);
		}
		int lastSegment = (int)((Game.GetInstance().MoveDistance - Game.GetInstance().moveSpeedState.deathCutDistance_f) / 50f);
		if (BossControl.BC == null)
		{
			Game.GetInstance().MoveDistance += Game.GetInstance().moveSpeedState.getSpeed() * Time.deltaTime;
		}
		int curSegment = (int)((Game.GetInstance().MoveDistance - Game.GetInstance().moveSpeedState.deathCutDistance_f) / 50f);
		if (MainScenePanel.Msp)
		{
			MainScenePanel.Msp.ShowCurScore();
		}
		if (curSegment > lastSegment)
		{
			Game.GetInstance().moveSpeedState.updateEffectSpeed(Game.GetInstance().MoveDistance);
		}
	}

	/// <summary>
	/// Raises the base speed by 1 and drops every Highway handler.
	/// </summary>
	private void JustHighWay()
	{
		Game.GetInstance().moveSpeedState.baseSpeed_f += 1f;
		this.Highway = null;
	}

	/// <summary>
	/// Walks a fixed bone chain one level at a time down from the body, and stops with null at the
	/// first missing bone. The gun model is loaded under the last bone only if the whole chain
	/// exists, and is then found again by the str_hand name.
	/// </summary>
	public void AddAttackGun(string str_hand)
	{
		string[] boneNames = new string[]
		{
			"Bip001",
			"Bip001 Pelvis",
			"Bip001 Spine",
			"Bip001 Spine1",
			"Bip001 Neck",
			"Bip001 L Clavicle",
			"Bip001 L UpperArm",
			"Bip001 L Forearm",
			"Bip001 L Hand",
			"Bip001 L Finger0",
			"Bip001 L Finger01",
			"Bip001 L Finger02",
			"Bone2014"
		};
		int count = boneNames.Length;
		Transform bone = null;
		for (int i = 0; i < count; i++)
		{
			if (null == bone)
			{
				bone = this.playerBody.Find(boneNames[i]);
			}
			else
			{
				bone = bone.Find(boneNames[i]);
			}
			if (null == bone)
			{
				break;
			}
		}
		if (null != bone)
		{
			SceneControl.Instance.ReconsResouceLoad("models", str_hand, bone, Vector3.zero, 0f, false);
			this.m_tfGun = bone.Find(str_hand);
		}
	}

	/// <summary>
	/// Destroys the gun object if one is tracked and forgets it.
	/// </summary>
	public void RemoveAttackGun()
	{
		if (this.m_tfGun != null)
		{
			UnityEngine.Object.Destroy(this.m_tfGun.gameObject);
			this.m_tfGun = null;
		}
	}

	/// <summary>
	/// Removes any existing BulletControl first, so this object tracks at most one.
	/// </summary>
	public void CreateBulletControl()
	{
		this.RemoveBulletControl();
		this.m_bulletControl = base.gameObject.AddComponent<BulletControl>();
	}

	/// <summary>
	/// Stops its timer before destroying it.
	/// </summary>
	public void RemoveBulletControl()
	{
		if (this.m_bulletControl)
		{
			this.m_bulletControl.CloseTimer();
			UnityEngine.Object.Destroy(this.m_bulletControl);
			this.m_bulletControl = null;
		}
	}

	/// <summary>
	/// Throws the mount without a bounce, then removes the gun and the shield effect.
	/// </summary>
	public void RemoveAllProps()
	{
		this.SetPropsMountObj(null, false, true);
		this.RemoveAttackGun();
		this.DestroyResistEffect();
	}

	/// <summary>
	/// Same remove-then-add pattern as CreateBulletControl; MoveWithRunStateRun resets this
	/// component's timer on each move.
	/// </summary>
	public void CreateFreeControl()
	{
		this.RemoveFreeControl();
		this.m_freeControl = base.gameObject.AddComponent<FreeControl>();
	}

	public void RemoveFreeControl()
	{
		if (this.m_freeControl)
		{
			this.m_freeControl.CloseInvoke();
			UnityEngine.Object.Destroy(this.m_freeControl);
			this.m_freeControl = null;
		}
	}

	/// <summary>
	/// Only a plain Run is interrupted. An odd random value (50 of 100) picks Run_3 over Run_2, and
	/// Run follows it.
	/// </summary>
	public void PlayFreeRunAnim()
	{
		if (PlayerAnimManager.Am.IsPlaying(AnimManagerBase.EnAnimState.Run))
		{
			PlayerAnimManager.Am.StopCurrentAnim(AnimManagerBase.EnAnimState.Run);
			AnimManagerBase.EnAnimState runAnim = AnimManagerBase.EnAnimState.Run_2;
			int rand = UnityEngine.Random.Range(0, 100);
			if (rand % 2 == 1)
			{
				runAnim = AnimManagerBase.EnAnimState.Run_3;
			}
			PlayerAnimManager.Am.CrossFadeQueue(runAnim, AnimManagerBase.EnAnimState.Run, 1f);
		}
	}

	public Transform GetCameraAnchor()
	{
		return PlayerControl.Pc.PlayerBody.Find("CameraAnchor");
	}

	public Transform GetCameraLockAnchor()
	{
		return this.touchModeCameraLock_obj.transform;
	}

	/// <summary>
	/// Signed distance along the running axis. Forword gives target z minus body z; for example,
	/// body z 10 and target z 15 give 5. Back reverses that, Left gives body x minus target x, and
	/// Right gives target x minus body x.
	/// </summary>
	public float GetAxisDis(Transform tranself)
	{
		float result = 0f;
		switch (Game.GetInstance().moveAxis)
		{
		case MoveAxis.Forword:
			result = tranself.position.z - this.playerBody.position.z;
			break;
		case MoveAxis.Back:
			result = this.playerBody.position.z - tranself.position.z;
			break;
		case MoveAxis.Left:
			result = this.playerBody.position.x - tranself.position.x;
			break;
		case MoveAxis.Right:
			result = tranself.position.x - this.playerBody.position.x;
			break;
		}
		return result;
	}

	/// <summary>
	/// Teleports the root and zeroes every child's local transform. Gravity is switched off around
	/// the move and back on after it. The forward lock is left as it was, because ResRigidbody is
	/// not used.
	/// </summary>
	public void InitPlayerPos(Vector3 pos, Vector3 elu)
	{
		this.heightControl.setIsUseUseGravity(false, true);
		this.player.position = pos;
		this.player.eulerAngles = elu;
		this.playerRigid.localPosition = Vector3.zero;
		this.playerRigid.localEulerAngles = Vector3.zero;
		this.playerBody.localPosition = Vector3.zero;
		this.playerBody.localEulerAngles = Vector3.zero;
		this.heightControl.setIsUseUseGravity(true, true);
	}

	/// <summary>
	/// timeScale is reset before the scene reloads, so the reloaded scene does not start paused.
	/// </summary>
	public void MenuEvent()
	{
		Sound.getInstance().Play("voice_click", 1f, false, true);
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevelName);
		ReturnKeyCallback.setIsRunning(false);
	}

	/// <summary>
	/// timeScale 0 freezes Time.time-based prop timers and WaitForSeconds coroutines; InsSlowMotion
	/// leaves a zero timeScale alone.
	/// </summary>
	public void PauseEvent()
	{
		Sound.getInstance().Play("voice_click", 1f, false, true);
		Time.timeScale = 0f;
		UIManager.getInstance().activePanel("MainScenePanel", false, false, true);
		UIManager.getInstance().activePanel("InThePausePanel", true, false, true);
	}

	/// <summary>
	/// Only swaps panels and shows TimerPanel; timeScale is not changed here.
	/// </summary>
	public void ContinueEvent()
	{
		Sound.getInstance().Play("voice_click", 1f, false, true);
		UIManager.getInstance().activePanel("MainScenePanel", true, false, true);
		UIManager.getInstance().activePanel("InThePausePanel", false, false, true);
		UIManager.getInstance().activePanel("TimerPanel", true, false, true);
	}

	/// <summary>
	/// Scale applied to the collider offsets given to HeightControl in setRayUpDis.
	/// </summary>
	private float playerBodyScale_f = 0.6f;

	/// <summary>
	/// Set in Awake and used to reach this component statically.
	/// </summary>
	public static PlayerControl Pc;

	/// <summary>
	/// Root of the hierarchy; forward motion, turns and spring paths move it.
	/// </summary>
	private Transform player;

	private Transform playerRigid;

	public Rigidbody rigid;

	private Transform playerBody;

	/// <summary>
	/// The body's local x, sampled each frame by InspectorRangeOfLocalX and read by
	/// ResPlayerBodyLocalX.
	/// </summary>
	private float localX;

	/// <summary>
	/// Lane before the most recent sideways move, used by ResMoveEvent to undo it.
	/// </summary>
	private float lastRelativeAxis;

	/// <summary>
	/// Set by SpringEvent and used up by the next blink, which it lengthens by 8 toggles.
	/// </summary>
	private bool isDoubleShine_b;

	/// <summary>
	/// Tilt value in [-1, 1] from AccessAcceleration.
	/// </summary>
	public float gameAcceleration;

	/// <summary>
	/// Side-move state. It is set by lane moves, lane clamping and tilt, read by PassUsBy and
	/// ModifyBodyInFly, and cleared by MoveHorizontalEnd.
	/// </summary>
	private PlayerControl.SidesState sidesState;

	/// <summary>
	/// None lets PlayerMoveAndCalculateSomething move the root; Turn and Spring leave root motion
	/// to PlayerITween.
	/// </summary>
	private PlayerControl.CurveState curveState;

	private float moveSpeedIncreaseFactor;

	/// <summary>
	/// Arms a swipe from TouchPhase.Began until a move handler or TouchPhase.Ended clears it.
	/// </summary>
	private bool isTouch;

	private Vector2 figerDelPos;

	/// <summary>
	/// Turn path kept from GameTurnEvent for TurnRelativeEnd.
	/// </summary>
	private Transform[] path;

	/// <summary>
	/// Time.time when the current prop began; PropsManager keeps it current while no prop is
	/// active.
	/// </summary>
	private float propsStartTime;

	/// <summary>
	/// Real time of the latest HighWayEvent.
	/// </summary>
	private float highWayStartTime;

	private bool isHighWay;

	/// <summary>
	/// The current mount object, or null.
	/// </summary>
	private GameObject propsMountObj;

	private float bufferSpeed;

	/// <summary>
	/// Remaining slow-motion time, counted down by InsSlowMotion.
	/// </summary>
	private float slowMotionDur;

	private bool isDeadOnCrossBlock_b;

	/// <summary>
	/// Body world height at death, restored by ResurePlayerEvent and then reset to 0.
	/// </summary>
	private float deadHeight_f;

	private PlayerITween m_playerItween;

	private Transform m_tfGun;

	private FreeControl m_freeControl;

	private GameObject m_starsGame_obj;

	private Transform starGameParticle_tran;

	private ParticleSystem starGameParticle_ps;

	private List<Vector3> vectorList = new List<Vector3>();

	private float reallyTimeScale = 1f;

	/// <summary>
	/// Starts at -1 so the first updatePhysicsfixedDeltaTime call always writes a step.
	/// </summary>
	private int physicsfixedLevel_n = -1;

	/// <summary>
	/// Physics steps for speed levels 0 to 5, from 0.02 down to 0.01 seconds.
	/// </summary>
	private float[] physicsfixedTime_fs = new float[]
	{
		0.02f,
		0.018f,
		0.016f,
		0.014f,
		0.012f,
		0.01f
	};

	/// <summary>
	/// Middle is set only from tilt in ModifyBodyInFly, which turns it back to None on the next
	/// frame.
	/// </summary>
	private enum SidesState
	{
		None,
		Left,
		Right,
		Middle
	}

	/// <summary>
	/// Which source moves the root: the forward translate (None) or a path tween (Turn, Spring).
	/// </summary>
	private enum CurveState
	{
		None,
		Turn,
		Spring
	}

	/// <summary>
	/// Signature of the Highway event.
	/// </summary>
	private delegate void HighwayEventArgs();
}
