/*
 * On player contact this object is moved with iTween along local Z by MoveDis at MoveSpeed. When
 * the move ends it is hidden, and re-enabling it puts it back at its first local position. A sound
 * chosen by object name plays after a delay estimated from the player's distance and speed.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Rel move rotate.
/// </summary>
[AddComponentMenu("Baba/Item/RelMoveRotate")]
public class RelMoveRotate : MonoBehaviour
{
    public float MoveSpeed;

    public float MoveDis;

    public float Radius;
    
    string m_soundName;
    float showTime_f;
    
    //保存初始位置,通过自身脚本运动的物体在对象池时自动归位，而其他物体(如bus4)的位置不需要归位
    private Vector3 initLocalPos;

	protected virtual void Awake () {
        // This is the position OnEnable restores, so an object reused after MoveEnd starts from
        // its layout spot.
        initLocalPos = transform.localPosition;
    }
	
	protected virtual void Start ()
    {
        SphereCollider sc = gameObject.GetComponent<SphereCollider>();
        if (!sc)
        {
            sc = gameObject.AddComponent<SphereCollider>();
        }

        // The trigger sphere's size comes from the Radius field, so it sets how close the player
        // gets before the move starts.
        sc.radius = Radius;
        sc.isTrigger = true;
        m_soundName = "voice_car";
        showTime_f = 5;
        // Objects named neither way keep "voice_car" with a 5-unit lead distance.
        if (name == "block_H_shuangcedaba" || name == "block_H_gongjiaodaba")
        {
            m_soundName = "voice_bus";
            showTime_f = 15;
        }
        else if (name == "block_H_dakache")
        {
            m_soundName = "voice_truck";
            showTime_f = 8;
        }
	}

    protected virtual void OnTriggerEnter(Collider other)
    {
        if (!other.gameObject.name.Equals("playerBody"))
        {
            return;
        }
        Move();
    }

    /// <summary>
    /// Move this instance.
    /// </summary>
    protected virtual void Move()
    {
        float pos_z = transform.localPosition.z;

        // The target is relative to the current Z; for example, z 10 and MoveDis -30 give a target
        // of -20.
        float true_pos_z = MoveDis + pos_z;

        // The collider is turned off so the player cannot trigger a second move while this one is
        // running; MoveEnd turns it back on.
        GetComponent<SphereCollider>().enabled = false;

        Hashtable hashtable = new Hashtable();
        hashtable.Add("z", true_pos_z);
        hashtable.Add("speed", MoveSpeed);
        hashtable.Add("islocal", true);
        hashtable.Add("easetype", iTween.EaseType.linear);
        // iTween calls MoveEnd by name on this object when it arrives.
        hashtable.Add("oncomplete", "MoveEnd");

        iTween.MoveTo(gameObject, hashtable);

        // A near-zero speed plays no sound.
        if (Mathf.Abs(MoveSpeed) > 0.01f)
        {
            StartCoroutine("startPlaySound");//独立的音效播放
        }
		
    }
    protected virtual void OnEnable()
    {
        if (transform.localPosition != initLocalPos)
        {
            transform.localPosition = initLocalPos;
        }
    }

    private IEnumerator startPlaySound() 
    {
        Vector3 dis_vec3 =  PlayerControl.Pc.Player.position - transform.position;
        
	    // Only the horizontal X/Z distance to the player counts; height is ignored.
	    float distance_f = Mathf.Pow(Mathf.Pow(dis_vec3.x, 2) + Mathf.Pow(dis_vec3.z, 2), 0.5f);
	    
	    distance_f -=showTime_f ;
	    
	    if(distance_f < 0 )
	    {
	    	distance_f = 0;
	    }
	    
	    // Example: a 25-unit distance, less 5, gives 20; world speed 8 plus MoveSpeed 2 gives 10,
	    // so the sound waits 2 seconds. A combined speed of 0.001 or less plays it at once.
	    float speed_f = Game.GetInstance().moveSpeedState.getSpeed() + MoveSpeed;
	    float time_f = 0.0f;
	    if(speed_f > 0.001f)
	    {
	    	time_f = distance_f / speed_f;
	    }
	    
	    yield return new WaitForSeconds(time_f);
	    
	    Sound.getInstance().Play(m_soundName,1.0f,false,true);
    }

    private void MoveEnd()
    {
        // The collider is re-enabled before hiding so the object is ready to trigger again when
        // reused.
        GetComponent<SphereCollider>().enabled = true;
        gameObject.SetActive(false);
    }
    protected virtual void Rotate()
    { }

}
