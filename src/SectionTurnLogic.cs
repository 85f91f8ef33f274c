/*
 * When the player body enters this turn trigger, it hides the previous section through
 * SceneControl and deactivates the trigger, so it fires once.
 */
using UnityEngine;

public class SectionTurnLogic : MonoBehaviour
{
    /// <summary>
    /// 进入转弯片区
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name.Equals("playerBody"))
        {
            Vector3 angle = transform.root.eulerAngles;

            SceneControl.Instance.HidePreSection();

            gameObject.SetActive(false);
        }
    }
}
