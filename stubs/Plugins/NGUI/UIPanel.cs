// Stand-in for NGUI's UIPanel and UIDrawCall.Clipping: a panel keeps its alpha, depth, clipping and
// clipOffset (the centre of its clip region, moved when a scroll view scrolls); nothing is drawn.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }

	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

	/// <summary>The centre of the clip region, in world space.</summary>
	internal Vector3 worldCenter { get { return transform.TransformPoint(new Vector3(mClipOffset.x, mClipOffset.y, 0f)); } }
}

public class UIDrawCall
{
	public enum Clipping { None, SoftClip }
}
