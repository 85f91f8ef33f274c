/*
 * Custom vertical motion for the player. Each UpdateHeight casts a ray down onto layer 14, then
 * snaps, lifts or drops the rigidbody along a constant-gravity curve. With no ground below, it
 * looks up for a block and moves onto it. Jump only takes effect while grounded.
 */
using UnityEngine;

//自定义的物理计算控制引擎

public class HeightControl
{
	public float Gravity {get;set;}

	public HeightControl()
	{
		Gravity = -20f;
	}

	RaycastHit raycastHit;
	bool IsRaycastHit;
	Vector3 raycastDirection = Vector3.down;
	Vector3 playerPosition;
	float UpSpeed;

	bool UseGravity = true;

	bool isOnGround_b;
	Vector3 down_vec3 = Vector3.up*0.03f;
	Vector3 up_vec3 = Vector3.zero;
	float playAddHeight_f = 0.4f;
	int layerNum_n = 14;

	public void UpdateHeight()
	{
		if( !UseGravity || ( PlayerControl.Pc == null) )						//结束动作
		{
			return ;
		}

		IsRaycastHit = Physics.Raycast( PlayerControl.Pc.RayLineStart_tran.position , raycastDirection , out raycastHit , 50f , 1 << layerNum_n );
		if( IsRaycastHit  )		
		{
			adaptPlayerHeight( raycastHit.point );						
		}
		else
		{	//进入掉落保护
			dropDownProtect();
		}
	}

	public void Jump( float upSpeed_f )
	{
		if( isOnGround_b ) {
			UpSpeed = upSpeed_f;
		}
	}
	 
	//往上探
	protected void dropDownProtect()
	{		
		IsRaycastHit = Physics.Raycast( PlayerControl.Pc.RayLineStart_tran.position , Vector3.up , out raycastHit , 40f , 1 << layerNum_n );
		if( IsRaycastHit  )		
		{		//上面有方块
			playerPosition = PlayerControl.Pc.PlayerRigid.position - up_vec3;
			playerPosition.y = raycastHit.point.y;
			PlayerControl.Pc.PlayerRigid.position = playerPosition + up_vec3;
		}
		else
		{
			Debug.Log("FUCK!!!!上下都没东东!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		}
	}

	protected void adaptPlayerHeight( Vector3 hitPos_vec3 )
	{
		// Works in foot space: up_vec3 is removed here and added back when the position is
		// written.
		playerPosition = PlayerControl.Pc.PlayerRigid.position - up_vec3;

		//获得当前
		if (playerPosition.y > hitPos_vec3.y + playAddHeight_f) {
			// More than 0.4 above the hit point counts as airborne, so the gravity curve is
			// followed.
			isOnGround_b = false;
			playerPosition.y += getYOffset(ref UpSpeed);
		} else if (playerPosition.y > hitPos_vec3.y + 0.03f) {
			// Between 0.03 and 0.4 above the hit point, a grounded player launches if UpSpeed is
			// over 0.2 or snaps down otherwise; an airborne player keeps following the curve.
			if (isOnGround_b) {
				if (UpSpeed > 0.2f) {					//持续跳
					isOnGround_b = false;
                    playerPosition.y = hitPos_vec3.y;
					playerPosition.y += getYOffset (ref UpSpeed);
				} else {
					UpSpeed = 0;
                    playerPosition.y = hitPos_vec3.y;
				}
			} else {
				playerPosition.y +=  getYOffset(ref UpSpeed);
			}
		} else {
            // At or below 0.03 above the hit point, the player launches from the ground if UpSpeed
            // exceeds 0.2, otherwise lands and is marked grounded.
            if ( UpSpeed > 0.2f) {
				isOnGround_b = false;
				playerPosition.y = hitPos_vec3.y;
				playerPosition.y += getYOffset(ref UpSpeed);
			} else {
				UpSpeed = 0;
				isOnGround_b = true;
				playerPosition.y = hitPos_vec3.y;
			}
		}

		// Never ends more than 0.01 below the ground point.
		if( playerPosition.y + 0.01f < hitPos_vec3.y ){
			playerPosition.y = hitPos_vec3.y;
		}

		PlayerControl.Pc.PlayerRigid.position = playerPosition + up_vec3;

    }

	private float getYOffset( ref float speed_f )
	{							//S=V0T+1/2GT  平
		// With Gravity -20, speed 5 and deltaTime 0.02, the offset is 0.1 - 0.004 = 0.096 and the
		// speed becomes 4.6.
		float tf_s = speed_f * Time.deltaTime + 0.5f * Gravity * Time.deltaTime * Time.deltaTime;
		speed_f = speed_f + Gravity * Time.deltaTime;		//Vt = V0 + GT	
		return tf_s;
	}

	public void setIsUseUseGravity( bool b , bool isResSpeed_b = true )
	{
		UseGravity = b;

		if( isResSpeed_b )
		{		//并且同步重置速度
			setUpSpeed( 0 );
		}
	}

	public void setUpSpeed( float speed_f )
	{
		UpSpeed = speed_f ;
	}

	public void setUpVec3( float up_f )
	{
		// Also subtracts 0.03 upward; for example, up_f 0.5 gives an offset of 0.47.
		up_vec3 = Vector3.up * up_f - down_vec3;
	}
}
