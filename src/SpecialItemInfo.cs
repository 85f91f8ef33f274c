/*
 * Places an item at its stored position and Euler angles, and shows it if hidden.
 */
using UnityEngine;

/// <summary>
/// 特殊物件信息
/// </summary>
public class SpecialItemInfo : ItemInfo
{
    /// <summary>
    /// 欧拉角
    /// </summary>
    public Vector3 Eulur { get; set; }
    
    /// <summary>
    /// 设置姿态
    /// </summary>
    public override void SetOrientation()
    {
        Tranself.position = this.Pos;
        Tranself.eulerAngles = this.Eulur;

        // The activeSelf check avoids a redundant SetActive call on objects already shown.
        if (!Tranself.gameObject.activeSelf)
        {
            Tranself.gameObject.SetActive(true);
        }
    }

    public override string ToString()
    {
        return string.Concat(Tranself.name, "  ", Pos, "   ", Eulur);
    }
}
