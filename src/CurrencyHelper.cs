/*
 * Maps currency type codes to display symbols and names and formats prices and balance changes
 * with them. The symbol dictionary covers the two in-game currencies, experience and the five VIP
 * types; real currencies are rejected by GetCurrencySymbol, and unknown types fall back to "█".
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Communication.Proto;
using UnityEngine;

public static class CurrencyHelper
{
    public enum CurrencyType
    {
        Jindan = 0,
        Yinpiao = 1,
        Exp = 200, //经验
        VIP1 = 10001, //天VIP
        VIP2 = 10002, //天白银VIP
        VIP3 = 10003, //天黄金VIP
        VIP4 = 10004, //天钻石VIP
        VIP5 = 10005, //天至尊VIP
        RMB = 20001, //人民币
        USD = 20002, //美元
        HKD = 20003, //港币
        HallBroadcast = 50002 //大厅广播扣费
    }

    public const string GOLD_EGG_SYMBOL = "[金蛋]";

    public const string YIN_PIAO_SYMBOL = "[银票]";

    public const string YUAN_BAO_SYMBOL = "[元宝]";

    public const string EXP_SYMBOL = "经验";

    /// <summary>
    /// {GOLD_EGG_SYMBOL, YIN_PIAO_SYMBOL, ...}
    /// 仅仅货币精灵.
    /// </summary>
    public static readonly string[] CurrencySpriteNames =
        new[] { GOLD_EGG_SYMBOL, YIN_PIAO_SYMBOL, YUAN_BAO_SYMBOL, EXP_SYMBOL };

    /// <summary>
    /// Only types listed here count as recognized; RMB, USD, HKD and HallBroadcast are absent.
    /// </summary>
    static readonly Dictionary<CurrencyType, string> CurrencySymbolDict = new Dictionary<CurrencyType, string>
    {
        { CurrencyType.Jindan, GOLD_EGG_SYMBOL },
        { CurrencyType.Yinpiao, YIN_PIAO_SYMBOL },
        //经验，经验也是虚拟货币
        { CurrencyType.Exp, EXP_SYMBOL},
        { CurrencyType.VIP1, "天VIP" },
        { CurrencyType.VIP2, "天白银VIP" },
        { CurrencyType.VIP3, "天黄金VIP" },
        { CurrencyType.VIP4, "天钻石VIP" },
        { CurrencyType.VIP5, "天至尊VIP" }
    };

    public static bool CheckCanVirtualCurrencyRecognize(CurrencyType type)
    {
        return CurrencySymbolDict.ContainsKey(type);
    }

    public static bool CheckCanVirtualCurrencyRecognize(int typeID)
    {
        // Any int casts to the enum without a check; codes with no key return false.
        return CheckCanVirtualCurrencyRecognize((CurrencyType)typeID);
    }
    //返回一种货币 xxx[金蛋]
    public static string GetCurrencySymbol(CurrencyType type)
    {
        // Integer division sends codes 20000 to 29999, the real currencies, here: 20002 / 10000 =
        // 2.
        if ((int)type / 10000 == 2)
        {
            Debug.LogError("Only virtual currency and VIP can use this method, NO real currency! type == " + type);
            return "█";
        }

        // HallBroadcast and undefined codes fall through to the same placeholder.
        return CurrencySymbolDict.ContainsKey(type) ? CurrencySymbolDict[type] : "█";
    }
    //返回一种货币.比如
    //CurrencyType.Jindan -> "金蛋"
    //CurrencyType.Yinpiao -> "银票"
    public static string GetCurrencyName(CurrencyType type)
    {
        // Unlike symbols, all five VIP types share "VIP", real currencies get names, and Exp falls
        // to the placeholder.
        switch (type)
        {
            case CurrencyType.Jindan:
                return "金蛋";
            case CurrencyType.Yinpiao:
                return "银票";
            case CurrencyType.VIP1:
            case CurrencyType.VIP2:
            case CurrencyType.VIP3:
            case CurrencyType.VIP4:
            case CurrencyType.VIP5:
                return "VIP";
            case CurrencyType.RMB:
                return "人民币";
            case CurrencyType.USD:
                return "美元";
            case CurrencyType.HKD:
                return "港币";
            default:
                return "█";
        }
    }

    public static string GetPriceLabel(long count, CurrencyType currencyType)
    {
        // For example 5 with Jindan gives "5[金蛋]".
        return string.Format("{0}{1}", count, GetCurrencySymbol(currencyType));
    }

    //有正负号
    public static string GetMoneyChangeString(long count, CurrencyType currencyType)
    {
        // The sign is written explicitly: -3 with Yinpiao gives "-3[银票]", and 0 gives "+0[银票]".
        return string.Format("{0}{1}{2}", count >= 0 ? '+' : '-', Math.Abs(count), GetCurrencySymbol(currencyType));
    }

    /// <summary>
    ///     5[金蛋]
    /// </summary>
    public static string GetPriceLabel(this Currency currency)
    {
        if (currency == null)
        {
            // A null currency gives an empty label; otherwise Type is cast to CurrencyType, so
            // unknown codes show "█".
            return string.Empty;
        }
        return string.Format("{0}{1}", currency.Count, GetCurrencySymbol((CurrencyType)currency.Type));
    }
}
