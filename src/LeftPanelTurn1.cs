/*
 * Button handlers for a hall side panel: each one opens a panel, picks a shop tab, or sends a
 * price request for an action.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;

public class LeftPanelTurn1 : MonoBehaviour
{
    public void OnTreasureChestBtnClick()
    {
        TreasureChestInfoPanel.Load();
    }

    public void OnExchangeClick()
    {
        // The tab call uses ShopPanel.Instance right after Load, so Load must leave an instance in
        // place.
        ShopPanel.Load();
        ShopPanel.Instance.OnTab2Click();
    }

    public void OnBuyCommodityClick()
    {
        ShopPanel.Load();
        ShopPanel.Instance.OnTab3Click();
    }

    public void OnEditNicknameClick()
    {
        GenerateNicknamePanel.Load();
    }

    public void OnRecoverWinRateClick()
    {
        HRequester.Instance.Send(new RequestActionPrice(RequestActionPrice.ActionTypes.Nothing));
    }
}
