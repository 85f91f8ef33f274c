/*
 * Base for trigger items. Awake picks Obj, the object acted on: the item itself when it has no
 * parent or its parent's name contains obstacle or fork, otherwise the parent. Obj can be thrown
 * to a point from PlayerControl and hidden on arrival, or detached and unloaded three seconds
 * later.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu ("Zalrinor/Item/ItemBase")]
public class ItemBase : MonoBehaviour 
{
	private GameObject obj;
	public GameObject Obj
	{
		get
		{
			return obj;
		}
		protected set{
			obj = value;
		}
	}

	// Use this for initialization
	protected virtual void Awake()
	{
		InitObj();
	}
	
	private void InitObj()
	{
		if( transform.parent != null)
		{		
			string lsStr = transform.parent.gameObject.name;
			if( lsStr.ToLower().Contains("obstacle") 
				|| lsStr.ToLower().Contains("fork") )
			{
				obj = gameObject;
			}
			else
			{
				obj = transform.parent.gameObject;
			}
		}
		else{
			obj = gameObject;
		}
	}

	protected virtual void OnTriggerEnter(Collider other) 
	{
		
	}

	protected bool isThrow_b;

	public virtual void ThrowPos()
	{
		isThrow_b = true;
		// The oncomplete target is this component's own object, so ThrowComplete runs here even
		// when Obj is the parent.
		iTween.MoveTo( Obj , iTween.Hash ( 	"position"			,PlayerControl.Pc.ThrowPos( PlayerControl.Pc.ThrowForwardAchor.position )
										  , "easetype"			, iTween.EaseType.linear
		                                  , "time"				,1f
										  , "islocal"			, true
										  , "oncomplete"		, "ThrowComplete"
										  , "oncompletetarget"	, gameObject ));
	}

	public void KeepStand()
	{
		if( Obj.transform.parent )
		{		
			Obj.transform.parent = null;
		}
		StartCoroutine( "AfterKeepStand");
	}

	protected  System.Collections.IEnumerator AfterKeepStand(){						//释放障碍物
		yield return new WaitForSeconds(3f);
		SceneControl.Instance.UnLoadResObject( Obj , Obj.name );
	}

	protected void ThrowComplete()
	{
		Obj.SetActive(false);
	}
}
