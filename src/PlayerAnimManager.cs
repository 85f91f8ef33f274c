/*
 * Records the default animation names of seven player states in Awake, skipping states the base
 * dictionary lacks. ResetAnimDict writes those defaults back through UpdateOneAnimName, and
 * ChangeOneAnimDict overrides one state's name. CrossFade plays the state in the base class, then
 * has PlayerControl match the mount animation.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  动画buffname修改建议使用接口的方式调用
/// </summary>
[AddComponentMenu("Zalrinor/Player/PlayerAnimManager")]
public class PlayerAnimManager : AnimManagerBase {
    public static PlayerAnimManager Am;

    /// <summary>
    /// 保存初始的动画名
    /// </summary>
    protected Dictionary<AnimManagerBase.EnAnimState, string> dic_initName = new Dictionary<AnimManagerBase.EnAnimState, string>();

    protected virtual void Awake()
    {
        base.Awake();
        Am = this;
        // Saving must come first, so that the reset reapplies the names read from the dictionary.
        SaveInitAnimName();
		ResetAnimDict();
    }

    /// <summary>
    /// 记录初始的动画名dictionary
    /// </summary>
    protected void SaveInitAnimName()
    {
        // Filled only while empty, so later calls keep the first recorded names.
        if (dic_initName.Count <= 0)
        {
            AnimManagerBase.EnAnimState[] tmpState = new AnimManagerBase.EnAnimState[] { AnimManagerBase.EnAnimState.Die_1, 
                AnimManagerBase.EnAnimState.Stand, 
                AnimManagerBase.EnAnimState.Jump, AnimManagerBase.EnAnimState.Run, 
                AnimManagerBase.EnAnimState.Roll_1, AnimManagerBase.EnAnimState.MoveLeft,AnimManagerBase.EnAnimState.MoveRight, };
            int count = tmpState.Length;
            for (int i = 0; i < count; i++)
            {
                AnimManagerBase.EnAnimState temp = tmpState[i];
                if (GetAnimDictionary().ContainsKey(temp))
                {
                    AnimInfo animInfo = GetAnimDictionary()[temp];
                    dic_initName.Add(temp, animInfo.animName);
                }
            }
        }
    }

    /// <summary>
    /// 通知PlayerControl播放动画
    /// </summary>
    override public void CrossFade(AnimManagerBase.EnAnimState en_state)
    {
        base.CrossFade(en_state);
        // PlayerControl.Pc must exist whenever a crossfade is requested.
        PlayerControl.Pc.ChangeMountAnimation(en_state);
    }
	
	/// <summary>
	/// 所有动画状态重置为初始动画
	/// </summary>
	public void ResetAnimDict() {
		foreach (KeyValuePair<AnimManagerBase.EnAnimState, string> st in dic_initName) {
			AnimManagerBase.EnAnimState key = st.Key;
			string value = st.Value;
			UpdateOneAnimName(key, value);
		}
	}
	
	/// <summary>
	/// 单个动画状态对应动画名修改
	/// </summary>
    public void ChangeOneAnimDict(AnimManagerBase.EnAnimState en_key, string str_value)
    {
        UpdateOneAnimName(en_key, str_value);
    }
}
