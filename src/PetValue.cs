/*
 * Plays idle animation and voice on a pet model. Start picks a voice key from index, then a
 * coroutine that restarts itself every two or three seconds may cross-fade to standby and back to
 * stand.
 */
using UnityEngine;
using System.Collections;

public class PetValue : MonoBehaviour {

	public bool isSmallView;
	public int index;

	private string m_standby;
	private Transform pet;
	private Transform curPet;
	private int n;

	// Use this for initialization
	void Start () {
		pet = transform.Find("Pet");
		// Indexes 0 to 5 have voice keys; any other index leaves m_standby null.
		switch(index){
			case 0:
				m_standby = "voice_haimi";
				break;
			case 1:
				m_standby = "voice_anjila";
				break;
			case 2:
				m_standby = "voice_shitou";
				break;
			case 3:
				m_standby = "voice_tiantian";
				break;
			case 4:
				m_standby = "voice_sendie";
				break;
			case 5:
				m_standby = "voice_jiaoshouerzi";
				break;
		}
		StartCoroutine("starAni");
	}

	IEnumerator starAni(){
		yield return 0;
		StartCoroutine("onStandby");
	}

	IEnumerator onStandby(){
		string petName = "Pet" + index;
		// Random.Range with ints excludes the maximum, so the wait is 2 or 3 seconds and n is 0 or
		// 1, which picks standby half the time.
		yield return new WaitForSeconds(Random.Range(2,4));
		n = Random.Range(0,2);
		GameObject cp = GameObject.Find("CenterWindow/PetViewSprite/PetScrollView/PetGrid").GetComponent<UICenterOnChild>().centeredObject;
		curPet = cp.transform.Find("Pet");
		if(n==0&&!curPet.animation.IsPlaying("standby")){
			pet.animation.CrossFade("standby");
			// The voice plays only for the large-view copy whose Pet{index} matches the centered
			// object's name.
			if(petName == cp.name && !isSmallView){
				Sound.getInstance().Play(m_standby);
			}
			pet.animation.CrossFadeQueued("stand");
		}else{
			pet.animation.CrossFade("stand");
		}
		StartCoroutine("onStandby");
	}
}
