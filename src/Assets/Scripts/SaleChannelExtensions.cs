/*
 * Answers two yes/no questions about a SaleChannelEnum value by checking whether it appears in one
 * of two fixed static lists. Both 10086 entries of the Yidong list also appear in the single-pay
 * list, so any channel for which IsYidongJidi returns true also gets true from IsSinglePayChannel.
 */
using System.Collections.Generic;

namespace Assets.Scripts
{
    // ReSharper disable once InconsistentNaming
    public static class SaleChannelExtensions
    {
        //易动机地销售渠道
        private static readonly List<SaleChannelEnum> YidongJidiChannels = new List<SaleChannelEnum>
        {
            SaleChannelEnum._10086_Duohe, 
            SaleChannelEnum._10086_WCX
        };

        /// <summary>
        /// Channels accepted by IsSinglePayChannel. It repeats both entries of YidongJidiChannels,
        /// so adding a channel to one list does not add it to the other.
        /// </summary>
        private static readonly List<SaleChannelEnum> SinglePayChannelSaleChannels = new List<SaleChannelEnum>
        {
            SaleChannelEnum._10000_Duohe, 
            SaleChannelEnum._10010_Store,
            SaleChannelEnum._10086_Duohe, 
            SaleChannelEnum._10086_WCX
        };

        /// <summary>
        /// 支持单独计费（电信移动）技术检测的SaleChannel渠道
        /// </summary>
        /// <returns></returns>
        public static bool IsSinglePayChannel(this SaleChannelEnum channel)
        {
            return SinglePayChannelSaleChannels.Contains(channel);
        }

        /// <summary>
        /// 是否是易动机地销售渠道
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static bool IsYidongJidi(this SaleChannelEnum channel)
        {
            return YidongJidiChannels.Contains(channel);
        }
    }
}
