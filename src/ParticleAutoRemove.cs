/*
 * On every enable, plays the attached ParticleSystem if there is one and restarts a 2.5 s timer.
 * When the timer ends, SceneControl unloads the effect under its transform name.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 自动销毁的特效脚本
/// </summary>
[AddComponentMenu("Zalrinor/Item/Props/PropsBase")]
public class ParticleAutoRemove : MonoBehaviour {
	private void OnEnable()
	{
		ParticleSystem partiSys = gameObject.GetComponent<ParticleSystem>();
		if(partiSys)
			partiSys.Play();
		// Stopping by name first means that each enable starts a fresh 2.5 s wait.
		StopCoroutine("RemoveSelfAuto");
		StartCoroutine("RemoveSelfAuto");
	}
	IEnumerator RemoveSelfAuto()
	{
		yield return new WaitForSeconds(2.5f);
		SceneControl.Instance.UnLoadParticeResEffect(gameObject,transform.name);
	}
}
