/*
 * Projectile motion: enable() records the start position and a launch velocity in the XY plane
 * from speed and angle. Each Update then places the object on the parabola, plus a rightward
 * offset of one frame's deltaTime, until it would go below y 0.
 */
using UnityEngine;

public class Jump : MonoBehaviour 
{
    public float float_speed;
    public float float_angle;
    public float float_g;

    float last_t;
    float cur_t;
    protected Vector3 g = Vector3.zero;
    protected Vector3 speed = Vector3.zero;
    protected Vector3 orgin_position = Vector3.zero;
    protected Vector3 old_position = Vector3.zero;
    protected Vector3 last_position = Vector3.zero;
    protected bool inited = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (inited)
        {
            cur_t += Time.deltaTime;

            float t = cur_t;

            // Gravity is subtracted, so a positive float_g pulls down; for example, speed 10 at 30
            // degrees gives a velocity of (8.66, 5, 0).
            Vector3 pos = orgin_position + speed * t - 0.5f * g * t * t;

            pos += Vector3.right * Time.deltaTime;

            if (pos.y < 0)
            {
                pos.y = 0;
                inited = false;
            }else
                transform.position = pos;               
        }
	}

    public void enable()
    {
        speed = new Vector3(float_speed * Mathf.Cos(Mathf.Deg2Rad * float_angle), float_speed * Mathf.Sin(Mathf.Deg2Rad * float_angle), 0);

        g.y = float_g;

        cur_t = 0;
        last_t = 0;
        orgin_position = transform.position;
        old_position = orgin_position;
        inited = true;              
    }
}
