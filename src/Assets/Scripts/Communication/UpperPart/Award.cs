/*
 * Received command that shows an award: it refreshes user info, then shows each currency in the
 * award through GiftPanel.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class Award : Proto.Award, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            PopAward(this);
        }

        /// <summary>
        /// Static so other code can pass in any Proto.Award. User info is requested before the null
        /// and panel checks, so it is refreshed even when nothing is shown.
        /// </summary>
        public static void PopAward(Proto.Award award)
        {
            RequestUserInfo.RequestNow();
            if (GiftPanel.Instance && award != null)
            {
                for (int i = 0; i < award.ItemList.Count; i++)
                {
                    Proto.Currency c = award.ItemList[i];
                    // Each gift is staggered by half its index: three items get delays of 0, 0.5
                    // and 1.0.
                    GiftPanel.Instance.ShowACurrencyGift(c,i * 0.5f);
                }
            }
        }
    }
}
