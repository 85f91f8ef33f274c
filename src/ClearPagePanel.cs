/*
 * Shows the end-of-run results: score, stars and distance are filled once in Start from
 * DataManager and the Game singleton. The three public click handlers lead back to the main menu,
 * start a new run or share. Both the menu and restart handlers close this panel and clear the
 * scene before moving on.
 */
using UnityEngine;

public class ClearPagePanel : PanelBase
{
    UILabel currentPoint;
    UILabel getStar;
    UILabel runLabel;
    UIButton btnMain;
    UIButton btnReStart;
    UIButton btnShare;

    void Awake()
    {
        // These three labels are found by name across the whole scene, not under this panel, so
        // their names must be unique in the scene.
        currentPoint = GameObject.Find("CurrentPoint").GetComponent<UILabel>();
        getStar = GameObject.Find("GetStarLabel").GetComponent<UILabel>();
        runLabel = GameObject.Find("RunLabel").GetComponent<UILabel>();
        btnMain = this.transform.Find("ButtonSprite/Button_Main").GetComponent<UIButton>();
        btnReStart = this.transform.Find("ButtonSprite/Button_ReStart").GetComponent<UIButton>();
        btnShare = this.transform.Find("ButtonSprite/Button_Share").GetComponent<UIButton>();
    }

    void Start()
    {
        cPoint();
        gStar();
        rLabel();
    }

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }

    void cPoint()
    {
        currentPoint.text = DataManager.instance.dataAI.score.ToString();
    }

    void gStar()
    {
        // The cast truncates the stars, so 3.9 becomes 3. The "n0" format then adds group
        // separators, giving for example "12,345" in an English culture.
        int starTemp = (int)Game.GetInstance().CurrantStar;
        getStar.text = starTemp.ToString("n0");
    }

    void rLabel()
    {
        // "f0" rounds the distance to a whole number, so 123.6 shows as "124".
        runLabel.text = Game.GetInstance().MoveDistance.ToString("f0");
    }

    public void clickMainBtn()
    {
        Sound.getInstance().Play("voice_click");
        SceneControl.Instance.MainUICamara.cullingMask = 1537;
        UIManager.getInstance().activePanel("ClearPagePanel", false);
        Sound.getInstance().StopAllSounds();
        Music.GetInstance().Stop(Music.MusicType.Back);
        Music.GetInstance().Play(Music.MusicType.Back, "voice_bgm");
        // The scene is torn down before CharacterListPanel opens, and the running flag is cleared
        // last.
        SceneControl.Instance.BackToMainClear();
        SceneControl.Instance.Clear();
        UIManager.getInstance().activePanel("CharacterListPanel", true);
        ReturnKeyCallback.setIsRunning(false);
    }

    public void clickReStart()
    {
        Sound.getInstance().Play("voice_click");
        SceneControl.Instance.BackToMainClear();
        SceneControl.Instance.Clear();
        Sound.getInstance().StopAllSounds();
        UIManager.getInstance().activePanel("ClearPagePanel", false);
        // The run counter is raised before StartGame, so the restarted run is counted even though
        // the player never passes through the menu.
        DataManager.instance.dataAI.all_runNum++;
        SceneControl.Instance.StartGame();
    }

    public void clickShareBtn()
    {
        Sound.getInstance().Play("voice_click");
        SDK.Instance.ShareToPlatform();
    }
}
