/*
 * Shows the current VIP level and the exchange offers in CommonData.VipExchangeList. Each time the
 * page is enabled it first shows the cached data, then asks the server for the list again. A click
 * sends an exchange request for the offer at that position.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;
using RequestExchangeVip = Assets.Scripts.Communication.UpperPart.RequestExchangeVip;

/// <summary>
/// 商店的VIP分页：当前VIP和剩余天数，以及可兑换的VIP（CommonData.VipExchangeList）。
/// </summary>
public class VipSubPanel : MonoBehaviour
{
    public static VipSubPanel Instance { get; private set; }

    public UILabel LblVip;
    public GameObject VipExchangeTemplate;
    public UIGrid Grid;

    private readonly List<UILabel> _labels = new List<UILabel>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    void OnEnable()
    {
        // Cached data first, so the page is filled before the list request is answered.
        Refresh();
        HRequester.Instance.Send(new RequestVipExchangeList());
    }

    public void Refresh()
    {
        var user = CommonData.MyUser;
        // No user, or a level of 0 or below, reads "还不是VIP"; level 3 with 12 days left reads "VIP3
        // 剩余12天".
        LblVip.text = (user == null || user.Vip <= 0) ? "还不是VIP" : string.Format("VIP{0} 剩余{1}天", user.Vip, user.VipLeftDays);
        var texts = CommonData.VipExchangeList.ConvertAll(x => string.Format("VIP{0} {1}", x.TargetLevel, x.Price.GetPriceLabel()));
        ShopPanel.ShowList(texts, VipExchangeTemplate, Grid, _labels);
    }

    public void OnVipExchangeClick(int index)
    {
        // index is a position in VipExchangeList, the same order the labels were built from.
        var item = CommonData.VipExchangeList[index];
        // Stored before the send so it is already set whenever the reply is handled.
        RequestExchangeVipResult.LastVipExchangeClick = item;
        HRequester.Instance.Send(new RequestExchangeVip(item.Name));
    }
}
