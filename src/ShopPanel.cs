/*
 * Singleton shop panel with four pages toggled by SwitchTab and a header showing the user's Jindan
 * and Yinpiao. Initialize refreshes the balances and builds one label per CommonData.ExchangeList
 * entry; clicking a row sends RequestExchange with that entry's name and 1. ShowList is the
 * pooled-label filler shared with RechargeFrame: it clones labels from a template only as needed,
 * reuses earlier ones, hides the extras and the template, and asks the grid to lay out again.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication;
using UnityEngine;
using RequestExchange = Assets.Scripts.Communication.UpperPart.RequestExchange;

/// <summary>
/// 商店：0充值、1VIP、2兑换、3商品四个分页，顶部显示金蛋和银票。
/// </summary>
public class ShopPanel : BaseTempSingletonPanel
{
    #region Singleton

    private static ShopPanel _instance;

    public static ShopPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 ShopPanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
        base.OnDestroy();
    }

    private static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/ShopPanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else if (Prefab)
        {
            MainRoot.ShowPanel(Prefab);
        }
        if (Instance)
        {
            Instance.Initialize();
        }
    }

    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }

    #endregion

    public UILabel LblMoney;
    public UILabel LblSecondMoney;

    public RechargeFrame RechargeFrame;
    public VipSubPanel VipSubPanel;
    public GameObject ExchangePage;
    public CommoditySubPanel CommoditySubPanel;

    public GameObject ExchangeTemplate;
    public UIGrid ExchangeGrid;

    private readonly List<UILabel> _exchangeLabels = new List<UILabel>();

    protected override void Initialize()
    {
        Refresh();
        // Each row reads "name：<source price>换<target price>", with each side formatted by
        // CurrencyHelper in its own currency type.
        var texts = CommonData.ExchangeList.ConvertAll(x => string.Format("{0}：{1}换{2}", x.DisplayName,
            CurrencyHelper.GetPriceLabel(x.SourceAmount, (CurrencyHelper.CurrencyType)x.SourceType),
            CurrencyHelper.GetPriceLabel(x.TargetAmount, (CurrencyHelper.CurrencyType)x.TargetType)));
        ShowList(texts, ExchangeTemplate, ExchangeGrid, _exchangeLabels);
    }

    public void Refresh()
    {
        // With no user yet, the labels keep their previous text.
        if (CommonData.MyUser == null) return;
        LblMoney.text = CurrencyHelper.GetPriceLabel(CommonData.MyUser.Money, CurrencyHelper.CurrencyType.Jindan);
        LblSecondMoney.text = CurrencyHelper.GetPriceLabel(CommonData.MyUser.SecondMoney, CurrencyHelper.CurrencyType.Yinpiao);
    }

    public void OnTab0Click()
    {
        SwitchTab(0);
    }

    public void OnTab1Click()
    {
        SwitchTab(1);
    }

    public void OnTab2Click()
    {
        SwitchTab(2);
    }

    public void OnTab3Click()
    {
        SwitchTab(3);
    }

    public void SwitchTab(int index)
    {
        // Indexes 0 to 3 leave exactly one page active; any other index hides all four.
        RechargeFrame.gameObject.SetActive(index == 0);
        VipSubPanel.gameObject.SetActive(index == 1);
        ExchangePage.SetActive(index == 2);
        CommoditySubPanel.gameObject.SetActive(index == 3);
    }

    public void OnExchangeClick(int index)
    {
        // Row index i maps to ExchangeList[i] because ShowList builds the rows in list order.
        HRequester.Instance.Send(new RequestExchange(CommonData.ExchangeList[index].Name, 1));
    }

    /// <summary>
    /// 每行一个从模板克隆的标签，多余的隐藏；充值、VIP和兑换列表共用。
    /// </summary>
    public static void ShowList(List<string> texts, GameObject template, UIGrid grid, List<UILabel> labels)
    {
        for (var i = 0; i < texts.Count; ++i)
        {
            // A list of 5 after a list of 3 clones two more labels and reuses the first three.
            if (i >= labels.Count)
            {
                labels.Add(template.InstantiateAndReset<UILabel>(grid.transform));
                labels[i].name = "Item " + i;
            }
            labels[i].gameObject.SetActive(true);
            labels[i].text = texts[i];
        }
        // Shrinking hides rather than destroys: 5 labels showing 2 texts hide indexes 2 to 4.
        for (var i = texts.Count; i < labels.Count; ++i)
        {
            labels[i].gameObject.SetActive(false);
        }
        // The template itself never shows as a row.
        template.SetActive(false);
        grid.repositionNow = true;
    }
}
