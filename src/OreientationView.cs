/*
 * Collects a track section's view children, keeping the one named NewMapArrow aside and hidden and
 * sorting the rest with Sort.SortForwardSelf. Start hides every view. SetActive shows or hides
 * them all together, SetNewMapArrow toggles the arrow when one was found, and OnDestroy drops both
 * references.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Zalrinor/OreientationObstacle/OreientationView")]
public class OreientationView : MonoBehaviour, IOptimize {

	private GameObject newMapArrow;
	private List<GameObject> viewList = new List<GameObject>();
	
	void Start() {
		InitOrientations();
	}
	
	public void InitOrientations() {
		Transform tranform = transform;
		int orientationCount = tranform.childCount;
		for (int i = 0; i < orientationCount; i++) {
			GameObject gameObject = tranform.GetChild(i).gameObject;
			if (gameObject.name.Equals("NewMapArrow")) {
				newMapArrow = gameObject;
				gameObject.SetActive(false);
				continue;
			}
			viewList.Add(gameObject);
		}
		viewList.TrimExcess();
		viewList.Sort(Sort.SortForwardSelf);
		SetActive(false);
	}
	
	
	public void SetActive(bool active) {
		int count = viewList.Count;
		for (int i = 0; i < count; i++) {
			viewList[i].SetActive(active);
		}
	}
	
	public void SetNewMapArrow(bool active) {
		if (newMapArrow == null) {
			return;
		}
		newMapArrow.SetActive(active);
		
	}
	
	public void OnDestroy() {
		viewList.Clear();
		newMapArrow = null;
	}
}
