/*
 * Fork trigger with two TurnRelativeLogic branches. When the player body enters, it turns along
 * the left branch if the body's local x is at most 0 and along the right branch otherwise. It then
 * handles the section change the way a straight section does and deactivates itself.
 */
using UnityEngine;

[AddComponentMenu("Baba/SectionLogic/TurnForkLogic")]
public class TurnForkLogic : MonoBehaviour
{
    TurnRelativeLogic left = null;
    TurnRelativeLogic right = null;

    void Start ()
        {
            // Only active children are searched. A relative whose parent is named left, in any
            // letter case, becomes left; every other relative becomes right, and if several match,
            // the last one wins.
            TurnRelativeLogic[] relatives = transform.GetComponentsInChildren<TurnRelativeLogic>(false);
            foreach (TurnRelativeLogic relative in relatives)
            {
                if (relative.transform.parent.name.ToLower().Equals("left"))
                {
                    left = relative;
                }
                else
                {
                    right = relative;
                }
            }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!other.gameObject.name.Equals("playerBody"))
        {
            return;
        }

        // An x of exactly 0 picks the left branch.
        if (PlayerControl.Pc.PlayerBody.localPosition.x <= 0)
        {
            left.Turn();
        }
        else
        {
            right.Turn();
        }

        Vector3 angle = transform.root.eulerAngles;

        if (SceneControl.Instance.GetSectionType(transform.root.name) != SectionType.Straight)
        {
            SceneControl.Instance.HidePreSection(); //清理当前片区的前置内容
        }
        SceneControl.Instance.SectionWithSpeedParser(angle);

        gameObject.SetActive(false);

    }
}
