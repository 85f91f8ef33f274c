/*
 * Trigger at a section's entrance. When the player body enters, it marks the section root as
 * current. When the body leaves, it hides the previous section and then either starts a pending
 * boss fight or, if SceneControl allows it, enters the fly-up star stage.
 */
using UnityEngine;

/// <summary>
/// 区域入口
/// </summary>
public class SectionBeginLogic : MonoBehaviour
{
    /// <summary>
    /// 激活当前片区
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        // Nothing happens while a boss is present.
        if (!other.gameObject.name.Equals("playerBody") || BossControl.BC != null)
        {
            return;
        }

        SceneControl.Instance.SetCurrentSection(transform.root.position);
    }

    /// <summary>
    /// One-shot flag, cleared as soon as the boss fight starts.
    /// </summary>
    public bool m_bWillBoss = false;

    /// <summary>
    /// 清理前置片区
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("playerBody"))
        {
            SceneControl.Instance.HidePreSection(); //清理当前片区的前置内容
            if (PlayerControl.Pc && m_bWillBoss)
            {
                m_bWillBoss = false;
                PlayerControl.Pc.OnBeginBossFright();
            }
            else
            {
                // Reached when no boss fight was started on this exit; the fly-up stage is still
                // skipped while a boss exists.
                if (SceneControl.Instance.FlyUpGetStarCondition())
                {
                    if (BossControl.BC != null)
                    { return;}
                    SceneControl.Instance.FlyUpGetStarEnter();
                }
            }
        }
        
    }
}
