/*
 * Unity component that logs the saved cumulative revive count once when it starts.
 */
using UnityEngine;

public class AchieveManagerTest : MonoBehaviour
{
	private int ss = 0;
	void Start()
	{
		Debug.Log("累计复活次数 :" + DataManager.instance.dataAI.resurrectionNum);
	}
	
	void Update()
	{
	}
}
