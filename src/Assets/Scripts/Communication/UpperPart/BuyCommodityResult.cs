/*
 * Applies the server's answer to a purchase. On success it sets the bag's count for the item,
 * updates the shop frame and money, refreshes data, sends a UseCommodity request for the item and
 * reports analytics events. Any other result is only logged. LastPos, when non-empty, prefixes the
 * success event name and is cleared after every result, success or not.
 */
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground.Shop;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BuyCommodityResult : Assets.Scripts.Communication.Proto.BuyCommodityResult, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BuyCommodityResult() { }

        /// <summary>
        /// Prefix for the next success event. For example, shop gives shop_buyc_success, while null
        /// or empty gives buycommodity_ok.
        /// </summary>
        public static string LastPos = null;

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            switch ((ResultType) Result)
            {
                case ResultType.Success:
                    AudioManager.PlayOneShot(AudioManager.Instance.用金币);
                    BagItem targetBagItem = CommonData.MyBag.ItemList.Find(x => x.Name == Name);
                    // CurrentCount is the server's total, so an existing item's count is
                    // overwritten rather than added to, and a new item starts with that total.
                    if (targetBagItem == null)
                    {
                        targetBagItem = new BagItem(Name, CurrentCount, 0);
                        CommonData.MyBag.ItemList.Add(targetBagItem);
                    }
                    else 
                    {
                        targetBagItem.Count = CurrentCount;
                    }
                    
                    var commodity = CommonData.CommodityList.Find(x => x.Name == Name);
                    if (commodity != null)
                    {
                        Toast.CreateToast("恭喜，购买" + commodity.DisplayName + "成功！\n祝您购物愉快！");
                        if (CommoditySubPanel.Instance)
                        {
                            var frame = CommoditySubPanel.Instance.CommodityFrames.Find(x => x.Commodity.Name == Name);
                            if (frame)
                            {
                                frame.Refresh(commodity);
                            }
                        }
                    } 
                    else
                    {
                        UnityEngine.Debug.LogError("才买的东西，就找不到commodity了，Name=" + Name);
                    }
                    
                    
                    // Money is taken straight from the server; second money is updated only when
                    // it was sent.
                    CommonData.MyUser.Money = CurrentMoney;
                    if (HasCurrentSecondMoney)
                    {
                        CommonData.MyUser.SecondMoney = CurrentSecondMoney;
                    }
                    DataRefresher.Instance.Refresh();
                    HRequester.Instance.Send(new UseCommodity(Name, 1, 1));

                    if (string.IsNullOrEmpty(LastPos))
                        Com.Calvalin.Unity.Plugin.CalvalinAnalysis.Instance.OnEvent("buycommodity_ok", new System.Collections.Generic.Dictionary<string, object>() { { "cname", Name } });
                    else
                        Com.Calvalin.Unity.Plugin.CalvalinAnalysis.Instance.OnEvent(LastPos + "_buyc_success", new System.Collections.Generic.Dictionary<string, object>() { { "cname", Name } });

                    // The cost is the first level price, or 0 when there is no commodity or no
                    // prices. When the first currency type is 1 it is multiplied by 100, so 30
                    // becomes 3000.
                    var moneyCost = commodity == null || commodity.LevelPriceList.Count < 1 ? 0 : commodity.LevelPriceList[0];
                    if (commodity != null && commodity.LevelCurrencyTypeList.Count > 0 && commodity.LevelCurrencyTypeList[0] == 1) // 商品金币值x100
                        moneyCost *= 100;
                    Com.Calvalin.Unity.Plugin.CalvalinAnalysis.Instance.Buy("commodity", CurrentCount, moneyCost);

                    break;
                default:
                    UnityEngine.Debug.LogWarning("购物失败:" + Result);
                    break;
            }

            // 统计使用
            LastPos = null;
        }

    }
}
