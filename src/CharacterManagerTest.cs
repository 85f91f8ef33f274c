/*
 * Logs the name of the character at index 1 when the component starts, so the list needs at least
 * two entries.
 */
using UnityEngine;

public class CharacterManagerTest : MonoBehaviour {
	
	void Start()
	{
		Debug.Log("角色名字" + CharacterManager.instance.characterList[1].characterConfigData.name);
	}

	void Update()
	{
	}
}
