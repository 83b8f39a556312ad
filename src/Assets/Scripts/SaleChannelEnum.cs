/*
 * Distribution channels the app can ship through, numbered consecutively from 0 to 36 with
 * Test_Inner last; the number is the stable identity, so new channels should be appended rather
 * than inserted.
 */
namespace Assets.Scripts
{
    public enum SaleChannelEnum
    {
        NanjingTV = 0,
        iguandan_com = 1,
        PublicBeta = 2,
        _10086_Duohe = 3,
        _10000_Duohe = 4,
        _10010_Store = 5,
        _10086_WCX = 6,
        _91market = 7,
        Anzhuo = 8,
        Market360 = 9,
        QQ = 10,
        Baidu = 11,
        Sina_weibo = 12,
        Anzhi = 13,
        Dangle = 14,
        Wandoujia = 15,
        _3G = 16,
        Appchina = 17,
        Gfan = 18,
        Mumayi = 19, //木蚂蚁-发行渠道
        Eoe = 20,
        _163market = 21,
        NDuo = 22,
        Opera = 23,
        Coolmart = 24,
        AppStore = 25,
        Liantong = 26,
        Dianxin = 27,
        Wansheng = 28,
        Tecent_Yingyongbao = 29,
        ITV = 30,
        YanZong = 31,
        Nibiru = 32,
        MDO = 33,
        Yidong_MM = 34,
        Xiaomi = 35,

		/// <summary>
		/// Kept last so that every release channel has a lower value than this one.
		/// </summary>
		Test_Inner = 36,
	}
}
