/*
 * Comparison methods for ordering transforms or game objects by position, in the form List.Sort
 * accepts. Forward sorts by ascending z, Back by descending z, Right by ascending x and Left by
 * descending x. World variants use world position and Self variants use localPosition. The
 * GameObject overloads compare their transforms, and each descending version negates its ascending
 * one.
 */
using UnityEngine;
public class Sort {

	public Sort () {
	
	}

    /// <summary>
    /// Returns 1 when ta lies further along world z, -1 when it lies behind, and 0 when equal; z
    /// values 3 and 5 give -1, so ta sorts first.
    /// </summary>
    public static int SortForwardWorld (Transform ta, Transform tb) {
        if (ta.position.z > tb.position.z)
        {
            return 1;
        }
        else if (ta.position.z < tb.position.z)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    public static int SortForwardWorld(GameObject obja, GameObject objb)
    {
        return SortForwardWorld(obja.transform,objb.transform);
    }
    /// <summary>
    /// Negating reverses the order: the same z values 3 and 5 give 1, so tb sorts first.
    /// </summary>
    public static int SortBackWorld(Transform ta, Transform tb) {
        return -1 * SortForwardWorld(ta, tb);
    }
    public static int SortBackWorld(GameObject obja, GameObject objb) {

        return -1 * SortForwardWorld(obja, objb);
    }

    /// <summary>
    /// Compares localPosition z, which is measured relative to each transform's own parent.
    /// </summary>
    public static int SortForwardSelf(Transform ta, Transform tb)
    {
        if (ta.localPosition.z > tb.localPosition.z)
        {
            return 1;
        }
        else if (ta.localPosition.z < tb.localPosition.z)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    public static int SortForwardSelf(GameObject obja, GameObject objb)
    {
        return SortForwardSelf(obja.transform, objb.transform);
    }
    public static int SortBackSelf(Transform ta, Transform tb)
    {
        return -1 * SortForwardSelf(ta, tb);
    }
    public static int SortBackSelf(GameObject obja, GameObject objb)
    {

        return -1 * SortForwardSelf(obja, objb);
    }

    /// <summary>
    /// Same rule on world x: 1 when ta lies further right.
    /// </summary>
    public static int SortRightWorld(Transform ta, Transform tb)
    {
        if (ta.position.x > tb.position.x)
        {
            return 1;
        }
        else if (ta.position.x < tb.position.x)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    public static int SortRightWorld(GameObject obja, GameObject objb)
    {
        return SortRightWorld(obja.transform, objb.transform);
    }
    public static int SortLeftWorld(Transform ta, Transform tb)
    {
        return -1 * SortRightWorld(ta, tb);
    }
    public static int SortLeftWorld(GameObject obja, GameObject objb)
    {

        return -1 * SortRightWorld(obja, objb);
    }

    /// <summary>
    /// Same rule on local x, relative to each transform's parent.
    /// </summary>
    public static int SortRightSelf(Transform ta, Transform tb)
    {
        if (ta.localPosition.x > tb.localPosition.x)
        {
            return 1;
        }
        else if (ta.localPosition.x < tb.localPosition.x)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    public static int SortRightSelf(GameObject obja, GameObject objb)
    {
        return SortRightSelf(obja.transform, objb.transform);
    }
    public static int SortLeftSelf(Transform ta, Transform tb)
    {
        return -1 * SortRightSelf(ta, tb);
    }
    public static int SortLeftSelf(GameObject obja, GameObject objb)
    {

        return -1 * SortRightSelf(obja, objb);
    }
}
