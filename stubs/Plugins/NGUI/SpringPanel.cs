// Stand-in for NGUI's SpringPanel: springs a panel's object to a local position over frames (in real time,
// so it works while the game is paused), shifting the panel's clipOffset back by the same amount, then
// calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = NGUITools.AddMissingComponent<SpringPanel>(go);
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		Vector3 before = transform.localPosition;
		float step = 1f - (float)System.Math.Exp(-strength * Time.unscaledDeltaTime);
		Vector3 after = before + (target - before) * step;
		bool done = (target - after).magnitude < 0.01f;
		if (done) after = target;
		transform.localPosition = after;
		if (mPanel != null)
		{
			Vector3 moved = after - before;
			mPanel.clipOffset = mPanel.clipOffset - new Vector2(moved.x, moved.y);
		}
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}
}
