using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every screen that UIManager opens: UIManager calls activePanel when the panel is shown and
/// deactivePanel when it is closed, and destroys a closed panel unless isPersisten is set.
/// </summary>
public class PanelBase : MonoBehaviour
{
	// Kept (only hidden) when closed.
	public bool isPersisten = false;
	// A modal panel, closed by UIManager.deactiveAllModelPanel.
	public bool isModel = false;

	public virtual void activePanel()
	{
	}

	public virtual void deactivePanel()
	{
	}

	// The panel was hidden by UIManager.pushPanel.
	public virtual void onPush()
	{
	}

	// The panel was shown again by UIManager.popPanel.
	public virtual void onPop()
	{
	}

	// Destroys every child of parent; they are detached first so the parent is empty at once.
	public static void clearListChildGameObjects(Transform parent)
	{
		var children = new System.Collections.Generic.List<Transform>();
		foreach (Transform child in parent)
			children.Add(child);
		foreach (var child in children)
		{
			child.parent = null;
			Destroy(child.gameObject);
		}
	}

	// Instantiates the prefab at prefabPath under parent, named name.
	public static GameObject addChildGameObject(Transform parent, string prefabPath, string name)
	{
		var prefab = Resources.Load(prefabPath) as GameObject;
		if (prefab == null)
			return null;
		var go = Instantiate(prefab) as GameObject;
		go.name = name;
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}

	// Sets the sprite name of the UISprite on the child of parent with that name.
	public static void setChildSpriteName(Transform parent, string child, string value)
	{
		var t = parent.Find(child);
		if (t == null)
			return;
		var sprite = t.GetComponent<UISprite>();
		if (sprite != null)
			sprite.spriteName = value;
	}
}
