/*
 * Trigger on a straight section. On each accepted player entry, it hides the previous section if
 * this root is not of type Straight, then passes the root's Euler angles to
 * SceneControl.SectionWithSpeedParser.
 */
using UnityEngine;

/// <summary>
/// 直线型片区(直道或过渡等)
/// </summary>
[AddComponentMenu("Baba/SectionLogic/SectionStraigtLogic")]
public class SectionStraigtLogic : MonoBehaviour
{
    /// <summary>
    /// Starts at -10, so the first entry always passes the 1.2 second gap check.
    /// </summary>
    private float beforeTime_f = -10.0f;
    void OnTriggerEnter(Collider other)
    {
        float nowTime_f = Time.time;
        if (other.gameObject.name.Equals("playerBody") && (nowTime_f - beforeTime_f) > 1.2f)
        {
            Vector3 angle = transform.root.eulerAngles;

            if (SceneControl.Instance.GetSectionType(transform.root.name) != SectionType.Straight)
            {
                SceneControl.Instance.HidePreSection(); //清理当前片区的前置内容
            }
            SceneControl.Instance.SectionWithSpeedParser(angle);

            beforeTime_f = nowTime_f;

            // Deactivates the trigger, so it fires once until it is reactivated.
            gameObject.SetActive(false);
        }
    }
}
