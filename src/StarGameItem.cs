/*
 * Star behaviour for the star mini-game. AborsbStart tweens the star to its parent's origin with
 * iTween. When the tween ends or the star touches the player body, AborsbComplete adds the star
 * through PlayerControl, updates the star count shown by MainScenePanel and deactivates the star,
 * which lets StarGameConfig unload it.
 */
using UnityEngine;
using System.Collections;

public class StarGameItem : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("playerBody"))
        {
            AborsbComplete();
            // After the star completes on touch, its tweens are cleared through PlayerControl.
            PlayerControl.Pc.ClearAllItweens(gameObject);
        }
    }

    public void AborsbStart()
    {
        // Moves in local space to (0,0,0) at speed 8; StarGameConfig has already made the player
        // body the parent, so the target is the body itself.
        Hashtable temp_tab = new Hashtable();
        temp_tab.Add("isLocal", true);
        temp_tab.Add("position", Vector3.zero);
        temp_tab.Add("speed", 8);
        temp_tab.Add("easetype", iTween.EaseType.linear);
        temp_tab.Add("oncomplete", "AborsbComplete");
        iTween.MoveTo(gameObject, temp_tab);
    }

    private void AborsbComplete()
    {
        PlayerControl.Pc.IncreaseStarEffectCall(transform, true);
        MainScenePanel.Msp.ShowCurStar((int)Game.GetInstance().CurrantStar);
        gameObject.SetActive(false);
    }
}
