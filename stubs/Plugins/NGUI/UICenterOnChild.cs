// Stand-in for NGUI's UICenterOnChild and UICenterOnClick. Put on a scroll view's grid: it picks the
// active child nearest to the centre of the panel's clip region and springs the panel so that child sits
// in the centre, then calls onFinished. UICenterOnClick centres on the child that is tapped.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;

	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void OnEnable() { Recenter(); }

	/// <summary>Centres on the active child nearest to the panel's centre.</summary>
	public void Recenter()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		Vector3 centre = panel != null ? panel.worldCenter : transform.position;
		Transform nearest = null;
		float best = float.MaxValue;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeInHierarchy) continue;
			float d = (child.position - centre).sqrMagnitude;
			if (d < best) { best = d; nearest = child; }
		}
		if (nearest != null) CenterOn(nearest);
		else mCenteredObject = null;
	}

	/// <summary>Springs the panel so the target sits at the centre of its clip region.</summary>
	public void CenterOn(Transform target)
	{
		if (target == null) return;
		mCenteredObject = target.gameObject;
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null)
		{
			if (onFinished != null) onFinished();
			return;
		}
		Transform pt = panel.transform;
		Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(panel.worldCenter);
		UIScrollView scrollView = panel.GetComponent<UIScrollView>();
		if (scrollView != null)
		{
			if (!scrollView.canMoveHorizontally) offset.x = 0f;
			if (!scrollView.canMoveVertically) offset.y = 0f;
		}
		offset.z = 0f;
		SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
	}
}

public class UICenterOnClick : MonoBehaviour
{
	void OnClick()
	{
		UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
		if (center != null && center.enabled) center.CenterOn(transform);
	}
}
