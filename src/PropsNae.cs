/*
 * Acts as an obstacle hit by the player's body, or by gun bullets when its root carries an
 * OreientationObstacle. On a hit it reports to PlayerControl and shows a burst between player and
 * obstacle. It then reparents onto the camera, tweens between two anchors and finally restores its
 * parent, position, animation and collider.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/PropsNae")]
public class PropsNae : AnimManagerBase {
	
	public const float naeR_f=0.3f;
	
	private Transform parent;
	private Vector3 initLocalPos;
	bool m_bIsInRoad = false;
	
	void Awake()
	{
		OreientationObstacle oreiNode = gameObject.transform.root.GetComponent<OreientationObstacle>();
		if (oreiNode != null)
        {
			m_bIsInRoad = true;
		}
	}
    
	protected override void OnTriggerEnter(Collider other)
	{
		bool isHit = false;
		if (other.gameObject.name.Equals("playerBody"))
        {
			isHit = true;
		}
		else if (other.gameObject.name.Equals("gunBullet") && m_bIsInRoad)
        {
			// Bullets count only for obstacles in the road, and they shorten the bullet effect at
			// this position when a bullet control exists.
			isHit = true;
			if (PlayerControl.Pc.m_bulletControl)
            {
                PlayerControl.Pc.m_bulletControl.OnChangeEffectLenght(transform.position);
            }
		}
		
		if (!isHit) {
			return;
		}
		
		// These are saved so DeathCameraAnchorEnd can put the object back after it is reparented
		// to the camera.
		initLocalPos = transform.localPosition;
		parent = transform.parent;
		// The collider stays off until DeathCameraAnchorEnd, so no further hits register while the
		// obstacle is away.
		GetComponent<BoxCollider>().enabled=false;
		PlayerControl.Pc.NaeCasualEvent(1);
		// 头顶出特效
		Vector3 pPos = PlayerControl.Pc.PlayerBody.position;
		Vector3 zPos = transform.position;
		Vector3 midPos = (pPos+zPos)*0.5f;
		// The burst appears halfway between the body and the obstacle, 0.2 units higher.
		midPos.y+=0.2f;

		GameObject goNaeBoom=SceneControl.Instance.LoadParticeResEffect("effect","Effects-bao","_bigger");
		
		Transform baoTran=goNaeBoom.transform;
		baoTran.parent=transform;
		baoTran.position=midPos;
		
		ParticleSystem goNaeParSys=goNaeBoom.GetComponent<ParticleSystem>();
		if(goNaeParSys){
			goNaeParSys.startSize=20;
		}
		
		int naRNum=Random.Range(80,100);
		// Integer Random.Range excludes 100, so n runs 80 to 99 and f_naeR runs 1.12 to about
		// 1.39. On the player's lower side it becomes -0.56 to about -0.69.
		float f_naeR = 1.4f * naRNum/100f;
		
		switch (Game.GetInstance().moveAxis) {
            case MoveAxis.Forword:			
				case MoveAxis.Back:
					float playerPos_x=PlayerControl.Pc.Player.position.x;
					float naePos_x=transform.position.x;
					if(naePos_x<playerPos_x){
						f_naeR*=-0.5f;
					}
					break;
				case MoveAxis.Left:
				case MoveAxis.Right:
					float playerPos_z=PlayerControl.Pc.Player.position.z;
					float naePos_z=transform.position.z;
					if(naePos_z<playerPos_z){
						f_naeR*=-0.5f;
					}
					break;
				default:
					break;
		}
		
		DeathCameraAnchor(f_naeR);		
		Sound.getInstance().Play("voice_hit",1.0f,false,true);
	}

	protected virtual void DeathCameraAnchor(float offset_f)
    {
		transform.parent = MainCameControl.Mc.Tranself;
		Vector3 start_v3 = MainCameControl.Mc.DeathAnchorStart;
		start_v3.x = offset_f;
		Vector3 end_v3 = MainCameControl.Mc.DeathAnchorEnd;
		end_v3.x = start_v3.x;
		
		// Both positions are local to the camera: 0.5 s to the start anchor, then after a 0.5 s
		// delay another 0.5 s to the end anchor with the same x. With no oncompletetarget set, the
		// callback goes to this object.
		iTween.MoveTo(this.gameObject,iTween.Hash("position",start_v3,"islocal",true,"time",0.5f));
		iTween.MoveTo(this.gameObject,iTween.Hash("position",end_v3,"delay",0.5f,
									"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutSine,
		                            "oncomplete","DeathCameraAnchorEnd"));
		animation.Stop();
	}
    
	protected virtual void DeathCameraAnchorEnd()
    {
		transform.parent = parent;
		transform.localPosition = initLocalPos;
		animation.Play();
		GetComponent<BoxCollider>().enabled=true;
	}
    
	void OnBecameInvisible()
    {
		// Needs an Animator on the same object.
		gameObject.GetComponent<Animator>().enabled = false;
	}
    
	void OnBecameVisible()
    {
		gameObject.GetComponent<Animator>().enabled = true;
	}
}
