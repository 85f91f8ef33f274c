/*
 * Drives one achievement row in the achievements list. Start finds the row's child widgets by
 * path, reads the config entry at achID from DataManager, fills the labels and then calls
 * updateAchMsg. updateAchMsg maps the stored state (0, 1 or 2) to one of three looks: sprite names
 * plus which widgets are visible. The claim button is visible only in state 1. BtnGetEvent moves
 * the state to 2, redraws the row, credits the award as diamonds and saves. achID must be set
 * before Start runs, because it indexes both the achievement list and its config.
 */
using UnityEngine;
using Schemas;

public class AchievementItem : MonoBehaviour
{
    /// <summary>
    /// Index into DataManager.instance.dataAI.achieveList. AchievementPanel assigns it right after
    /// AddComponent, which is before Start reads it.
    /// </summary>
    public int achID = 0;
    /// <summary>
    /// Last state read from the save data: 0 unfinished, 1 finished but unclaimed, 2 claimed. Any
    /// other value leaves the row's look unchanged.
    /// </summary>
    int achState = 0;
    UISprite background;
    UILabel labTitle;
    UILabel labTitleGot;
    UILabel labExp;
    UISprite sprIcon;
    UIButton btnGet;
    UILabel btn_diamond;
    UISprite awardSprite;
    UILabel award_diamond;
    UISprite sprHaveGetted;
    UISprite labelBg;
    UISprite labelBgGot;

    /// <summary>
    /// Config entry for this row. It is read once in Start and reused by BtnGetEvent for the award
    /// amount.
    /// </summary>
    AchieveConfigAchieveAttr achData;

    /// <summary>
    /// Each of the three groups of sprite names below has one name per state, in the order
    /// unfinished, finished, claimed.
    /// </summary>
    string finBG1 = "frame_unFinish";
    string finBG2 = "frame_onFinish";
    string finBG3 = "frame_receive";
    string labelBg1 = "labelFrame_unFinish";
    string labelBg2 = "labelFrame_onFinish";
    string labelBg3 = "labelFrame_receive";
    string icon1 = "ico_unFinish";
    string icon2 = "ico_onFinish";
    string icon3 = "ico_receive";
    // Use this for initialization
    void Start()
    {
        background = this.transform.GetComponent<UISprite>();
        labTitle = this.transform.Find("LabTitle").GetComponent<UILabel>();
        labTitleGot = this.transform.Find("LabTitleGot").GetComponent<UILabel>();
        labExp = this.transform.Find("LabExp").GetComponent<UILabel>();
        btn_diamond = this.transform.Find("BtnGet/SprDiamond/LabCount").GetComponent<UILabel>();
        award_diamond = this.transform.Find("AwardSprite/LabCount").GetComponent<UILabel>();
        sprIcon = this.transform.Find("SprIcon").GetComponent<UISprite>();
        btnGet = this.transform.Find("BtnGet").GetComponent<UIButton>();
        awardSprite = this.transform.Find("AwardSprite").GetComponent<UISprite>();
        sprHaveGetted = this.transform.Find("SprHaveGetted").GetComponent<UISprite>();
        labelBg = this.transform.Find("LabelBg").GetComponent<UISprite>();
        labelBgGot = this.transform.Find("LabelBgGot").GetComponent<UISprite>();

        btnGet.onClick.Add(new EventDelegate(BtnGetEvent));
        // Throws if achID is outside the list, so the panel must create rows only for indices the
        // list holds.
        achData = DataManager.instance.dataAI.achieveList[achID].achieveConfigData;
        labTitle.text = achData.name;
        labTitleGot.text = achData.name;
        labExp.text = achData.explain;
        // The award is shown in two places: on the claim button and on the reward badge. Only one
        // of the two is visible at a time.
        btn_diamond.text = achData.award.ToString();
        award_diamond.text = achData.award.ToString();
        updateAchMsg();
    }

    void updateAchMsg()
    {
        // The state is reread from DataManager on every call, so the row follows the saved data
        // rather than a cached copy.
        achState = DataManager.instance.dataAI.achieveList[achID].state;
        switch (achState)
        {
            case 0:
                Achievement_UnFinish();
                break;
            case 1:
                Achievement_Finish();
                break;
            case 2:
                Achievement_GotItem();
                break;
            default:
                break;
        }
    }

    void Achievement_UnFinish()
    {
        sprIcon.spriteName = icon1;
        background.spriteName = finBG1;
        labelBg.spriteName = labelBg1;
        awardSprite.gameObject.SetActive(true);
        // Unfinished rows show the reward badge but no claim button, so the award cannot be
        // collected yet.
        btnGet.gameObject.SetActive(false);
        sprHaveGetted.gameObject.SetActive(false);
        labTitleGot.gameObject.SetActive(false);
        labelBgGot.gameObject.SetActive(false);
        labExp.color = new Color(255, 255, 255, 255);
    }

    void Achievement_Finish()
    {
        sprIcon.spriteName = icon2;
        background.spriteName = finBG2;
        labelBg.spriteName = labelBg2;
        awardSprite.gameObject.SetActive(false);
        // Finished rows swap the reward badge for the claim button, which is the only path into
        // BtnGetEvent.
        btnGet.gameObject.SetActive(true);
        sprHaveGetted.gameObject.SetActive(false);
        labTitleGot.gameObject.SetActive(false);
        labelBgGot.gameObject.SetActive(false);
    }

    void Achievement_GotItem()
    {
        sprIcon.spriteName = icon3;
        background.spriteName = finBG3;
        labelBg.spriteName = labelBg3;
        awardSprite.gameObject.SetActive(false);
        btnGet.gameObject.SetActive(false);
        sprHaveGetted.gameObject.SetActive(true);
        // The claimed look hides the normal title, explanation and label background, and shows the
        // "got" title and background instead.
        labTitle.gameObject.SetActive(false);
        labTitleGot.gameObject.SetActive(true);
        labExp.gameObject.SetActive(false);
        labelBg.gameObject.SetActive(false);
        labelBgGot.gameObject.SetActive(true);
    }

    void BtnGetEvent()
    {
        // The state is written before updateAchMsg runs, so the redraw reads 2 and hides the
        // button. This means a second click cannot credit the award again.
        DataManager.instance.dataAI.achieveList[achID].state = 2;
        updateAchMsg();
        MoneyPanel.instance.updateUIMoney(DataManager.MoneyType.diamond, achData.award, string.Empty);
        // Saving last persists both the new state and the updated diamond total.
        DataManager.instance.SaveData();
    }
}
