/*
 * Returns the world positions of the assigned waypoint transforms and, in the editor, draws them
 * as a yellow line and a red iTween path.
 */
using UnityEngine;

public class PathInfo : MonoBehaviour {

    public Transform[] tf_paths;
	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// Builds a new array on each call. It returns null only when tf_paths is unassigned, and an
    /// empty array when tf_paths is empty.
    /// </summary>
    public Vector3[] GetPathsPosition()
    {
		float basez = transform.parent != null ? transform.parent.position.z : transform.position.z;
        if (tf_paths != null)
        {
            Vector3[] tempVec = new Vector3[tf_paths.Length];
            for (int i = 0; i < tf_paths.Length; i++)
            {
                tempVec[i] = tf_paths[i].position;
            }
            return tempVec;
        }
        return null;
    }

	// Update is called once per frame
	void Update () {

	}

    void OnDrawGizmos()
    {
        if (tf_paths != null && tf_paths.Length > 0)
        {
            iTween.DrawLine(tf_paths, Color.yellow);
            iTween.DrawPath(tf_paths, Color.red);
        }
    }
}
