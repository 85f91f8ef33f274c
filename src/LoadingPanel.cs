/*
 * Drives the loading screen. Start stops the run music and shows a random background from the
 * contiguous textures ui/loading/BJ_0, BJ_1 and on. Progress comes either from
 * ShowLoadingProgress, as index over sum, or from the ForceToHide coroutine, which adds one step
 * per frame. Once the slider reaches 1, either path asks UIManager to hide LoadingPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[AddComponentMenu("Baba/UI/Panel/LoadingPanel")]
/// <summary>
/// 显示游戏界面的加载进度
/// </summary>
public class LoadingPanel : PanelBase
{
    /// <summary>
    /// 记录游戏加载进度
    /// </summary>
    UISlider progress;

    private static LoadingPanel instance;
    
    public LoadingPanel()
    { }

    private UITexture bg;
	private List<Texture2D> picArray = new List<Texture2D>();

    void Awake()
    {
        instance = this;
        
        bg = transform.Find("Background").GetComponent<UITexture>();

    }
    // Use this for initialization
    void Start()
    {
        progress = transform.Find("LoadingBg").GetComponent<UISlider>();

		Music.GetInstance().Stop(Music.MusicType.Run);
		setBackground ();
    }

    public static LoadingPanel GetInstance() { return instance; }

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }
	private void addPicArray(){
		// The scan stops at the first missing index, so a gap hides every later texture; at most
		// 99 are collected.
		for (int i = 0; i < 99; i++){
			string addr = "ui/loading/BJ_"+i;
			if(Resources.Load(addr)!=null){
				picArray.Add(Resources.Load(addr) as Texture2D);
			}else{
				break;
			}
		}

	}
	private void setBackground(){
		addPicArray ();
		// The int overload of Random.Range excludes the upper bound, so the index lies in
		// 0..Count-1; an empty list makes the indexing throw.
		int index = UnityEngine.Random.Range (0, picArray.Count);
		bg.mainTexture = picArray [index];
	}
	public void ShowLoadingProgress(float index,float sum,bool manuelHide = true)
    {
        // Index 3 and sum 4 set 0.75; index 4 reaches 1 and hides the panel unless manuelHide is
        // false.
        progress.value = index / sum;
        if (progress.value >= 1.0f)
        {
            if (manuelHide)
            {
                UIManager.getInstance().activePanel("LoadingPanel", false);
            }
        }
    }

    /// <summary>
    /// 强制隐藏加载界面
    /// </summary>
    public IEnumerator ForceToHide(float sum)
	{
		int processValue = 0;

		while(true){
            yield return 0;

			processValue += 1;

			// Dividing the int by the float sum keeps the fraction: with sum 60 the bar fills
			// after 60 frames.
			progress.value = processValue / sum;

            if (progress.value >= 1.0f)
			{
				processValue = 0;
                UIManager.getInstance().activePanel("LoadingPanel", false);
                yield break;
            }
        }
    }
}
