/*
 * Drives the pet screen: a centered scroll strip of pet models, a small preview strip, shadows
 * that follow the models, intimacy hearts, description labels and an unlock-or-upgrade button with
 * its price. Start builds both strips from PetManager's pet list. After each centering, onFinished
 * reads the centered PetValue index into currentPet and refreshes the lock controls, hearts and
 * text. A click stores a currency and amount in up_type and up_num and charges them through
 * MoneyPanel; on success ShowMyKing raises the level and redraws everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class PetPanel : PanelBase
{
    /// <summary>
    /// Set in Awake, so the last PetPanel to wake wins.
    /// </summary>
    public static PetPanel Instance;
    /// <summary>
    /// Start fills this with the two CurrentGrid/PetData0..1 labels and nextPetText with the
    /// matching NextGrid labels, so both lists share indexes.
    /// </summary>
    private List<UILabel> currentPetText = new List<UILabel>(); //存储当前模块的文本
    private List<UILabel> nextPetText = new List<UILabel>();
    /// <summary>
    /// Large-view pet models, in the order their load callbacks ran; Update pairs each one with the
    /// shadow at the same index.
    /// </summary>
    private List<GameObject> petList = new List<GameObject>();
    List<GameObject> shadowList = new List<GameObject>(); //阴影列表
    /// <summary>
    /// Read once in Start, so pets added to PetManager later are not built.
    /// </summary>
    private int count; //宠物总数
    private UIGrid list;
    private UIGrid buttonList;
    /// <summary>
    /// Index into PetManager.instance.petList of the pet in the middle; set by onFinished and by
    /// the arrow buttons.
    /// </summary>
    private int currentPet;
    private int mStar;
    private int mDiamond;
    private int mRMB;

    /// <summary>
    /// Set in intimacyBtnClick and read by ShowMyKing, so a purchase callback needs a click first.
    /// </summary>
    private PetXmlConfigData curPet;            //存储选中的宠物
    private UIButton btnLeft;
    private UIButton btnRight;
    private Transform highLightBtn;
    private string urlCurrentGrid = "CenterWindow/CurrentGrid/PetData";
    private string urlNextGrid = "CenterWindow/NextGrid/PetData";
    private UICenterOnChild uiCenterOnChild;

    private GameObject upBtn;
    private GameObject unLockBtn;
    private GameObject lockOnIco;
    private GameObject currentBG;
    private UILabel nextLabel;



    /// <summary>
    /// 存储
    /// </summary>
    private DataManager.MoneyType up_type;
    /// <summary>
    /// Currency and amount of the pending unlock or upgrade, written by intimacyType and
    /// intimacyBtnClick and charged in intimacyBtnClick.
    /// </summary>
    private int up_num;


    /// <summary>
    /// GameObject.Find returns only active objects, so these buttons, icons and labels must be
    /// active during Awake.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        upBtn = GameObject.Find("IntimacyButton");
        unLockBtn = GameObject.Find("UnLockButton");
        lockOnIco = GameObject.Find("LockOn");
        currentBG = GameObject.Find("CurrentBG");
		nextLabel = GameObject.Find("NextLabel").GetComponent<UILabel>();
        btnLeft = transform.Find("CenterWindow/Button_L").GetComponent<UIButton>();
        btnRight= transform.Find("CenterWindow/Button_R").GetComponent<UIButton>();
        list = transform.Find("CenterWindow/PetViewSprite/PetScrollView/PetGrid").GetComponent<UIGrid>();
    }
	
    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }

    void OnEnable()
    {
    }

    // Use this for initialization
    IEnumerator Start()
    {
        count = PetManager.instance.petList.Count;
        initPetList();
        for (int i = 0; i < 2; i++)
        {
            currentPetText.Add(GameObject.Find("CurrentGrid/PetData" + i).GetComponent("UILabel") as UILabel);
            nextPetText.Add(GameObject.Find("NextGrid/PetData" + i).GetComponent("UILabel") as UILabel);
        }
        // Waits one frame before enabling the grid and centering; petList[0] must exist by then or
        // the index is out of range.
        yield return 0;
        list.enabled = true;
        uiCenterOnChild = list.GetComponent<UICenterOnChild>();
        uiCenterOnChild.enabled = true;
        // onFinished runs after each centering, and that is where the selected pet and its UI are
        // refreshed.
        uiCenterOnChild.onFinished = onFinished;
        uiCenterOnChild.CenterOn(petList[0].transform);
        createShadow();

    }

    //中间模型图片切换完成
    public void onFinished()
    {
        // The centered object's PetValue.index is the real selection and overrides the arrow
        // buttons' own counting.
        currentPet = uiCenterOnChild.centeredObject.GetComponent<PetValue>().index;
        isLocking(currentPet);
        updateIntimacy();       //更新亲密度
        updatePetData(currentPet);  //更新右边文本
    }

    void initPetList()
    {
        for (int i = 0; i < count; i++)
        {
            // isLocking is called for each pet to get its model path, so its UI side effects
            // reflect the last pet until onFinished runs.
            addPet(i, isLocking(i));
        }
    }

    /// <summary>
    /// Returns the Resources path Pet/&lt;model&gt; in either state and also switches the bottom
    /// controls. isLock true shows the intimacy button and background and prices the upgrade; false
    /// shows the unlock button and lock icon and prices the unlock.
    /// </summary>
    string isLocking(int currentPet)
    {
        string temp;
        if (PetManager.instance.petList[currentPet].isLock)
        {
            upBtn.SetActive(true);
            currentBG.SetActive(true);
            unLockBtn.SetActive(false);
            lockOnIco.SetActive(false);
            temp = "Pet/" + PetManager.instance.petList[currentPet].petConfigData.model;
            intimacyType(currentPet);//刷新按钮类型
        }
        else
        {
            upBtn.SetActive(false);
            currentBG.SetActive(false);
            unLockBtn.SetActive(true);
            lockOnIco.SetActive(true);
            temp = "Pet/" + PetManager.instance.petList[currentPet].petConfigData.model;
            lockType(currentPet);//刷新解锁按钮类型

        }
        return temp;
    }

    /// <summary>
    /// Picks the icon and label text by lock_type: 1 star, 2 diamond, 3 RMB, 4 item count. Any
    /// other value leaves the last icon and text in place.
    /// </summary>
    void lockType(int i)//解锁类型及文本
    {
        UISprite lockIco = GameObject.Find("UnLockIco").GetComponent("UISprite") as UISprite;
        UILabel lockLabel = GameObject.Find("UnLockLabel").GetComponent<UILabel>();
        switch (PetManager.instance.petList[i].petConfigData.lockAttr.lock_type)
        {
            case 1:
                lockIco.spriteName = "icoStar";
                lockLabel.text = PetManager.instance.petList[i].petConfigData.lockAttr.lock_star.ToString();
                break;
            case 2:
                lockIco.spriteName = "icoDiamond";
                lockLabel.text = PetManager.instance.petList[i].petConfigData.lockAttr.lock_diamond.ToString();
                break;
            case 3:
                lockIco.spriteName = "icoRMB";
                lockLabel.text = PetManager.instance.petList[i].petConfigData.lockAttr.lock_RMB.ToString();
                break;
            case 4:
                lockIco.spriteName = "icoItem";
                lockLabel.text = PetManager.instance.petList[i].petConfigData.lockAttr.lock_item_num.ToString() +
                "/" + PetManager.instance.petList[i].petConfigData.lockAttr.lock_item_num.ToString();
                break;
            default:
                break;
        }
    }
    //图标加亲密度数值
    void intimacyType(int i)
    {
        // Fills the upgrade price from the current ability record in the order diamond, then star,
        // then RMB; the first nonzero price sets up_type and up_num. If all three are zero, the
        // icon, label and up_type/up_num keep their previous values.
        UISprite intimacyIco = GameObject.Find("IntimacyIco").GetComponent("UISprite") as UISprite;
        UILabel intimacyLabel = GameObject.Find("IntimacyLabel").GetComponent("UILabel") as UILabel;
        // Example: ability.Length 6 means level 5 is max.
        if (PetManager.instance.petList[i].level >= PetManager.instance.petList[i].petConfigData.ability.Length - 1)
        {
            // At max level the label reads 0 and up_type/up_num stay unchanged.
            intimacyLabel.text = "0";
        }
        else if (PetManager.instance.petList[i].petConfigData_Ability.up_diamond != 0)
        {
            up_type = DataManager.MoneyType.diamond;
            up_num = PetManager.instance.petList[i].petConfigData_Ability.up_diamond;
            intimacyIco.spriteName = "icoDiamond";
            intimacyLabel.text = PetManager.instance.petList[i].petConfigData_Ability.up_diamond.ToString();
        }
        else if (PetManager.instance.petList[i].petConfigData_Ability.up_star != 0)
        {
            up_type = DataManager.MoneyType.star;
            up_num = PetManager.instance.petList[i].petConfigData_Ability.up_star;
            intimacyIco.spriteName = "icoStar";
            intimacyLabel.text = PetManager.instance.petList[i].petConfigData_Ability.up_star.ToString();
        }
        else if (PetManager.instance.petList[i].petConfigData_Ability.up_RMB != 0)
        {
            up_type = DataManager.MoneyType.RMB;
            up_num = PetManager.instance.petList[i].petConfigData_Ability.up_RMB;
            intimacyIco.spriteName = "icoRMB";
            intimacyLabel.text = PetManager.instance.petList[i].petConfigData_Ability.up_RMB.ToString();
        }
        // Redraws the hearts for currentPet, whichever pet i refers to.
        updateIntimacy();
    }

    /// <summary>
    /// Spawns the unlock effect prefab at LockOn's world position and destroys it after one second;
    /// if the prefab is not found, nothing happens.
    /// </summary>
    IEnumerator showUnLockEffect()
    {
        Transform tra = transform.Find("CenterWindow/LockOn").GetComponent<Transform>();
        string eName = "Effect_jiesuo";
        string path = "effect/" + eName;

        if (Resources.Load(path) != null)
        {
            GameObject effectA = Instantiate(Resources.Load(path)) as GameObject;

            effectA.transform.localPosition = tra.transform.position;
            effectA.transform.localScale = Vector3.one;

            yield return new WaitForSeconds(1f);

            Destroy(effectA);
        }
    }


    //亲密度按钮函数
    public void intimacyBtnClick()
    {
        Sound.getInstance().Play("voice_click");
        curPet = PetManager.instance.petList[currentPet];
        // isLock false is the locked path: the unlock price comes from lockAttr by lock_type, and
        // type 4 only logs and returns without charging.
        if (!curPet.isLock)
        {
            switch (curPet.petConfigData.lockAttr.lock_type)
            {
                case 1://锁定的亲密度类型-星星
                    up_type = DataManager.MoneyType.star;
                    up_num = curPet.petConfigData.lockAttr.lock_star;
                    break;
                case 2://锁定的亲密度类型-钻石
                    up_type = DataManager.MoneyType.diamond;
                    up_num = curPet.petConfigData.lockAttr.lock_diamond;
                    break;
                case 3://锁定的亲密度类型-人民币
                    up_type = DataManager.MoneyType.RMB;
                    up_num = curPet.petConfigData.lockAttr.lock_RMB;
                    break;
                case 4://锁定的亲密度类型-道具
                    Debug.Log("道具解锁");
                    return;
                default:
                    break;
            }
        }

        else if (curPet.level < curPet.petConfigData.ability.Length - 1)
        {
            // Upgrade path, taken only below max level; it uses the same diamond, star, RMB order
            // as intimacyType and logs and returns when no price is nonzero.
            if (curPet.petConfigData_Ability.up_diamond != 0)
            {
                up_type = DataManager.MoneyType.diamond;
                up_num = curPet.petConfigData_Ability.up_diamond;
            }
            else if (curPet.petConfigData_Ability.up_star != 0)
            {
                up_type = DataManager.MoneyType.star;
                up_num = curPet.petConfigData_Ability.up_star;
            }
            else if (curPet.petConfigData_Ability.up_RMB != 0)
            {
                up_type = DataManager.MoneyType.RMB;
                up_num = curPet.petConfigData_Ability.up_RMB;
            }
            else
            {
                Debug.Log("没有这种货币类型");
                return;
            }
            Debug.Log("货币类型: " + up_type + "\t\t" + up_num);
        }
        string str = PetManager.instance.petList[currentPet].petConfigData.model;
        // Model Pet5 also triggers an SDK payment call before the regular charge below.
        if (str == "Pet5")
        {
            //第五个宠物需要特殊操作
            SDK.Instance.Pay5_AnJiLa();
        }
        // The amount is passed as a negative number to deduct it; ShowMyKing runs only if
        // updateUIMoney returns true, and the data is saved either way.
        if (MoneyPanel.instance.updateUIMoney(up_type, -up_num, str))
        {
            ShowMyKing();
        }
        DataManager.instance.SaveData();
    }



    /// <summary>
    /// Registers ShowMyKing as the SDK payment callback when an SDK instance exists.
    /// </summary>
    void SetPayCallBack()
    {
        if (SDK.Instance == null)
        {
            return;
        }
        SDK.Instance.SetPayCallBack(ShowMyKing);
    }

    public void ShowMyKing()
    {
        // Checked before upLevel runs, so a still-locked pet gets the unlock effect.
        if (!curPet.isLock)
        {
            StartCoroutine("showUnLockEffect");
        }
        // Passes the current ability record's level plus one as the new level, then redraws the
        // controls, hearts and text in that order.
        PetManager.instance.upLevel(currentPet, PetManager.instance.petList[currentPet].petConfigData_Ability.level + 1);
        isLocking(currentPet);
        updateIntimacy();
        updatePetData(currentPet);      //更新右边文本
    }

    //刷新亲密度
    void updateIntimacy()
    {
        // Only i = 0..4 do any work: heart Intimacy{i} is red when level >= i + 1. Example: level
        // 3 gives Intimacy0..2 red and Intimacy3..4 gray.
        for (int i = -1; i < 5; i++)
        {
            if (i > -1)
            {
                UISprite Intimacy = GameObject.Find("Intimacy" + i).GetComponent<UISprite>();
                if (PetManager.instance.petList[currentPet].level >= i + 1)
                {
                    Intimacy.spriteName = "uiPet_redHart";
                }
                else
                {
                    Intimacy.spriteName = "uiPet_grayHart";
                }
            }
        }
    }

    /// <summary>
    /// Loads the model at str twice. The first copy goes under the large grid and into petList; the
    /// second goes under the small grid with isSmallView set and is not tracked. Both copies get
    /// the model name and PetValue.index = i, which onFinished and PetValue read.
    /// </summary>
    void addPet(int i, string str)
    {
        ResourceHelper.Instantiate(str, str, (name, res) =>
        {
            GameObject gameObject = Instantiate(res) as GameObject;
            gameObject.transform.name = PetManager.instance.petList[i].petConfigData.model;
            gameObject.transform.parent = list.GetComponent<Transform>();
            gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            gameObject.transform.localScale = Vector3.one;
            gameObject.AddComponent<PetValue>().index = i;
            gameObject.GetComponent<PetValue>().isSmallView = false;

            petList.Add(gameObject);
        });

        ResourceHelper.Instantiate(str, str, (name, res) =>
        {
            Transform g = transform.Find("CenterWindow/PetViewSprite_Small/PetScrollView/PetGrid").GetComponent<Transform>();
            GameObject gameObject = Instantiate(res) as GameObject;
            gameObject.transform.name = PetManager.instance.petList[i].petConfigData.model;
            gameObject.transform.parent = g;
            gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            gameObject.transform.localScale = Vector3.one;
            gameObject.AddComponent<PetValue>().index = i;
            gameObject.GetComponent<PetValue>().isSmallView = true;

        });
    }

    void createShadow()
    {
        // Creates one shadow per large model, parents it under the shadow grid and adds it to
        // shadowList.
        for (int i = 0; i < petList.Count; i++)
        {
            ResourceHelper.Instantiate("Pet/PShadow", "Pet/PShadow", (name, res) =>
            {
                GameObject temp = Instantiate(res) as GameObject;
                Transform grid = transform.Find("CenterWindow/ShadowSprite/UIGrid").GetComponent<Transform>();
                temp.name = "PShadow" + i;
                temp.transform.parent = grid.transform;
                temp.transform.localScale = new Vector3(1f, 1f, 1f);
                shadowList.Add(temp);
            }
           );
        }
    }

    void Update()
    {
        // Once any shadow exists, each frame moves shadow i to model i's world position; this
        // relies on both lists having the same length and order.
        if (shadowList.Count > 0)
        {
            for (int i = 0; i < petList.Count; i++)
            {
                shadowList[i].transform.position = petList[i].transform.position;
            }
        }
    }

    /// <summary>
    /// Writes the name and current-level descriptions, and shows next-level text only while level
    /// &lt; ability.Length - 2. Example: with Length 6, next-level text shows up to level 3; from
    /// level 4 the max-level label shows and the upgrade button is hidden.
    /// </summary>
    void updatePetData(int i)
    {
        reName(i);//刷新名字
        cleanText();//清空文本
        currentPetText[0].text = PetManager.instance.petList[i].petConfigData_Ability.explain_base_one;
        currentPetText[1].text = PetManager.instance.petList[i].petConfigData_Ability.explain_base_two;
        if (PetManager.instance.petList[i].level < PetManager.instance.petList[i].petConfigData.ability.Length - 2)
        {
			nextLabel.text = "[6d6d6d]下一级亲密度："+"[-]";
            nextPetText[0].text = "[3390e6]" + PetManager.instance.petList[i].petConfigData_Ability_next.explain_base_one + "[-]";
            nextPetText[1].text = "[3390e6]" + PetManager.instance.petList[i].petConfigData_Ability_next.explain_base_two + "[-]";
        }
        else
        {
			nextLabel.text = "[3390e6]"+"最高等级"+"[-]";
            upBtn.SetActive(false);
            //不存在下一级
        }
    }

    /// <summary>
    /// 清空文本信息
    /// </summary>
    void cleanText()
    {
        // nextPetText is indexed by currentPetText's count, so both lists must have the same
        // length, as Start makes them.
        for (int i = 0; i < currentPetText.Count; i++)
        {
            currentPetText[i].text = string.Empty;
            nextPetText[i].text = string.Empty;
        }
    }

    void reName(int i)
    {
        UILabel lable = GameObject.Find("PetName").GetComponent<UILabel>();
        lable.text = PetManager.instance.petList[i].petConfigData.name;
    }

    public void clickBtn_Right()
    {
        // Moves only within the pet list bounds; onFinished later re-reads currentPet from the
        // centered object.
        if (currentPet + 1 < PetManager.instance.petList.Count)
        {
            uiCenterOnChild.CenterOn(petList[currentPet + 1].transform);
            currentPet++;
        }
    }

    public void clickBtn_Left()
    {
        if (currentPet - 1 >= 0)
        {
            uiCenterOnChild.CenterOn(petList[currentPet - 1].transform);
            currentPet--;
        }
    }

}
