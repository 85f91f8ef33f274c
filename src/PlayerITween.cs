/// <summary>
/// Builds iTween MoveTo argument tables for the player's jumps, flights, sideways moves, road turns
/// and death motion, and starts each one through RunMoveToItween. Each method tweens one of three
/// PlayerControl.Pc objects: Player, PlayerRigid or PlayerBody. Completion and update callbacks are
/// sent by method name to the PlayerControl game object that the constructor captures once, so
/// PlayerControl.Pc must exist before an instance is made. Road turns and finger jumps read their
/// speed from Game's moveSpeedState at call time, and SpeedUp pushes a new speed into a tween that
/// is already running.
/// </summary>
public class PlayerITween{
	private UnityEngine.GameObject go_callBackTarget;
	
	public PlayerITween(){
		// The callback receiver is fixed here, so a later change of PlayerControl.Pc does not
		// reach this instance.
		go_callBackTarget=PlayerControl.Pc.gameObject;
	}
	
	public void RunMoveToItween(UnityEngine.GameObject go_target,System.Collections.Hashtable args)
	{
		// Every tween in this class starts here, and iTween reads keys such as path, time, speed,
		// easetype and oncomplete from the table.
		iTween.MoveTo(go_target,args);
	}
	
	public void JumpYItween(float f_height,string str_onCompleteValue=null,float time_f=1.0f,UnityEngine.GameObject target_obj=null,bool islocal_b=true)
	{
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		// A lone "y" moves only that axis to f_height as an absolute target, not as an offset:
		// with islocal, f_height 2 ends at local y 2 whatever the start.
		args.Add("y",f_height);
		args.Add("time",time_f);
		args.Add("easetype",iTween.EaseType.linear);
		// The key is added only when true; when it is left out, iTween works in world space.
		if(islocal_b){
			args.Add("islocal",islocal_b);
		}
		if(null!=str_onCompleteValue){
			// The callback is wired only when a name is given, and iTween calls that method on
			// go_callBackTarget when the tween ends.
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		UnityEngine.GameObject go_target=PlayerControl.Pc.PlayerRigid.gameObject;
		// Unity's object-to-bool test is false for null, so the target stays PlayerRigid unless
		// another object is passed.
		if(target_obj){
			go_target=target_obj;
		}
		RunMoveToItween(go_target,args);
	}
	
	/// <summary>
	/// Moves PlayerBody's local x to f_axis at a fixed speed of 5 units per second, so the duration
	/// grows with distance, and no callback is set.
	/// </summary>
	public void FallFromFly(float f_axis){
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		args.Add("x",f_axis);
		args.Add("speed",5);
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("islocal",true);
		
		
		UnityEngine.GameObject go_target=PlayerControl.Pc.PlayerBody.gameObject;
		
		RunMoveToItween(go_target,args);
	}
	
	public void GoUpFly(float f_height,string str_onCompleteValue=null,float time_f=1.0f,float moveForwad_f=0.0f){
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		
		// Both path points start at PlayerRigid's current position, and only the end point is then
		// shifted.
		UnityEngine.Vector3[] flyPath_v3 = new UnityEngine.Vector3[2];
		for (int j=0; j<2; j++) {
			flyPath_v3[j].x=PlayerControl.Pc.PlayerRigid.position.x;
			flyPath_v3[j].y=PlayerControl.Pc.PlayerRigid.position.y;
			flyPath_v3[j].z=PlayerControl.Pc.PlayerRigid.position.z;
		}
		flyPath_v3[1].y+=f_height;
		
		// Worked example: rigid at (0,1,5), f_height 3 and moveForwad_f 2 on Forword give (0,1,5)
		// to (0,4,7), while Left gives an end of (-2,4,5). Values at or below 0.001, negatives
		// included, add no forward move.
		if(moveForwad_f>0.001){
			switch (Game.GetInstance().moveAxis) {
				case MoveAxis.Forword:
					flyPath_v3[1].z+=moveForwad_f;
					break;
				case MoveAxis.Back:
					flyPath_v3[1].z-=moveForwad_f;
					break;
				case MoveAxis.Left:
					flyPath_v3[1].x-=moveForwad_f;
					break;
				case MoveAxis.Right:
					flyPath_v3[1].x+=moveForwad_f;
					break;
				default:
					break;
			}
		}
			
		args.Add("path",flyPath_v3);
		args.Add("time",time_f);
		args.Add("easetype",iTween.EaseType.linear);
		
		if(null!=str_onCompleteValue){
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		UnityEngine.GameObject go_target=PlayerControl.Pc.PlayerRigid.gameObject;
		RunMoveToItween(go_target,args);
	}
	
	/// <summary>
	/// Moves Player along the points at a constant f_speed, so the time depends on path length;
	/// StandJumpWithPath instead moves PlayerRigid over a fixed time.
	/// </summary>
	public void JumpWithSpringPath(UnityEngine.Vector3[] path,float f_speed,string str_onCompleteValue=null)
	{
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		UnityEngine.GameObject go_target=PlayerControl.Pc.Player.gameObject;
		
		args.Add("path",path);
		args.Add("speed",f_speed);
		args.Add("easetype",iTween.EaseType.linear);
		if(null!=str_onCompleteValue){
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		
		RunMoveToItween(go_target,args);
	}
	
	
	public void StandJumpWithPath(UnityEngine.Vector3[] path,float time_f,string str_onCompleteValue=null)
	{
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		UnityEngine.GameObject go_target=PlayerControl.Pc.PlayerRigid.gameObject;
		
		args.Add("path",path);
		args.Add("time",time_f);
		args.Add("easetype",iTween.EaseType.linear);
		
		if(null!=str_onCompleteValue){
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		
		RunMoveToItween(go_target,args);
	}
	
	/// <summary>
	/// Follows a Transform path at the current game speed and turns Player to face along it. Each
	/// of the three callbacks is wired only when its name is non-null, and all of them go to
	/// go_callBackTarget.
	/// </summary>
	public void TurnWithRoadPath(UnityEngine.Transform[] path,string str_onCompleteValue=null,string  str_onUpdateValue=null,string str_onUpdateDistance=null)
	{
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		UnityEngine.GameObject go_target=PlayerControl.Pc.Player.gameObject;
		
		args.Add("path",path);
		args.Add("speed",Game.GetInstance().moveSpeedState.getSpeed());
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("orienttopath",true);
		if(null!=str_onUpdateDistance){
			args.Add("onupdatedistance",str_onUpdateDistance);
			args.Add("onupdatedistancetarget",go_callBackTarget);
		}
		if(null!=str_onCompleteValue){
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		if(null!=str_onUpdateValue){
			args.Add("onupdate",str_onUpdateValue);
			args.Add("onupdatetarget",go_callBackTarget);
		}
		
		RunMoveToItween(go_target,args);
	}
	
	/// <summary>
	/// Retimes a tween already on Player, such as one from TurnWithRoadPath, to the current game
	/// speed. It needs an iTween component on Player, because GetComponent yields null without one.
	/// </summary>
	public void SpeedUp()
	{
		UnityEngine.GameObject go_target=PlayerControl.Pc.Player.gameObject;
		iTween  itween_node=go_target.GetComponent<iTween>();
		itween_node.UpdateSpeed(Game.GetInstance().moveSpeedState.getSpeed());
	}
	
	public void DeathMovePosition(UnityEngine.Vector3 v3_startPos,UnityEngine.Vector3 v3_endPos,string str_onCompleteValue=null,float scale_f=0)
	{
		UnityEngine.GameObject go_target=PlayerControl.Pc.PlayerBody.gameObject;
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		// Any scale_f below 0.01, including the default 0, becomes 1, so the first leg lasts 1 s.
		if(scale_f<0.01){
			scale_f=1.0f;
		}
		float f_stayTime=1.0f*scale_f;
		args.Add("position",v3_startPos);
		args.Add("time",f_stayTime);
		RunMoveToItween(go_target,args);
		
		args=new System.Collections.Hashtable();
		args.Add("position",v3_endPos);
		// The delay equals the first leg's length, so the second leg starts as the first ends.
		// With scale_f 0.5 the body reaches v3_startPos at 0.5 s and v3_endPos at 1.5 s. Both
		// positions are world space, since islocal is not set.
		args.Add("delay",f_stayTime);
		args.Add("time",1.0f);
		args.Add("easetype",iTween.EaseType.easeOutSine);
		if(null!=str_onCompleteValue){
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		RunMoveToItween(go_target,args);
		
	}
	
	/// <summary>
	/// Works like FallFromFly but at speed 8 and with an optional completion callback.
	/// </summary>
	public void MoveXItween(float f_axis,string str_onCompleteValue=null){
		UnityEngine.GameObject go_target=PlayerControl.Pc.PlayerBody.gameObject;
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		args.Add("x",f_axis);
		args.Add("speed",8);
		args.Add("easetype",iTween.EaseType.linear);
		args.Add("islocal",true);
		if(null!=str_onCompleteValue){
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		
		RunMoveToItween(go_target,args);
	}
	
	
	public void JumpByFinger(UnityEngine.Vector3[] path,string str_onCompleteValue=null)
	{
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		UnityEngine.GameObject go_target=PlayerControl.Pc.Player.gameObject;
		UnityEngine.GameObject go_parentRigid=PlayerControl.Pc.PlayerRigid.gameObject;
		
		args.Add("path",path);
		float f_speed=Game.GetInstance().moveSpeedState.getSpeed();		
		// The time shrinks quadratically with speed: speed 10 gives 0.764 s and speed 20 gives
		// 0.464 s. From about 29.4 upward the formula reaches zero or below, and 0.45 s is used
		// instead.
		float f_time=-0.001f*f_speed*f_speed+0.864f;
		if(f_time<=0.0f)
		{
			f_time=0.45f;
		}
		args.Add("time",f_time);
		args.Add("easetype",iTween.EaseType.linear);
		if(null!=str_onCompleteValue){
			args.Add("oncomplete",str_onCompleteValue);
			args.Add("oncompletetarget",go_callBackTarget);
		}
		
		RunMoveToItween(go_target,args);
	}

}
