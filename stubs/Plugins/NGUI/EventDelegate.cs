// Stand-in for NGUI's EventDelegate: a call to a method with no arguments, kept in lists such as
// UIButton.onClick and run by Execute. Made from a delegate, or from a component and a method name
// (what a prefab's "onClick=@path:Component.Method" gives); a copied prefab calls its own copy's method.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;
	int mBoundId;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCallback = call;
		mTarget = call == null ? null : call.Target as MonoBehaviour;
		if (!ReferenceEquals(mTarget, null))
		{
			mMethodName = call.Method.Name;
			mBoundId = mTarget.GetInstanceID();
		}
	}

	/// <summary>The method of that name on the target, public or not, taking nothing.</summary>
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// <summary>Calls the method; a delegate whose component has been destroyed does nothing.</summary>
	public bool Execute()
	{
		if (!ReferenceEquals(mTarget, null))
		{
			if (mTarget == null) return false;
			if (mCallback == null || mBoundId != mTarget.GetInstanceID())
			{
				mCallback = Find(mTarget, mMethodName);
				mBoundId = mTarget.GetInstanceID();
			}
		}
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	static Callback Find(MonoBehaviour target, string name)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null) return (Callback)Delegate.CreateDelegate(typeof(Callback), target, m);
		}
		Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + name + "()");
		return null;
	}

	/// <summary>The same method on the same component (or, without a component, the same delegate).</summary>
	public override bool Equals(object obj)
	{
		var other = obj as EventDelegate;
		if (other == null) return false;
		if (ReferenceEquals(mTarget, null) && ReferenceEquals(other.mTarget, null)) return Equals(mCallback, other.mCallback);
		return ReferenceEquals(mTarget, other.mTarget) && mMethodName == other.mMethodName;
	}

	public override int GetHashCode() { return mMethodName == null ? 0 : mMethodName.GetHashCode(); }

	public override string ToString() { return (ReferenceEquals(mTarget, null) ? "" : mTarget.GetType().Name + ".") + mMethodName; }

	/// <summary>Runs every delegate in the list (a copy of it, so a callback may change the list).</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
			if (del != null) del.Execute();
	}

	/// <summary>Adds the callback unless the list already holds it.</summary>
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return;
		var del = new EventDelegate(callback);
		foreach (EventDelegate d in list)
			if (del.Equals(d)) return;
		list.Add(del);
	}
}
