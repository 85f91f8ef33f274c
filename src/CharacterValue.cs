/*
 * Animates one character model in the selection grids. Each frame Update compares the big view's x
 * with the last value seen. If it changed, the model plays run and turns toward the side the view
 * moved. If not, small copies pick random idle clips and big copies step through a fixed cycle. In
 * that cycle, voice lines chosen by index play only when the small grid's centered object has this
 * model's name.
 */
using UnityEngine;
using System.Collections;

public class CharacterValue : MonoBehaviour
{

	
	public int index;
	/// <summary>
	/// True for the small-strip copy; it selects random idles and the small-scale step.
	/// </summary>
	public bool isSmallView = false;
	
	Transform obj;
	
	int rangeNum = 1;
	
	private GameObject viewBig;
	private GameObject viewSmall;
	private float xTemp;
	
	Transform pR;
	
	private string standby, stand_2, run;
	private float smallLocalScale = 1f;
	private string stand;
	private string m_strStandBySound;
	private string m_strStandSound;
	private string centerObj;
	UICenterOnChild uiChi;
	
	/// <summary>
	/// Current step of the big-view idle cycle, from 0 to 5.
	/// </summary>
	private int orderNum;
	
	private Vector3 nPos;
	private Quaternion rota;


	private void Awake()
	{
		
		// Turns off gravity on the playerRigid child's rigidbody.
		pR = transform.Find("playerRigid");
		
		
		pR.transform.rigidbody.useGravity = false;
	}	
	
	private void Start()
	{
		uiChi = GameObject.Find("CharacterView(Small)/UIGrid").GetComponent<UICenterOnChild>();
		standby = "standby";
		stand = "stand";
		run = "run";
		stand_2 = "stand_2";
		
		
		StartCoroutine("smallViewAA");
		
		viewBig = GameObject.Find("CharacterView(Big)");		
		xTemp = viewBig.transform.position.x;
		
		
		obj = transform.Find("playerRigid/playerBody").GetComponent<Transform>();
		rangeNum = 1;
		// Indexes 0 to 8 get a greeting and an action voice clip; any other index leaves both
		// null.
		switch (index)
		{
			
			case 0:
			m_strStandSound = "voice_qunae_hi";
			
			m_strStandBySound = "voice_qunae_action";
			break;
			case 1:
			m_strStandSound = "voice_feixingyuan_hi";
			
			m_strStandBySound = "voice_feixingyuan_action";
			break;
			case 2:
			m_strStandSound = "voice_naexia_hi";
			
			m_strStandBySound = "voice_naexia_action";
			break;
			case 3:
			m_strStandSound = "voice_naechaoren_hi";
			
			m_strStandBySound = "voice_naechaoren_action";
			break;
			case 4:
			m_strStandSound = "voice_yindian_hi";
			
			m_strStandBySound = "voice_yindian_action";
			break;
			case 5:
			m_strStandSound = "voice_malie_hi";
			
			m_strStandBySound = "voice_malie_action";
			break;
			case 6:
			m_strStandSound = "voice_duizhang_hi";
			
			m_strStandBySound = "voice_duizhang_action";
			break;
			case 7:
			m_strStandSound = "voice_qiaoba_hi";
			
			m_strStandBySound = "voice_qiaoba_action";
			break;
			case 8:
			m_strStandSound = "voice_haidao_hi";
			
			m_strStandBySound = "voice_haidao_action";
			break;
			
			
		}
	}
	
	private void isSmall()
	{
		if (isSmallView)
		{
			transform.localScale = new Vector3(smallLocalScale, smallLocalScale, smallLocalScale);
		}
	}
	
	
	private void Update()
	{
		
		// Any change in the big view's x since the last frame counts as scrolling.
		if (xTemp != viewBig.transform.position.x)
		{
			onRun();
			xTemp = viewBig.transform.position.x;
			rangeNum = 10;
		}
		else
		{
			if (isSmallView)
			{
				onIdle();    
			}
			else
			{
				onIdle_Order();
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Applies the small scale one frame after Start.
	/// </summary>
	private System.Collections.IEnumerator smallViewAA()
	{
		yield return null;
		isSmall();
		StopCoroutine("smallViewAA");
	}
	
	/// <summary>
	/// Steps through stand_2, stand, standby and then stand_2 three times, moving on each time the
	/// current clip ends. Big and small copies share the model name, so a match with the small
	/// grid's centered object means this character is selected. Its voice then plays 0.2 s later,
	/// unless one is already pending.
	/// </summary>
	private void onIdle_Order()
	{
		characterLookAt(0, 0, -1000);
		if (!obj.animation.isPlaying)
		{
			switch (orderNum)
			{
				case 0:
				obj.animation.CrossFade(stand_2);
				orderNum = 1;
				break;
				case 1:
				obj.animation.CrossFade(stand);
				// Returning here keeps orderNum at 1, so this step repeats once a centered object
				// exists.
				if (uiChi.centeredObject == null)
				{
					return;
				}
				centerObj = uiChi.centeredObject.name;
				if (centerObj == name)
				{
					if (!IsInvoking("OnPlayStandSound"))
					{
						Invoke("OnPlayStandSound", 0.2f);
					}
				}
				orderNum = 2;
				break;
				case 2:
				obj.animation.CrossFade(standby);
				centerObj = uiChi.centeredObject.name;
				if (centerObj == name)
				{
					if (!IsInvoking("OnPlayStandBySound"))
					{
						Invoke("OnPlayStandBySound", 0.2f);
					}
				}
				orderNum = 3;
				break;
				case 3:
				obj.animation.CrossFade(stand_2);
				orderNum = 4;
				break;
				case 4:
				obj.animation.CrossFade(stand_2);
				orderNum = 5;
				break;
				case 5:
				obj.animation.CrossFade(stand_2);
				orderNum = 0;
				break;
				
				default:
			break;
			}
			
		}
	}
	
	
	private void onIdle()
	{
		characterLookAt(0, 0, -1000);
		
		
		if (!obj.animation.isPlaying)
		{
			// Integer Random.Range excludes the max, giving 0, 1 or 2. standby crossfades at once,
			// while stand and stand_2 are queued.
			rangeNum = Random.Range(0, 3);
			if (rangeNum == 0)
			{
				obj.animation.CrossFade(standby);
				
			}
			else if (rangeNum == 1)
			{
				obj.animation.CrossFadeQueued(stand);
				
			}
			else
			{
				obj.animation.CrossFadeQueued(stand_2);
				
				
			}
		}
	}
	
	
	/// <summary>
	/// Only on big copies whose index equals ScrollBarButton.index: 0 plays the action voice, and
	/// any other value plays the greeting.
	/// </summary>
	void OnPlayAnimSound(int n_num)
	{
		if (!isSmallView)
		{
			if (ScrollBarButton.index == index)
			{
				if (n_num == 0)
				{
					Sound.getInstance().Play(m_strStandBySound);
				}
				else
				{
					Sound.getInstance().Play(m_strStandSound);
				}
			}
			
		}
		
	}
	
	void OnPlayStandSound()
	{
		Sound.getInstance().Play(m_strStandSound);
	}
	
	void OnPlayStandBySound()
	{
		Sound.getInstance().Play(m_strStandBySound);
	}
	
	/// <summary>
	/// Faces -x when the view moved left and +x when it moved right, then crossfades to run.
	/// </summary>
	private void onRun()
	{
		if (viewBig.transform.position.x < xTemp)
		{
			characterLookAt(-1000, 0, 0);
		}
		else if (viewBig.transform.position.x > xTemp)
		{
			characterLookAt(1000, 0, 0);
		}
		
		obj.animation.CrossFade(run);
		
	}
	
	/// <summary>
	/// LookRotation is given the direction from the model to the offset point; the turn is smoothed
	/// at 6× deltaTime per frame.
	/// </summary>
	private void characterLookAt(float xx, float yy, float zz)
	{
		nPos = obj.transform.position;
		nPos.x += xx;
		nPos.y += yy;
		nPos.z += zz;
		rota = Quaternion.LookRotation(nPos - obj.transform.position);
		obj.transform.rotation = Quaternion.Slerp(obj.transform.rotation, rota, 6f * Time.deltaTime);
	}

	
}
