/*
 * Serves as the base for mount models attached to the player's body. After the model is parented,
 * InitMountInfo starts its idle clip, lets the subclass remap the player's animations, resets the
 * timers, registers the model with PlayerControl and plays an entry voice chosen by object name.
 * Each LateUpdate then slides the mount from z offset -20 and a low height up to targetPos over
 * 0.77 s, correcting for the rig's heights and scale. GoJump turns the path transforms into jump
 * waypoints pinned to the player's line.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Zalrinor/Item/Props/PropsMountBase")]
public class PropsMountBase : ItemBase
{
    #region 声明

    public Transform[] path;
    public Vector3[] points
    {
        get;
        set;
    }

    protected float totalTime_f = 0;
    protected float passTime_f = 0;
    protected float beginHeight_f = 0;
    protected float topHeight_f = 0;
    protected float frontZ_f = 0;
    protected Transform parent_tran;
    protected Transform parParent_tran;
    protected Transform parParParent_tran;
    protected Transform self_tran;
    protected bool isFinish_b = false;
    public float upV_y_f = 6;
    protected float scaleHeight_f = 1.0f;
    protected float scaleWidth_f = 1.0f;

    protected string m_soundName_str = null;

    public Vector3 targetPos;

    #endregion


    #region 方法

    protected override void Awake()
    {
        base.Awake();
        Obj = gameObject;

        // path must be assigned before Awake, and points gets one slot per path transform, which
        // GoJump indexes in step.
        points = new Vector3[path.Length];
    }

    protected virtual void initBaseInfo()
    {
        parent_tran = PlayerControl.Pc.PlayerBody;
        scaleWidth_f = parent_tran.localScale.x;
        scaleHeight_f = parent_tran.localScale.y;
        parParent_tran = PlayerControl.Pc.PlayerRigid;
        parParParent_tran = PlayerControl.Pc.Player;
        self_tran = transform;

        // 0.7 × 1.1 gives 0.77 s for the entry slide.
        totalTime_f = animScale_f * animTime_f;
        passTime_f = 0;
        beginHeight_f = 1.5f;
        topHeight_f = 1.6f;
        frontZ_f = -20;

        Vector3 vec3 = self_tran.localPosition;
        vec3.Set(0, self_tran.localPosition.y, frontZ_f);
        // The heights follow PlayerBody's y scale, so scale 2 gives 3 and 3.2, while frontZ_f is
        // not scaled.
        beginHeight_f = beginHeight_f * scaleHeight_f;
        topHeight_f *= scaleHeight_f;

        isFinish_b = false;
        isThrow_b = false;
    }

    #endregion
    public static float animScale_f
    {
        get
        {
            return 0.7f;
        }
    }

    public static float animTime_f
    {
        get
        {
            return 1.1f;
        }
    }

    public void InitMountInfo()
    {
        PlayAnimation();
        ChangePlayerAnimDict();
        PlayerAnimManager.Am.CrossFade(AnimManagerBase.EnAnimState.Stand);
        // This must run before the first LateUpdate: with totalTime_f still 0, the first frame's
        // percentage is infinite and the mount snaps straight to targetPos.
        initBaseInfo();
        PlayerControl.Pc.SetPropsMountObj(Obj, true, false);
        StartPlaySound();
    }

    //播放动作坐骑进入音效
    public void StartPlaySound()
    {
        // The first matching name wins, and a name that matches none leaves the sound unset so no
        // coroutine starts.
        if (name.Contains("child_anjila"))
        {
            m_soundName_str = "voice_wangdao_anjila";
        }
        else if (name.Contains("child_haimi"))
        {
            m_soundName_str = "voice_xiaozhi_haimi";
        }
        else if (name.Contains("child_tiantian"))
        {
            m_soundName_str = "voice_liangge_tiantian";
        }

        if (m_soundName_str != null)
        {
            // Starting the coroutine by string needs the method's exact name.
            StartCoroutine("startPlaySound");
        }
    }

    IEnumerator startPlaySound()
    {
        yield return new WaitForSeconds(0.5f);
        // The 0.5 s wait delays the voice after mounting.
        Sound.getInstance().Play(m_soundName_str, 1.0f, false, true);
    }

    /// <summary>
    /// 在子类中重写动作
    /// </summary>
    protected virtual void PlayAnimation()
    {
        animation["block_1"].wrapMode = WrapMode.Loop;
        animation.CrossFade("block_1");
    }
    //抛掷完成
    protected void ThrowComplete()
    {
        SceneControl.Instance.UnLoadResObject(Obj, Obj.name);
    }

    void LateUpdate()
    {
        // Motion stops for good once the mount is finished or thrown, until initBaseInfo clears
        // both flags.
        if (isFinish_b || isThrow_b)
        {
            return;
        }

        passTime_f += Time.deltaTime;
        float f_percent = passTime_f / totalTime_f;
        if (f_percent >= 1)
        {
            isFinish_b = true;

            self_tran.localPosition = targetPos;

            finishEffectCallback();
        }
        else
        {
            // Worked example: at 0.5 and scale 1 the height is 1.55. With PlayerRigid at local y
            // 0.5 and Player at 0 it becomes 1.05, and then targetPos.y is added.
            float currHeight_f = f_percent * (topHeight_f - beginHeight_f) + beginHeight_f;
            // Subtracting both ancestors' local heights and dividing by the body scale expresses
            // the height in PlayerBody's local space.
            currHeight_f -= parParent_tran.localPosition.y + parParParent_tran.localPosition.y;
            currHeight_f /= scaleHeight_f;
            currHeight_f += targetPos.y;

            // z eases from frontZ_f to zero offset, so at 0.5 it is -10 plus targetPos.z.
            float temp_z_f = frontZ_f * (1.0f - f_percent) + targetPos.z;
            self_tran.localPosition = new Vector3(targetPos.x, currHeight_f, temp_z_f);

        }
    }

    protected void finishEffectCallback()
    {

    }

    /// <summary>
    /// 子类实现
    /// </summary>
    protected virtual void ChangePlayerAnimDict()
    {
    }

    /// <summary>
    ///子类实现
    /// </summary>
    /// <param name="en_state"></param>
    public virtual void ChangeAnimation(AnimManagerBase.EnAnimState en_state)
    {

    }

    void OnDrawGizmos()
    {
        // Draws the jump path in the editor.
        iTween.DrawLine(path, Color.yellow);
        iTween.DrawPath(path, Color.red);
    }

    /// <summary>
    /// get all the jump way point
    /// </summary>
    public void GoJump()
    {
        // An empty path returns early, leaving points as they were.
        if (path.Length < 1)
        {
            return;
        }
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = path[i].position;
        }
        for (int i = 0; i < points.Length; i++)
        {
            switch (Game.GetInstance().moveAxis)
            {
                case MoveAxis.Forword:
                case MoveAxis.Back:
                    // Forward and back pin x, and left and right pin z, to the player's position,
                    // so every waypoint lines up with the player across the run direction.
                    points[i].x = PlayerControl.Pc.Player.position.x;
                    break;
                case MoveAxis.Left:
                case MoveAxis.Right:
                    points[i].z = PlayerControl.Pc.Player.position.z;
                    break;
                default:
                    break;
            }
        }

    }

    public float getUpYSpeed()
    {
        return upV_y_f;
    }

    public Vector3[] GetPathsPosition()
    {
        // Returns fresh world positions straight from path, without GoJump's pinning, and gives
        // null only when points is unset.
        if (points != null)
        {
            Vector3[] paths = new Vector3[path.Length];
            for (int i = 0; i < path.Length; i++)
            {
                paths[i] = path[i].position;
            }
            return paths;
        }
        return null;
    }
}
