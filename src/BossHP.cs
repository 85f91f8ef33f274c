/*
 * Keeps a world-space boss health bar turned toward the main camera every frame and shows health
 * by setting the x scale of its HPLine child; getInstance returns whichever instance woke last.
 */
using UnityEngine;

public class BossHP : MonoBehaviour 
{
    private static BossHP _instance;

    Camera gameCamera;

    Transform hpLine;

    void Awake()
    {
        gameCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        hpLine = transform.Find("HPLine").GetComponent<Transform>();

        _instance = this;
        
    }

    void Update()
    {
        transform.LookAt(gameCamera.transform);
    }

    public void updateHP(float hpPercent)
    {
        // Input is clamped to 0..1 first, so 1.4 draws a full bar and -0.2 an empty one instead of
        // a mirrored one.
        if (hpPercent > 1.0f)
        {
            hpPercent = 1.0f;
        }

        if (hpPercent < 0.0f)
        {
            hpPercent = 0.0f;
        }

        Vector3 temScaleVc3 = hpLine.transform.localScale;
        temScaleVc3.x = hpPercent;
        hpLine.transform.localScale = temScaleVc3;
    }

    public static BossHP getInstance
    {
        get { return _instance; }
    }
}
