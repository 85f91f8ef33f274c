// Stand-in for NGUI's NGUITools: the helpers the game calls (FindInParents, AddMissingComponent,
// FindCameraForLayer, BringForward).
using UnityEngine;

public static class NGUITools
{
	/// <summary>The first T on the object or one of its parents.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : go.GetComponentInParent<T>();
	}

	public static T AddMissingComponent<T>(GameObject go) where T : Component
	{
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	/// <summary>The active camera that draws the given layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera cam in Camera.allCameras)
			if (cam.enabled && (cam.cullingMask & mask) != 0) return cam;
		return null;
	}

	/// <summary>Raises the object's panels above every other panel, keeping their order among themselves.</summary>
	public static void BringForward(GameObject go)
	{
		UIPanel[] own = go.GetComponentsInChildren<UIPanel>(true);
		if (own.Length == 0) return;
		int top = int.MinValue;
		foreach (UIPanel p in Object.FindObjectsOfType(typeof(UIPanel)))
			if (!p.transform.IsChildOf(go.transform) && p.depth > top) top = p.depth;
		if (top == int.MinValue) return;
		int lowest = int.MaxValue;
		foreach (UIPanel p in own) lowest = Mathf.Min(lowest, p.depth);
		int shift = top + 1 - lowest;
		if (shift <= 0) return;
		foreach (UIPanel p in own) p.depth += shift;
	}
}
