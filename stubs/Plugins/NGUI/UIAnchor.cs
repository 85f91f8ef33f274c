// Stand-in for NGUI's UIAnchor: keeps the container it is anchored to. Nothing is laid out on a screen here.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public GameObject container;
}
