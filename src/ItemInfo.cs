/*
 * Abstract holder of a transform and a saved position; subclasses define SetOrientation.
 */
using UnityEngine;

public abstract class ItemInfo
{
	//物体的自身变换信息
	public Transform Tranself
	{
		get;
		set;
	}

	public Vector3 Pos
	{
		get;
		set;
	}

	public abstract void SetOrientation();
}
