/*
 * Two comparers order cards under a given host rank. The red joker comes highest, then the black
 * joker, then cards of the host rank, then the rest by rank value. SortByNumSuitWithHost also
 * splits equal ranks by suit and then by id, and it sorts raw byte ids by wrapping each one in a
 * Poker.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

public class SortByNumWithHost : IComparer<Poker>
{
    private readonly PokerNumType _hostNum;

    /// <summary>
    /// The parameterless constructor is private, so callers must supply a host rank. It only logs
    /// an error.
    /// </summary>
    private SortByNumWithHost()
    {
        Debug.LogError("不给定指定host");
    }

    public SortByNumWithHost(PokerNumType host)
    {
        _hostNum = host;
    }

    public int Compare(Poker p, Poker p1)
    {
        // Sorters use only the sign, so 100 and -100 stand for greater and less. With host 7, an
        // ascending sort turns 3, black joker, 7, A into 3, A, 7, black joker, because the host
        // rank outranks the ace.
        if (p.NumType == PokerNumType.PD && p1.NumType != PokerNumType.PD)
        {
            return 100;
        }
        else if (p.NumType != PokerNumType.PD && p1.NumType == PokerNumType.PD)
        {
            return -100;
        }
        else if (p.NumType == PokerNumType.PD && p1.NumType == PokerNumType.PD)
        {
            return 0;
        }
        else if (p.NumType == PokerNumType.PX && p1.NumType != PokerNumType.PX)
        {
            return 100;
        }
        else if (p.NumType != PokerNumType.PX && p1.NumType == PokerNumType.PX)
        {
            return -100;
        }
        else if (p.NumType == PokerNumType.PX && p1.NumType == PokerNumType.PX)
        {
            return 0;
        }
        // end 大小王

        if (p.NumType == _hostNum && p1.NumType != _hostNum)
        {
            return 100;
        }
        else if (p.NumType != _hostNum && p1.NumType == _hostNum)
        {
            return -100;
        }
        else
        {
            // Two host-rank cards also reach this branch and compare equal, as do any two cards of
            // the same rank.
            if (p.NumType == p1.NumType)
            {
                return 0;
            }
            else
            {
                // Ranks are compared by enum value, where the ace is 14 and so sorts above K.
                return p.NumType - p1.NumType;
            }
        }
    }
}

public class SortByNumSuitWithHost : IComparer<Poker>, IComparer<byte>
{
    private PokerNumType hostNum;

    private SortByNumSuitWithHost()
    {
        Debug.LogError("不给定指定host");
    }

    public SortByNumSuitWithHost(PokerNumType host)
    {
        hostNum = host;
    }

    public int Compare(Poker p, Poker p1)
    {
        if (p.NumType == PokerNumType.PD && p1.NumType != PokerNumType.PD)
        {
            return 100;
        }
        else if (p.NumType != PokerNumType.PD && p1.NumType == PokerNumType.PD)
        {
            return -100;
        }
        else if (p.NumType == PokerNumType.PD && p1.NumType == PokerNumType.PD)
        {
            return 0;
        }
        else if (p.NumType == PokerNumType.PX && p1.NumType != PokerNumType.PX)
        {
            return 100;
        }
        else if (p.NumType != PokerNumType.PX && p1.NumType == PokerNumType.PX)
        {
            return -100;
        }
        else if (p.NumType == PokerNumType.PX && p1.NumType == PokerNumType.PX)
        {
            return 0;
        }
        // end 大小王

        if (p.NumType == hostNum && p1.NumType != hostNum)
        {
            // p 为雷霸，p1不为
            return 100;
        }
        else if (p.NumType != hostNum && p1.NumType == hostNum)
        {
            // p1 为雷霸，p不为
            return -100;
        }
        else
        {
            // Equal ranks fall back to the suit's enum value and then to the raw id, so distinct
            // ids that share rank and suit still get a fixed order.
            if (p.NumType == p1.NumType)
            {
                // 考虑"同类牌"(p1 == p2)
                if (p.SuitType == p1.SuitType)
                {
                    return p.pokerID.CompareTo(p1.pokerID);
                }
                else
                {
                    return p.SuitType - p1.SuitType;
                }
            }
            else
            {
                return p.NumType - p1.NumType;
            }
        }
    }

    public int Compare(byte p, byte p1)
    {
        // Lets List<byte>.Sort order card ids directly by decoding each byte as a Poker.
        return Compare(new Poker(p), new Poker(p1));
    }
}
