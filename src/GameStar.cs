/*
 * Collectible star, absorbed either on touch by the player's body or by AbsorbMonitor homing it
 * in. Both paths notify the player and fly the star along a curve to the UI star position, where
 * TrackEnd resets and hides it. Double mode swaps materials and scale, and the animator is
 * switched with visibility.
 */
using System;
using UnityEngine;
using System.Collections;

[AddComponentMenu("Zalrinor/Item/GameStar")]
public class GameStar : MonoBehaviour
{
	//物体的自身变换信息
	public Transform Tranself
	{
		get;
		set;
	}

	public Vector3 Pos
	{
		get;
		set;
	}

	private bool m_bIsDouble = false;

	private float getDis;										
	public bool IsCapture
	{
		get;
		private set;
	}

	private bool isOnStarGame_b
	{
		get;
		set;
	}

	private Material[] initMaterials;
	private Vector3 initScale;
	private int starNum_n = -1;
	
	// Use this for initialization
	protected virtual void Start () 
	{
		Tranself = transform;
		Pos = Tranself.localPosition;
		initScale = Tranself.localScale;
		starNum_n = -1;
		Tranself.Find("effect_plane").gameObject.SetActive(false);
		initMaterials = gameObject.renderer.materials;
	}

	private Animator animator;
	void Awake()
	{
		animator = gameObject.GetComponent<Animator>();
		animator.enabled = false;
	}

	/// <summary>
	/// A GetAxisDis value below -6 returns true without moving, and above 10 returns false. In
	/// between it starts a linear move at speed 60 to the body's current position, which ends in
	/// AborsbComplete.
	/// </summary>
	public bool AbsorbMonitor()		//用于检测星星是否被吸收
	{
		getDis = PlayerControl.Pc.GetAxisDis( Tranself );					

		if( getDis < -6 )
		{
			return true;
		}
		else if( getDis > 10 )
		{
			return false;
		}

		Hashtable lsHashtable = new Hashtable();
		lsHashtable.Add("position", PlayerControl.Pc.PlayerBody.position);
		lsHashtable.Add("speed", 60);
		lsHashtable.Add("easetype", iTween.EaseType.linear);
		lsHashtable.Add("oncomplete", "AborsbComplete");
		iTween.MoveTo(gameObject, lsHashtable);
		
		return true;
	}

	public void ChangeDoubleMaterials( bool b_double )
	{
		// Calls with the current mode return early.
		if( b_double == m_bIsDouble )
		{
			return ;
		}
		m_bIsDouble = b_double;
		
		if( b_double ) 
		{
			renderer.materials = Game.GetInstance().DoubleStarsMatGroup;
			transform.localScale = new Vector3( 1.5f , 1.5f , 1.5f );
		}
		else
		{
			renderer.materials = initMaterials;
			transform.localScale = new Vector3( 1f , 1f , 1f );
		}

		Transform texiao_gloaTran = transform.Find( "texiao_glow" );
		if( null != texiao_gloaTran )
		{
			texiao_gloaTran.gameObject.SetActive( b_double );
		}
	}

	//星星被吸收完毕
	private void AborsbComplete()
	{
		PlayerControl.Pc.IncreaseStarEffectCall(transform,false );
		StarMoveTrack();
	}
	
	private void OnBecameVisible()
	{
		if( !isOnStarGame_b ) 
		{
			animator.enabled = true;
		}
	}

	private void OnBecameInvisible()
	{
        animator.enabled = false;
	}
	
	private void OnTriggerEnter( Collider other )
	{
		if( other.gameObject.name.Equals ("playerBody") )
		{
			//通知主角自己得到了这颗星星
			IsCapture = true;

			AborsbComplete();

			// Read after the player has been notified; TrackEnd shows this value.
			starNum_n = ( int )Game.GetInstance().CurrantStar;
		}
	}

	//轨迹运动
	void StarMoveTrack()
	{
		if( !MainScenePanel.Msp )
		{
			return ;
		}

		#region 怒做的表现
		// World position goes to screen pixels through the main camera, then into the UI camera's
		// world space, with z flattened to 0.
		Vector3 screen_star_vec3 = MainCameControl.Mc.camera.WorldToScreenPoint( Tranself.position );
		screen_star_vec3 = MainScenePanel.Msp.NguiCamera.ScreenToWorldPoint( screen_star_vec3 );
		screen_star_vec3.z = 0f;
		
		//获得星星大小
		transform.localScale = initScale * 0.1f;

		// Three path points: the start, StarPos as the end, and a control point built from their
		// midpoint with y negated and x scaled by 1.5. For example, start (-1, 2) and end (3, 4)
		// give midpoint (1, 3) and control point (1.5, -3).
		Vector3[] Star_3d_vec3s = new Vector3[3];
		//起始点
		Star_3d_vec3s[0] = screen_star_vec3;
		//终结点
		Star_3d_vec3s[2] = MainScenePanel.Msp.StarPos;//获得终结点世界坐标
		//中间过渡点
		Star_3d_vec3s[1] = (Star_3d_vec3s[0]+Star_3d_vec3s[2])/ 2;
		//过渡点反转y轴
		Star_3d_vec3s[1].y -= 2 * Star_3d_vec3s[1].y;
		//增加过度点的轨迹幅度
		Star_3d_vec3s[1].x *= 1.5f;
		
		//改成初始一样
		transform.position = Star_3d_vec3s[0];
		
		gameObject.layer = MainScenePanel.Msp.UILayer;
		iTween.ScaleTo( gameObject , initScale * 0.2f,0.4f );
		iTween.MoveTo( gameObject , iTween.Hash(  "path"      , Star_3d_vec3s
											    , "time"      , 0.5f
												, "easetype"  , iTween.EaseType.linear
												, "oncomplete","TrackEnd" ));
		#endregion
	}

	private void TrackEnd()
	{
		// Restores the star for reuse: local position and scale go back to their Start values and
		// the layer to default, then the star is hidden.
		IsCapture = false;
		SetOrientation();

		gameObject.layer = 0;
		MainScenePanel.Msp.ShowCurStar( starNum_n );

		Tranself.localScale = initScale;
		gameObject.SetActive(false);
	}

	#region track
	public void SetOrientation()
	{
		Tranself.localPosition = Pos;
	}
	#endregion
}
