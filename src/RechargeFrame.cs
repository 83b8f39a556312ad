/*
 * Lists the refill packages as text rows each time the page is enabled, and on a click records the
 * shop as the entry position, registers the chosen package, logs a click_prepayment event with its
 * name and position, and opens the pay channel panel for it.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication.Proto;
using Com.Calvalin;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;

/// <summary>
/// 商店的充值分页：列出充值包（CommonData.RefillList），点一个后选择支付方式。
/// </summary>
public class RechargeFrame : MonoBehaviour
{
    public GameObject PrepaymentTemplate;
    public UIGrid Grid;

    /// <summary>
    /// Label pool kept across enables, so ShowList reuses earlier clones instead of cloning again.
    /// </summary>
    private readonly List<UILabel> _labels = new List<UILabel>();

    void OnEnable()
    {
        // Each row is name, price with two decimals after ￥, then the currency label; a price of 6
        // shows as "￥6.00".
        var texts = CommonData.RefillList.ConvertAll(x => string.Format("{0} ￥{1:0.00} {2}", x.DisplayName, x.Price,
            CurrencyHelper.GetPriceLabel(x.CurrencyCount, (CurrencyHelper.CurrencyType)x.CurrencyType)));
        ShopPanel.ShowList(texts, PrepaymentTemplate, Grid, _labels);
    }

    public void OnPrepaymentClick(int index)
    {
        // Set before ClickAPrepayment, which reads LastPos into the event's "pos" field.
        TradeManager.LastPos = GuandanAnalysis.PosShop;
        ClickAPrepayment(CommonData.RefillList[index]);
    }

    /// <summary>
    /// 打开选择支付方式的面板。充值包先登记，交易号回来时要按名字查它。
    /// </summary>
    public static void ClickAPrepayment(Prepayment prepayment)
    {
        CommonData.RegisterPrepayment(prepayment);
        CalvalinAnalysis.Instance.OnEvent("click_prepayment", new Dictionary<string, object> { { "pname", prepayment.Name }, { "pos", TradeManager.LastPos } });
        ChoosePayChannelPanel.Load();
        // Only a panel that exists after Load is filled with the package.
        if (ChoosePayChannelPanel.Instance)
        {
            ChoosePayChannelPanel.Instance.SetAndRefresh(prepayment);
        }
    }
}
