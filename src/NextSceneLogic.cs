/*
 * When the player body enters, calls SetSceneName(-1) and StartGame on SceneControl, then plays
 * the new-map voice.
 */
using UnityEngine;

public class NextSceneLogic : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		if (!other.gameObject.name.Equals("playerBody")) {
			return;
		}
		SceneControl.Instance.SetSceneName(-1);
		SceneControl.Instance.StartGame();
		Sound.getInstance().Play("voice_newmap", 1f, false, true);
	}
}
