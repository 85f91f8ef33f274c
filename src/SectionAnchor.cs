/*
 * Finds three named anchor children (End, EndLeft, EndRight) of a section and copies the position
 * of one of them into SceneControl.Instance.AnchorPos on request. Subclasses can rebind an anchor
 * to a differently named child through ModifyAnchorInfos.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 拐角等区域内使用的建议定位
/// </summary>
public class AnchorInfo
{
    public AnchorInfo(string newName)
    {
        Name = newName;
    }

    public string Name { get; set; }
    /// <summary>
    /// Stays null when no child named Name exists.
    /// </summary>
    public Transform Trans { get; set; }
}

public class SectionAnchor : MonoBehaviour
{
    public enum Anchor
    {
        End = 0,
        EndLeft,
        EndRight,
    }

    protected Dictionary<Anchor, AnchorInfo> AnchorInfos = new Dictionary<Anchor, AnchorInfo>();

    protected virtual void Awake()
    {
        InitAnchorName();
    }

    private void InitAnchorName()
    {
        // Add throws if a key is already present, so this must not run twice on one component.
        AnchorInfos.Add(Anchor.End, new AnchorInfo("End"));
        AnchorInfos.Add(Anchor.EndLeft, new AnchorInfo("EndLeft"));
        AnchorInfos.Add(Anchor.EndRight, new AnchorInfo("EndRight"));

        // Only the stored AnchorInfo objects change here, not the dictionary itself, so iterating
        // Keys while assigning is allowed.
        foreach (var anchor in AnchorInfos.Keys)
        {
            Transform p_childT = transform.FindChild(AnchorInfos[anchor].Name);
            if (!p_childT)
            {
                p_childT = null;
                continue;
            }

            AnchorInfos[anchor].Trans = p_childT;
        }
    }

    public void SetSectionAnchor(Anchor anchorType)
    {
        // Needs the anchor's child to have been found; otherwise Trans is null at this point.
        SceneControl.Instance.AnchorPos = AnchorInfos[anchorType].Trans.position;
    }

    protected virtual void ModifyAnchorInfos(Anchor anchor, string newName)
    {
        // If newName is not a child, the existing name and transform are kept.
        Transform p_childT = transform.FindChild(newName);
        if (!p_childT)
        {
            return;
        }

        AnchorInfos[anchor].Name = newName;
        AnchorInfos[anchor].Trans = p_childT;
    }

    void OnDestroy()
    {
        AnchorInfos.Clear();
    }
}
