/*
 * Turn path for a section. Start builds an ordered array of path point transforms through
 * SceneControl.TransSortPath, honouring isReverse. Turn runs on player entry or when TurnForkLogic
 * calls it, and hands that path to the player.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Baba/SectionLogic/TurnRelativeLogic")]
public class TurnRelativeLogic : MonoBehaviour
{
    public bool isOneWay;
    public bool isReverse;
    Transform[] transArray;
    List<Transform> translist = new List<Transform>();

    void Start()
    {
        SceneControl.TransSortPath("p",translist,ref transArray,isReverse,transform,false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("playerBody"))
	    {
            Turn();
        }
    }

    public void Turn()
    {
        if (isOneWay)//单向转弯
        {
                // Only ever sets the flag to true here.
                PlayerControl.Pc.isOneWay = true;
        }

        // The last two points define the new forward axis, so the path needs at least two points.
        Vector3 from = transArray[transArray.Length - 2].position;
        Vector3 to = transArray[transArray.Length - 1].position;

        SceneControl.Instance.CaculateAxis(to, from);//重新计算正方向
        PlayerControl.Pc.GameTurnEvent(transArray);
        // Marks this section's root as current after the turn.
        SceneControl.Instance.SetCurrentSection(transform.root.position);
    }
}
