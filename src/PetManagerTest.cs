using UnityEngine;

public class PetManagerTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Needs at least two pets in the pet config.
		Debug.Log(PetManager.instance.petList[1].petConfigData.name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
