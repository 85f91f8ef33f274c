/*
 * On click, scrolls the enclosing list so that the clicked object comes to the centre. It uses an
 * enclosing UICenterOnChild when there is one, and otherwise springs a clipped panel there.
 */
using UnityEngine;

public class CharacterCenterOnClick : MonoBehaviour
{
    void OnClick()
    {
        UICenterOnChild tco = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        UIPanel sv = NGUITools.FindInParents<UIPanel>(gameObject);

        if (tco != null)
        {
            // A UICenterOnChild that exists but is disabled blocks the fallback, so nothing moves.
            if (tco.enabled) tco.CenterOn(transform);
        }
        else if (sv != null && sv.clipping != UIDrawCall.Clipping.None)
        {

            UIScrollView ui_sv = sv.GetComponent<UIScrollView>();

            // The clicked object's position in the panel's local space, negated, is the target the
            // panel springs to. Axes the scroll view cannot move keep their current value.
            Vector3 panelCenter = -sv.cachedTransform.InverseTransformPoint(transform.position);
            if (!ui_sv.canMoveHorizontally) panelCenter.x = sv.cachedTransform.localPosition.x;
            if (!ui_sv.canMoveVertically) panelCenter.y = sv.cachedTransform.localPosition.y;

            SpringPanel.Begin(sv.cachedGameObject, panelCenter, 6);

        }
    }
}
