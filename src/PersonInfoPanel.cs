/*
 * Shows the signed-in user's profile in the hall: nickname with VIP styling, level, title,
 * experience bar, win and loss counts, outfit figure, desk item and a new-shop-item badge. Data
 * comes from CommonData.MyUser. The static Interface methods refresh parts of the panel when an
 * instance exists; RefreshInterface instead sets a flag that the next instance's Update handles.
 * It also opens the shop on various tabs and owns the menu that ExtendMenu.Instance returns.
 */
using System.Collections.Generic;
using UnityEngine;
using Evterel.Math;
using Com.Calvalin;
using Com.Calvalin.Unity.Plugin;
using Assets.Scripts.Data.Helpers;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Communication.Proto;

public class PersonInfoPanel : MonoBehaviour {
    #region 静态

    private static PersonInfoPanel instance;
    public static PersonInfoPanel Instance
    {
        get { return instance; }
        private set
        {
            // A second Awake replaces the stored instance after logging; OnDestroy clears it only
            // when it still refers to this object.
            if (instance != null) { Debug.LogError("more than 1 PersonInfoPanel instance now!"); }
            instance = value;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (instance == this) { instance = null; }
    }

    #endregion

    #region 引用

    public UILabel LblNickname;
    public UILabel LblLevel;
    public UILabel LblChenghao;
    public AnimatedLabel AnmLblWinRate;

    public UISprite ExpBar;

    public FigureOrHead Figure;

    public CommodityButton CmdyBtnDeskItem;

    public GameObject BtnGotoRefill;

    public NoticeNumberButton NtcBtnEnterStore;

    #endregion

    void Start()
    {
        // With payments blocked, the refill button is removed once at start.
        if (CommonData.BlockAllPayment)
        {
            Destroy(BtnGotoRefill);
        }

        ShowShopNotice();
    }

    #region UI事件

    public void OnEditUserInfoBtnClick()
    {
    }

    public void OnEnterStoreBtnClick()
    {
        ShopPanel.Load();
        ShopPanel.Instance.OnTab0Click();

        CalvalinAnalysis.Instance.OnEvent("personinfo_entershop");
    }

    void OnVipBtnClick()
    {
        var analysis = GuandanAnalysis.ACTIONTYPE_KAITONGVIP;
        var ps = new Dictionary<string, string>();
        ps.Add("position", "hall");
        GuandanAnalysis.OnEvent(analysis, ps);
    }

    #endregion

    static bool _refreshNow;
    public static void RefreshInterface()
    {
        if (Instance)
        {
            Instance.Refresh();
        }
        else
        {
            _refreshNow = true;
        }
    }

    void Refresh()
    {
        // Clearing the flag first stops Update from refreshing again on the next frame.
        _refreshNow = false;

        RefreshInfo();

        RefreshDecoration();
    }

    void Update()
    {
        if (_refreshNow)
        {
            Refresh();
        }
    }

    #region 穿戴装饰

    /// <summary>
    /// Unlike RefreshInterface, this and the other partial refreshers do nothing when no panel
    /// exists; nothing is deferred.
    /// </summary>
    public static void RefreshDecorationInterface()
    {
        if (Instance)
        {
            instance.RefreshDecoration();
        }
    }

    void RefreshDecoration()
    {
        if (CommonData.MyUser != null)
        {
            if (Figure)
            {
                Figure.SetAndRefresh(CommonData.MyUser);
            }

            if (CmdyBtnDeskItem)
            {
                if (
                    CommonData.MyUser != null
                    && !string.IsNullOrEmpty(CommonData.MyUser.DeskItem())
                    )
                {
                    // The desk item is matched by name in CommodityList; with no match Find
                    // returns null, so the button is cleared just as in the else branch.
                    var cmdyInstance = CommonData.CommodityList.Find(x => x.Name == CommonData.MyUser.DeskItem());
                    CmdyBtnDeskItem.SetAndRefresh(cmdyInstance);
                }
                else
                {
                    CmdyBtnDeskItem.SetAndRefresh(null);
                }
            }
        }
        else
        {
            // With no user, both the figure and the desk item are cleared.
            if (Figure)
            {
                Figure.ResetToHide();
            }

            if (CmdyBtnDeskItem)
            {
                CmdyBtnDeskItem.SetAndRefresh(null);
            }
        }

    }

    #endregion

    #region 刷显示信息

    public static void RefreshInfoInterface()
    {
        if (Instance)
        {
            Instance.RefreshInfo();
        }
    }

    void RefreshInfo()
    {
        // Without a user the labels keep their previous text.
        if (CommonData.MyUser == null) { return; }

        LblNickname.text = NicknameFrame.GetVipNicknameString(
            CommonData.MyUser.Vip, CommonData.MyUser.Nickname);

        if (LblLevel)
        {
            LblLevel.text = CommonData.MyUser.Level + "级";
        }

        if (LblChenghao)
        {
            LblChenghao.text = CommonData.MyUser.Title ?? string.Empty;
        }

        ExpBar.fillAmount = CommonData.MyUser.LevelupPercent();

        // The label takes three texts: wins, losses and the win-rate string. The array is
        // recreated when it is missing or has another length.
        if (AnmLblWinRate.texts == null || AnmLblWinRate.texts.Length != 3)
        {
            AnmLblWinRate.texts = new string[3];
        }
        AnmLblWinRate.texts[0] = string.Format("{0}胜", CommonData.MyUser.WinCount);
        // Losses are rounds minus wins: 10 rounds with 4 wins show 4 and 6.
        AnmLblWinRate.texts[1] = string.Format("{0}负", CommonData.MyUser.RoundCount - CommonData.MyUser.WinCount);
        AnmLblWinRate.texts[2] = CommonData.MyUser.GetWinRateString();
    }

    #endregion

    public void OnExchangeBtnClick()
    {
        ShopPanel.Load();
        ShopPanel.Instance.OnTab2Click();

        CalvalinAnalysis.Instance.OnEvent("personinfo_addjindan");
    }

    public void OnRefillBtnClick()
    {
        ShopPanel.Load();
        ShopPanel.Instance.OnTab0Click();

        CalvalinAnalysis.Instance.OnEvent("personinfo_addyinpiao");
    }

    public void OnLevelNameClick()
    {
        // Fixed text table pairing levels 1 to 17 with their titles, shown in a message box.
        MessageBoxPanel.Load("等级                    称号\n" +
            "  1                     蜗牛蛋\r\n" +
            "  2                     壁虎蛋\r\n" +
            "  3                     蜂鸟蛋\r\n" +
            "  4                     麻雀蛋\r\n" +
            "  5                     喜鹊蛋\r\n" +
            "  6                    猫头鹰蛋\r\n" +
            "  7                     鹌鹑蛋\r\n" +
            "  8                     鸽子蛋\n" +
            "  9                      鸡蛋\r\n" +
            " 10                     鸭蛋\r\n" +
            " 11                     鹅蛋\n" +
            " 12                     龟蛋\r\n" +
            " 13                    企鹅蛋\r\n" +
            " 14                    鸵鸟蛋\r\n" +
            " 15                    象鸟蛋\n" +
            " 16                    恐龙蛋\r\n" +
            " 17                   哥斯拉蛋");
    }

    public static void ShowShopNoticeInterface()
    {
        if (Instance)
        {
            Instance.ShowShopNotice();
        }
    }

    void ShowShopNotice()
    {
        if (NtcBtnEnterStore)
        {
            NtcBtnEnterStore.Number = NewCommodityData.NewCommodityList.Count;
        }
    }

    #region 点击拓展菜单

    static GameObject ExtendMenuPrefab
    {
        get
        {
            // The prefab is loaded from Resources on each access; it is read only when a new menu
            // is created.
            var prefab = Resources.Load("UI/Prefabs/HallUI/ExtendMenu") as GameObject;
            return prefab;
        }
    }

    public ExtendMenu ExtendMenu;

    public void OnExtendMenuBtnClick()
    {
        // A destroyed menu tests as false under Unity's object check, so a closed menu is
        // recreated on the next click, while an open one is reused.
        if (!this.ExtendMenu)
        {
            this.ExtendMenu = ExtendMenuPrefab.InstantiateAndReset<ExtendMenu>(this.transform);
        }

        CalvalinAnalysis.Instance.OnEvent("personinfo_extendmenu");
    }

    #endregion
}
