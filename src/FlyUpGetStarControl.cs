using UnityEngine;

/// <summary>
/// The bonus star flight, added to playerRigid when it begins and removed when it ends.
/// </summary>
public class FlyUpGetStarControl : MonoBehaviour
{
}
