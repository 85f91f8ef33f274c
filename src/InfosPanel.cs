/*
 * Shows a short-lived info strip: activating the panel starts a coroutine that slides InfosSprite
 * in, holds it three seconds, slides it back and destroys the panel's game object. The static
 * instance refers to the panel that woke last.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Baba/UI/Panel/InfosPanel")]
/// <summary>
/// 信息提示条，机器人排名，升级，解锁角色
/// </summary>
public class InfosPanel : PanelBase {

    public static InfosPanel instance;

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{
		
	}

    /// <summary>
    /// 标准UI面板的启用功能
    /// </summary>
    public override void activePanel()
    {
        base.activePanel();
        InitInfos();
    }

    /// <summary>
    /// 标准UI面板的隐藏功能
    /// </summary>
    public override void deactivePanel()
    {
        base.deactivePanel();
        DeinitInfos();
    }

    private void InitInfos()
    {
        StartCoroutine(this.InfosEffect());

    }

	private IEnumerator InfosEffect(){
        //取得 位置控件
        TweenPosition pos = transform.Find("InfosSprite").GetComponent<TweenPosition>();

        // A TweenPosition already on the sprite keeps its own from, to and duration; only a newly
        // added one gets the slide from x -960 to 0 over 0.3 seconds.
        if (!pos)
		{
            pos = transform.Find("InfosSprite").gameObject.AddComponent<TweenPosition>();

			//修改位置相关参数
			pos.from = new Vector3(-960,0,0);
			pos.to = new Vector3(0,0,0);
			pos.duration = 0.3f;
        }
			
		pos.PlayForward();

		yield return new WaitForSeconds(3);
		
		pos.PlayReverse();

		// This wait equals the 0.3-second duration set above, so the reverse slide finishes before
		// destruction.
		yield return new WaitForSeconds(0.3f);
		
		// The whole panel object is destroyed, so each panel object shows one message.
		Destroy(gameObject);
	}

    //name = "InfosSprite"
    public void SetInfosPanalSpriteName(string spriteName)
    {
        setChildSpriteName(this.transform, "InfosSprite", spriteName);
    }

    //内部使用
    private void DeinitInfos()
    {
    }

}
