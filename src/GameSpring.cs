/*
 * Spring pad: when the player's body enters, it picks one of five configured paths by flag and
 * turns its waypoints into positions lined up with the player's lateral coordinate. It then starts
 * a spring jump along them. Before the start road is finished it uses Jump_3 and a camera change,
 * otherwise Jump_2. The sound depends on the parent's name.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/GameSpring")]
public class GameSpring : ItemBase {			//弹簧实现
	
	public bool isPath8;							
	public Transform[] path8;
	public bool isPath5;							//增加跳跃3组
	public Transform[] path5;
	public bool isPath6;
	public Transform[] path6;
	public bool isPath7;
	public Transform[] path7;
	public bool isPath9;
	public Transform[] path9;

	private Transform[] path;
	private Vector3[] points;

	// Use this for initialization
	protected override void Awake() 
	{
		base.Awake();
	}

	/// <summary>
	/// Flags are checked in the order 8, 5, 6, 7, 9 and the first set one wins; with no flag set,
	/// path8 is used. For example, isPath5 and isPath7 both true gives path5.
	/// </summary>
	Transform[] getTargetTransFroms()
	{
		if(isPath8)
		{
			return path8;
		}
		else if(isPath5)
		{
			return path5;
		}
		else if(isPath6)
		{
			return path6;
		}
		else if(isPath7)
		{
			return path7;
		}
		else if( isPath9 )
		{
			return path9;
		}
		else
		{
			return path8;
		}
	}

	override protected void OnTriggerEnter( Collider other ) 
	{
		if (other.gameObject.name.Equals ("playerBody")) 
		{	//切线
			path = getTargetTransFroms();
			points = getJumpPoints(path);
			if( !Game.GetInstance().FnishStartRoad ) 
			{
				PlayerControl.Pc.SpringEvent( points , false , AnimManagerBase.EnAnimState.Jump_3 );
			}
			else
			{
				PlayerControl.Pc.SpringEvent( points , false , AnimManagerBase.EnAnimState.Jump_2 );
			}
            //副本启动点控制
            if ( !Game.GetInstance().FnishStartRoad )                   //非结束后执行大跳振动
            {
                MainCameControl.Mc.OnJumpChangeCamera();
            }

            if( gameObject.transform.parent.name == "citystart" || gameObject.transform.parent.name == "outstart" )
            {
                Sound.getInstance().Play("voice_tanhuangjia_start");	
            }	
            else
            {
                Sound.getInstance().Play("voice_tanhuangjia");	
            }		
		}		
	}


	Vector3[] getJumpPoints( Transform[] path_trans )
	{
		Vector3[] tVecArray = new Vector3[ path_trans.Length ];
		for( int i = 0 ; i < tVecArray.Length ; i ++ )
		{
			tVecArray[i] = path_trans[i].position;
		}

		// The lateral coordinate is replaced by the player's, so the jump keeps the player's lane:
		// x is copied when moving along Forword or Back, z along Left or Right, and other axes
		// leave the points untouched.
		for( int i = 0 ; i < tVecArray.Length ; i ++ )
		{
			switch( Game.GetInstance().moveAxis )
			{
			case MoveAxis.Forword:
			case MoveAxis.Back:
				tVecArray[i].x = PlayerControl.Pc.Player.position.x;
				break;
			case MoveAxis.Left:
			case MoveAxis.Right:
				tVecArray[i].z = PlayerControl.Pc.Player.position.z;
				break;
			default:
				break;
			}
		}
		return tVecArray;
	}
}
