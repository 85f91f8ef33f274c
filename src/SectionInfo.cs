using UnityEngine;

/// <summary>
/// 区域信息
/// </summary>
/// <typeparam name="T">可脱离对象池的优化对象类型</typeparam>
public class SectionInfo<T> where T : IOptimize
{
    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="partType">物件类型</param>
    /// <param name="type">区域类型</param>
    /// <param name="obj">区域</param>
    /// <param name="optimize">优化数据</param>
    public SectionInfo(PartType partType, SectionType type, GameObject obj, T optimize)
    {
        // The values are stored as given. SectionAnchor is not set here and keeps its default
        // until assigned.
        PartType = partType;
        SectionType = type;
        Section = obj;
        Optimize = optimize;
    }

    /// <summary>
    /// 物件类型
    /// </summary>
    public PartType PartType { get; set; }

    /// <summary>
    /// 区域类型
    /// </summary>
    public SectionType SectionType { get; set; }

    /// <summary>
    /// 区域
    /// </summary>
    public GameObject Section { get; set; }

    /// <summary>
    /// 优化数据
    /// </summary>
    public T Optimize { get; set; }

    /// <summary>
    /// 区域锚点
    /// </summary>
    public SectionAnchor SectionAnchor { get; set; }
}
