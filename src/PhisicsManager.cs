/*
 * Lazily created singleton that turns a run speed into jump gravity and launch speed, and a
 * gravity into a fall speed.
 */
using UnityEngine;

/// <summary>
/// 动力学公式管理类
/// </summary>

public class PhisicsManager {

    private static PhisicsManager Instance;

    private PhisicsManager()
    {
        
    }

    public static PhisicsManager GetInstance()
    {
        if (Instance == null)
        {
            Instance = new PhisicsManager();
        }
        return Instance;
    }

    public float GetUpSpeed(float speed, ref float gravity_f)
    {
        // For example, speed 10 gives airTime 0.7784, H ≈ 23.34, gravity -23.34 and upSpeed ≈
        // 9.08; the apex H·airTime²/8 is always 14.14/8 ≈ 1.77.
        float airTime = -0.0006f * speed * speed + 0.8384f;

        float H = 14.14f / (airTime * airTime);

        gravity_f = -H;

        float upSpeed = H * airTime / 2;
        return upSpeed;
    }

    public float GetDownSpeed(float gravity_f)
    {
        float downSpeed = (3.6f - gravity_f * 0.04f) / 0.4f;
        return downSpeed;
    }
}
