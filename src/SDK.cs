/*
 * Bridges the game to native Android billing and to the Umeng social share library. The static
 * carrier string ImsiInfo chooses one of three billing channels. Each Pay method maps a shop item
 * to that channel's pay code and hands it to a Java method on the current Unity activity through
 * JNI (MMpay, WoPay or DXPay). PayDic lets UI code start a purchase by element name once
 * InitPayDic has filled its table, and SetImsiInfo has to run first so that ImsiInfo is set and
 * the matching channel is initialised natively. MMfinished maps a completed pay code back to its
 * reward, adds it to DataManager's data, refreshes the money labels and saves.
 */
using UnityEngine;
using umeng;
using System.Collections.Generic;

/// <summary>
/// Other scripts reach this component through the static Instance, which Awake sets, so with two
/// SDK components in a scene the one that wakes last wins.
/// </summary>
public class SDK : MonoBehaviour
{
    /// <summary>
    /// Signature of the single handler stored by SetPayCallBack.
    /// </summary>
    public delegate void PayCallBackEventHandle();
    /// <summary>
    /// Parameterless purchase action; every Pay method in the code-shorthand region matches it, so
    /// each can be stored in payDic.
    /// </summary>
    public delegate void PayEventHandle();

    /// <summary>
    /// Stays null until Awake runs, so callers that touch it earlier get a NullReferenceException.
    /// </summary>
    public static SDK Instance = null;

    /// <summary>
    /// Holds at most one handler at a time, because SetPayCallBack assigns it with = rather than
    /// +=.
    /// </summary>
    private event PayCallBackEventHandle PayCallBack;
    /// <summary>
    /// Maps UI element names such as "ShopDiamondSprite0" to Pay methods. InitPayDic fills it with
    /// Add, so a second call would throw ArgumentException on the first key that is already
    /// present.
    /// </summary>
    private Dictionary<string, PayEventHandle> payDic = new Dictionary<string, PayEventHandle>();
    //友盟的key.目前用的是用户android用户的
    string YouMengAppkey = "YOUR_UMENG_APPKEY";
    //微信分享的组件.不分享的话,随便导入了谁的组件吧
    string WechatAppId = "YOUR_WECHAT_APPID";
    //QQ分享的组件.不分享的话,随便导入了谁的组件吧
    string QQAppID = "YOUR_QQ_APPID";
    /// <summary>
    /// Given to Social together with QQAppID each time ShareToPlatform runs.
    /// </summary>
    string QQAppkey = "YOUR_QQ_APPKEY";
    /// <summary>
    /// Text passed to the share panel in ShareToPlatform.
    /// </summary>
    string ShareText = "测试分享内容";
    /// <summary>
    /// Link attached to every share through Social.SetTargetUrl.
    /// </summary>
    string TargetUrl = "http://share.example/page";

    //---美美的计费点
    /// <summary>
    /// 移动的计费点编号
    /// </summary>

    /// 购买20钻
    private const string YDMMcode2_20 = "30000873827501";
    /// 购买15钻石+3000金币
    private const string YDMMcode2_15_3000 = "30000873827502";
    /// 购买60钻
    private const string YDMMcode5_60 = "30000873827503";

    /// <summary>
    /// First-channel code that MMfinished rewards with 50 diamonds and 6000 stars.
    /// </summary>
    private const string YDMMcode5_50_6000 = "30000873827504";
    /// 购买140钻
    private const string YDMMcode10_140 = "30000873827505";
    /// 购买600钻
    private const string YDMMcode30_600 = "30000873827506";
    /// 解锁哪鹅队长
    private const string YDMMcode5_NaeQiuZhang = "30000873827507";
    /// 解锁哪鹅乔巴
    private const string YDMMcode8_NaeAoPuMan = "30000873827508";

    /// <summary>
    /// First-channel code that MMfinished answers by setting isLock on characterList[8].
    /// </summary>
    private const string YDMMcode10_NaeDuiZhang = "30000873827509";
    /// 解锁宠物
    private const string YDMMcode5_AnJiLa = "30000873827510";

    /// <summary>
    /// Sent with YiDongMeiMeiAppkey to the native Init method by InitYDMM.
    /// </summary>
    private string YiDongMeiMeiAppID = "YOUR_MM_APPID";
    private string YiDongMeiMeiAppkey = "YOUR_MM_APPKEY";

    //-------------------------------
    //--联通渠道的code
    /// <summary>
    /// 几颗钻石
    /// </summary>
    private const string WOcode10 = "300003854016";

    /// <summary>
    /// 小堆钻石
    /// </summary>
    private const string WOcode20 = "2";

    /// <summary>
    /// 中堆钻石
    /// </summary>
    private const string WOcode45 = "3";

    /// <summary>
    /// 大堆钻石
    /// </summary>
    private const string WOcode80 = "4";

    /// <summary>
    /// 联通 一卡车钻石
    /// </summary>
    private const string WOcode220 = "5";

    /// <summary>
    /// 联通 一金库的钻石
    /// </summary>
    private const string WOcode380 = "6";

    /// <summary>
    /// code6 哪鹅队长
    /// </summary>
    private const string WOcode6 = "7";

    /// <summary>
    /// code12 哪鹅乔巴
    /// </summary>
    private const string WOcode12 = "8";

    /// <summary>
    /// code30 哪鹅海盗
    /// </summary>
    private const string WOcode30 = "9";


    //-----电信

    /// <summary>
    /// 几颗钻石
    /// </summary>
    private const string Dianxincode10 = "300003854016";

    /// <summary>
    /// 小堆钻石
    /// </summary>
    private const string Dianxincode20 = "2";


    /// <summary>
    /// 中堆钻石
    /// </summary>
    private const string Dianxincode45 = "3";

    /// <summary>
    /// 大堆钻石
    /// </summary>
    private const string Dianxincode80 = "4";

    /// <summary>
    /// 电信 一卡车钻石
    /// </summary>
    private const string Dianxincode220 = "5";

    /// <summary>
    /// 电信 一金库的钻石
    /// </summary>
    private const string Dianxincode380 = "6";

    /// <summary>
    /// 电信 code6 哪鹅队长
    /// </summary>
    private const string Dianxincode6 = "7";

    /// <summary>
    /// 电信 code12 哪鹅乔巴
    /// </summary>
    private const string Dianxincode12 = "8";

    /// <summary>
    /// 电信 code30 哪鹅海盗
    /// </summary>
    private const string Dianxincode30 = "9";

    /// <summary>
    /// code10 几颗钻石
    /// </summary>
    private string Dianxincode10name = "几颗钻石";

    /// <summary>
    /// code20 一小盒钻石
    /// </summary>
    private string Dianxincode20name = "一小盒钻石";

    /// <summary>
    /// code45 一堆钻石
    /// </summary>
    private string Dianxincode45name = "一堆钻石";

    /// <summary>
    /// code80 钻石
    /// </summary>
    private string Dianxincode80name = "一大箱钻石";

    /// <summary>
    /// code220 钻石
    /// </summary>
    private string Dianxincode220name = "一卡车钻石";

    /// <summary>
    /// code380 钻石
    /// </summary>
    private string Dianxincode380name = "一金库的钻石";

    /// <summary>
    /// code6 哪鹅队长
    /// </summary>
    private string Dianxincode6name = "哪鹅队长";

    /// <summary>
    /// code12 哪鹅乔巴
    /// </summary>
    private string Dianxincode12name = "哪鹅乔巴";

    /// <summary>
    /// code30 哪鹅海盗
    /// </summary>
    private string Dianxincode30name = "哪鹅海盗";

    /// <summary>
    /// Starts as the four-letter text "null", not a null reference. The share callback appends its
    /// result text, so the string grows with each share.
    /// </summary>
    string shareLog = "null";

    /// <summary>
    /// Set only through SetImsiInfo. Every Pay method switches on it against three exact strings,
    /// and any other value, null included, reaches default, so no purchase starts.
    /// </summary>
    public static string ImsiInfo;
    //----------

    #region code简写实例
    /// <summary>
    /// 购买2钻(20钻)
    /// </summary>
    public void Pay2_20()
    {
        Debug.Log("订购");
        // With the first carrier string, for example, this calls MMpay(YDMMcode2_20). The second
        // calls WoPay(WOcode10), and the third calls DXPay with the code and its display name.
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode2_20);
                break;
            case "中国联通":
                this.WoPay(WOcode10);
                break;
            case "中国电信":
                this.DXPay(Dianxincode10, Dianxincode10name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 购买2钻+3千金币(15钻+3千金币)
    /// </summary>
    public void Pay2_15_3000()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode2_15_3000);
                break;
            case "中国联通":
                this.WoPay(WOcode20);
                break;
            case "中国电信":
                this.DXPay(Dianxincode20, Dianxincode20name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 购买60钻
    /// </summary>
    public void Pay5_60()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode5_60);
                break;
            case "中国联通":
                this.WoPay(WOcode45);
                break;
            case "中国电信":
                this.DXPay(Dianxincode45, Dianxincode45name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 购买50钻+6千金币
    /// </summary>
    public void Pay5_50_6000()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode5_50_6000);
                break;
            case "中国联通":
                this.WoPay(WOcode80);
                break;
            case "中国电信":
                this.DXPay(Dianxincode80, Dianxincode80name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 购买140钻
    /// </summary>
    public void Pay10_140()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode10_140);
                break;
            case "中国联通":
                this.WoPay(WOcode220);
                break;
            case "中国电信":
                this.DXPay(Dianxincode220, Dianxincode220name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 购买600钻
    /// </summary>
    public void Pay30_600()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode30_600);
                break;
            case "中国联通":
                this.WoPay(WOcode380);
                break;
            case "中国电信":
                this.DXPay(Dianxincode380, Dianxincode380name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 购买哪鹅队长
    /// </summary>
    public void Pay5_NaeQiuZhang()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode5_NaeQiuZhang);
                break;
            case "中国联通":
                this.WoPay(WOcode6);
                break;
            case "中国电信":
                this.DXPay(Dianxincode6, Dianxincode6name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 购买哪鹅乔巴
    /// </summary>
    public void Pay8_NaeAoPuMan()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode8_NaeAoPuMan);
                break;
            case "中国联通":
                this.WoPay(WOcode12);
                break;
            case "中国电信":
                this.DXPay(Dianxincode12,Dianxincode12name);
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// 购买哪鹅海盗
    /// </summary>
    public void Pay10_NaeDuiZhang()
    {
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode10_NaeDuiZhang);
                break;
            case "中国联通":
                this.WoPay(WOcode30);
                break;
            case "中国电信":
                this.DXPay(Dianxincode30,Dianxincode30name);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 安吉拉解锁
    /// </summary>
    public void Pay5_AnJiLa()
    {
        // Only the first channel has a code for this item, so the other carriers fall through to
        // default and nothing happens.
        switch (ImsiInfo)
        {
            case "中国移动":
                this.MMpay(YDMMcode5_AnJiLa);
                break;
            default:
                break;
        }
    }
    #endregion
    void Awake()
    {
        // Awake runs before any Start, so other scripts can use Instance in their own Start.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // The Umeng key is set once at startup, before any ShareToPlatform call can open the share
        // panel.
        Social.SetAppKey(YouMengAppkey);
    }

    public void PayDic(string payKey)
    {
        // An unknown key returns silently. The next check also skips a key that is present but
        // holds a null action.
        if (!payDic.ContainsKey(payKey)) return;
        if (payDic[payKey] != null)
            payDic[payKey]();
    }
    /// <summary>
    /// 初始化支付字典
    /// </summary>
    private void InitPayDic()
    {
        // The suffixes 0–5 follow the shop's diamond tiers from smallest to largest, matching the
        // order of the Pay methods.
        payDic.Add("ShopDiamondSprite0", Pay2_20);
        payDic.Add("ShopDiamondSprite1", Pay2_15_3000);
        payDic.Add("ShopDiamondSprite2", Pay5_60);
        payDic.Add("ShopDiamondSprite3", Pay5_50_6000);
        payDic.Add("ShopDiamondSprite4", Pay10_140);
        payDic.Add("ShopDiamondSprite5", Pay30_600);

        // The suffixes 6, 7 and 8 match the characterList indices that MMfinished marks after a
        // first-channel purchase.
        payDic.Add("player_goose_6", Pay5_NaeQiuZhang);
        payDic.Add("player_goose_7", Pay8_NaeAoPuMan);
        payDic.Add("player_goose_8", Pay10_NaeDuiZhang);

        // Matches petList[5], which MMfinished marks when YDMMcode5_AnJiLa completes.
        payDic.Add("Pet5", Pay5_AnJiLa);
    }
    /// <summary>
    /// 初始化imsi
    /// </summary>
    /// <param name="imsi">Imsi.</param>
    private void SetImsiInfo(string imsi)
    {
        // The carrier is stored before initialising, and an unrecognised string is still stored
        // even though no native init method runs for it.
        ImsiInfo = imsi;
        switch (imsi)
        {
            case "中国移动":
                InitYDMM();
                break;
            case "中国联通":
                InitWO();
                break;
            case "中国电信":
                InitDianxin();
                break;
            default:
                break;
        }
    }
    /// <summary>/
    /// 初始化美美计费点
    /// </summary>
    public void InitYDMM()
    {
        // Gets UnityPlayer.currentActivity and calls a Java method on it by name. The using blocks
        // release both JNI references after the call, and the same pattern repeats in every native
        // wrapper below.
        using (AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("Init", YiDongMeiMeiAppID, YiDongMeiMeiAppkey);
            }
        }
    }
    public void InitDianxin()
    {
        using (AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Unlike the other two channels, this init sends no arguments.
                obj_Activity.Call("InitDX");
            }
        }
    }
    public void InitWO()
    {
        using (AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Sends the integer 0 as the only argument of WoInit.
                obj_Activity.Call("WoInit", 0);
            }
        }
    }
    public void MMpay(string paycode)
    {
        using (AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Sends the first-channel pay code, one of the YDMMcode constants, to the Java
                // method "order".
                obj_Activity.Call("order", paycode);
            }
        }
    }
    public void DXPay(string bieming, string name)
    {
        using (AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Sends the pay code and the item's display name as two string arguments.
                obj_Activity.Call("DianxinPay", bieming,name);
            }
        }
    }
    public void WoPay(string values)
    {
        using (AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Sends the channel code string to the Java method with the same name as this
                // wrapper.
                obj_Activity.Call("WoPay", values);
            }
        }
    }
    public void CleanSDKcache()
    {
        using (AndroidJavaClass cls_Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = cls_Player.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Calls the activity's "Clean" method with no arguments.
                obj_Activity.Call("Clean");
            }
        }
    }
    /// <summary>
    /// 移动支付成功事件
    /// </summary>
    /// <param name="paycode">Paycode.</param>
    private void MMfinished(string paycode)
    {
        // Switches on the constants, so the incoming string must equal a YDMMcode exactly. For
        // example, YDMMcode2_15_3000 adds 15 to diamond and 3000 to star.
        switch (paycode)
        {
            case YDMMcode2_20:
                DataManager.instance.dataAI.diamond += 20;
                break;
            case YDMMcode2_15_3000:
                DataManager.instance.dataAI.diamond += 15;
                DataManager.instance.dataAI.star += 3000;
                break;
            case YDMMcode5_60:
                DataManager.instance.dataAI.diamond += 60;
                break;
            case YDMMcode5_50_6000:
                DataManager.instance.dataAI.diamond += 50;
                DataManager.instance.dataAI.star += 6000;
                break;
            case YDMMcode10_140:
                DataManager.instance.dataAI.diamond += 140;
                break;
            case YDMMcode30_600:
                DataManager.instance.dataAI.diamond += 600;
                break;

            case YDMMcode5_NaeQiuZhang:
                // The three character purchases set isLock to true at indices 6, 7 and 8 and then
                // redraw CharacterListPanel, so these indices must stay aligned with the
                // player_goose_6..8 keys.
                DataManager.instance.dataAI.characterList[6].isLock = true;
                CharacterListPanel.instance.ShowMyKing();
                break;
            case YDMMcode8_NaeAoPuMan:
                DataManager.instance.dataAI.characterList[7].isLock = true;
                CharacterListPanel.instance.ShowMyKing();
                break;
            case YDMMcode10_NaeDuiZhang:
                DataManager.instance.dataAI.characterList[8].isLock = true;
                CharacterListPanel.instance.ShowMyKing();
                break;

            case YDMMcode5_AnJiLa:
                // The pet purchase sets isLock at petList[5] and redraws PetPanel instead of
                // CharacterListPanel.
                DataManager.instance.dataAI.petList[5].isLock = true;
                PetPanel.Instance.ShowMyKing();
                break;
            default:
                break;
        }

        // Runs after the switch for every code, unknown ones too, so the labels refresh and data
        // is saved even when nothing was credited.
        MoneyPanel.instance.ShowDiamondLabel();
        MoneyPanel.instance.ShowStarLabel();
        DataManager.instance.SaveData();
    }
    public void SetPayCallBack(PayCallBackEventHandle pay)
    {
        // Assigning replaces any earlier handler instead of adding to it.
        PayCallBack = pay;
    }
    /// <summary>
    /// 电信支付成功事件
    /// </summary>
    /// <param name="paycode">Paycode.</param>
    private void DXfinished(string paycode)
    {
        switch (paycode)
        {
            case Dianxincode10:
                break;
            case Dianxincode20:
                break;
            case Dianxincode45:
                break;
            case Dianxincode80:
                break;
            case Dianxincode220:
                break;
            case Dianxincode380:
                break;
            case Dianxincode6:
                break;
            case Dianxincode12:
                break;
            case Dianxincode30:
                break;
            default:
                break;
        }
    }
    #region 联通
    /// <summary>
    /// 联通支付成功事件
    /// </summary>
    /// <param name="paycode">Paycode.</param>
    private void Wofinished(string paycode)
    {
        switch (paycode)
        {
            case WOcode10:
                break;
            case WOcode20:
                break;
            case WOcode45:
                break;
            case WOcode80:
                break;
            case WOcode220:
                break;
            case WOcode380:
                break;
            case WOcode6:
                break;
            case WOcode12:
                break;
            case WOcode30:
                break;
            default:
                break;
        }
    }
    #endregion
    private void Orderfailed(string failedInfo)
    {
    }
    /// <summary>
    /// 分享方法
    /// </summary>
    public void ShareToPlatform()
    {
        // The six share targets offered in the Umeng share panel.
        Platform[] platform = {
                              Platform.QQ,
                              Platform.WEIXIN,
                              Platform.SINA,
                              Platform.WEIXIN_CIRCLE,
                              Platform.QZONE,
                              Platform.TENCENT_WEIBO
                             };
        // The QQ and WeChat credentials and the target link are set again on each call, just
        // before the panel opens.
        Social.SetQQAppIdAndAppKey(QQAppID, QQAppkey);
        Social.SetWechatAppId(WechatAppId);
        Social.SetTargetUrl(TargetUrl);
        // A status code of exactly 200 counts as success. Any other code appends "分享失败" and the
        // library's error message to shareLog.
        Social.ShareDelegate shareCallBack = delegate(Platform platform1, int stCode, string errorMsg)
        {
            if (stCode == 200)
            {
                Debug.Log("分享成功");
                shareLog += "分享成功";
            }
            else
            {
                shareLog += "分享失败" + errorMsg;
            }
        };
        // On mobile, a relative file name is saved under Application.persistentDataPath, so the
        // share call builds the image path from that folder and the same file name.
        Application.CaptureScreenshot("Sceenshot.png");
        Social.OpenShareWithImagePath(platform, ShareText, Application.persistentDataPath + "/Sceenshot.png", shareCallBack);
    }
}
