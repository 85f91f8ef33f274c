/*
 * Each frame on Android it checks for the back key, which reads as Escape. While a run is active
 * it pauses the game; otherwise it opens the exit panel, unless a result, death, timer or loading
 * panel is showing.
 */
using UnityEngine;

/*
 * 安卓tvSDK关于回退键的需求已经在Android工程中处理
 * unity中没有退出回退按键事件，在运行过程中按下回退按键，仍然可以正常游戏
 * run中按下回退按键，暂停游戏
 * UI中按下需要回退处理的panel关闭切换到之前的panel(此功能需UI框架中处理)
 */ 
 
public class ReturnKeyCallback : MonoBehaviour
{
    public bool isRunning_b { get; set; }

    static ReturnKeyCallback instance = null;

    void Awake()
    {
        // The last instance to wake becomes the static target for setIsRunning.
        instance = this;
    }

    public static void setIsRunning(bool state_b) 
    {
        // With no instance awake yet, the call is silently dropped.
        if (instance)
        {
            instance.isRunning_b = state_b;
        }
    }

    void Update()
    {
        bool backPressed = false;
        // Other platforms never set backPressed, so Update does nothing there.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backPressed = true;
            }
        }

        if(backPressed)
        {
            //结算页面存在不处理回退
            if(UIManager.getInstance().isPanelActive("ClearPagePanel") ||
                    UIManager.getInstance().isPanelActive("PlayerDeathPanel") ||
                    UIManager.getInstance().isPanelActive("TimerPanel") ||
                    UIManager.getInstance().isPanelActive("LoadingPanel"))
            {
                return;
            }
            
            // isRunning_b is only changed through setIsRunning, so callers must set it when a run
            // starts and ends.
            if (isRunning_b)
            {
              	if(PlayerControl.Pc)
              	{
					PlayerControl.Pc.PauseEvent();
              	}
            }
            else
            {
                UIManager.getInstance().activePanel("ExitGamePanel", true, false, true);
            }
        }
    }

}
