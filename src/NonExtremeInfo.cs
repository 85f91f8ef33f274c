/*
 * Builds a one-line text for logging: it always includes ViewName, then either ObstacleName or,
 * when ObstacleName is null or empty, a fixed placeholder text.
 */
using System.Text;

/// <summary>
/// 非极限赛道信息
/// </summary>
public class NonExtremeInfo
{
    /// <summary>
    /// 视图名称
    /// </summary>
    public string ViewName { get; set; }

    /// <summary>
    /// 障碍物名称
    /// </summary>
    public string ObstacleName { get; set; }

    /// <summary>
    /// 数据
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("    ObstacleObjName:").Append(ViewName);
        // Checking both null and empty means a missing name and a blank name give the same output.
        if (ObstacleName == string.Empty || ObstacleName == null)
        {
            builder.Append("    ViewObjName:").Append("为空！");
        }
        else
        {
            builder.Append("    ObstacleObjName:").Append(ObstacleName);
        }

        return builder.ToString();
    }
}
