using UnityEngine;

/// <summary>
/// The machine gun of the Attack power-up, on playerBody while it lasts.
/// </summary>
public class BulletControl : MonoBehaviour
{
	// Stops firing.
	public void CloseTimer()
	{
	}

	// A bullet broke an obstacle at hit.
	public void OnChangeEffectLenght(Vector3 hit)
	{
	}
}
