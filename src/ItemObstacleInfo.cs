/*
 * Obstacle entry that stores an ObstacleType and puts its transform back at Pos whenever the two
 * differ.
 */
using UnityEngine;

public class ItemObstacleInfo : ItemInfo {
	
	public ObstacleType Type {
		get;
		set;
	}
	
    public override void SetOrientation() {
        if (Tranself.localPosition != Pos) {
            Tranself.localPosition = Pos;
        }
    }
}
