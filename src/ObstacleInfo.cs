/// <summary>
/// 障碍物信息
/// </summary>
public class ObstacleInfo : ViewInfo
{
    /// <summary>
    /// 障碍物等级
    /// </summary>
    public int Level { get; set; }
}
