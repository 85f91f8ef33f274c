using UnityEngine;

/// <summary>
/// The bonus star flight, added to playerRigid when it begins and removed when it ends. The star
/// game task/stargame/stargame001 is hung on the player's root and the rigid rises through it at
/// upSpeed_f, so StarGameConfig brings out its stars as they come near and the player collects
/// them; above the highest star the flight ends and the player falls back to the road.
/// </summary>
public class FlyUpGetStarControl : MonoBehaviour
{
	private float upSpeed_f = 8f;
	private float overTop_f = 2f;
	private float topHeight_f;
	private StarGameConfig starGame;

	void Start()
	{
		GameObject go = SceneControl.Instance.LoadResObject("task/stargame", "stargame001");
		Transform tran = go.transform;
		tran.parent = PlayerControl.Pc.Player;
		tran.localPosition = Vector3.zero;
		tran.localEulerAngles = Vector3.zero;
		// SceneControl.LoadPlayer gave the pooled copy its StarGameConfig; a new copy needs one.
		starGame = NGUITools.AddMissingComponent<StarGameConfig>(go);
		// The star slots are sorted by height, the highest last.
		topHeight_f = starGame.starPos_vec3s[starGame.starPos_vec3s.Count - 1].pos.y + overTop_f;
	}

	void Update()
	{
		Vector3 pos = transform.localPosition;
		pos.y += upSpeed_f * Time.deltaTime;
		transform.localPosition = pos;
		if (pos.y > topHeight_f)
		{
			starGame.PopAllStar();
			PlayerControl.Pc.AfterExitFlyUp();
			Destroy(this);
		}
	}
}
