/*
 * Defines the shared base for card-combination patterns. Each pattern keeps its own copy of its
 * cards, sorted with SortByNumType, and converts to and from the protobuf PokerPattern message
 * through its integer TypeCode. On the way in, PatternType.GetInstance uses that code to build the
 * matching subclass. Subclasses supply Match, CompareTo and TypeCode, and may keep the host-aware
 * comparer they sort with in the shared sorter field.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Guandan;
using Assets.Scripts.Communication.Proto;


public abstract class BasePokersPattern : IPokersPattern
{
    protected List<Poker> pokers = new List<Poker>();
    protected SortByNumWithHost sorter;

    public BasePokersPattern() { }
    public BasePokersPattern(List<Poker> pokers)
    {
        // The list is copied before sorting, so the caller's list keeps its order and later sorts
        // here do not reach it.
        this.pokers = new List<Poker>(pokers);
        this.pokers.Sort(new SortByNumType());
    }

    /// <summary>
    /// Returns the live list, not a copy, so a caller that sorts it reorders this pattern's cards.
    /// Subclass CompareTo methods do exactly that to the other pattern's list.
    /// </summary>
    public List<Poker> Pokers
    {
        get
        {
            return pokers;
        }
    }
    public static BasePokersPattern GetPatternFromProto(PokerPattern cpokerpattern)
    {
        List<Poker> pokers = Poker.GetPokerListFromProto(cpokerpattern.Pokers);
        // The protobuf type code picks which subclass is built, and the card IDs become its cards.
        return PatternType.GetInstance(cpokerpattern.Type, pokers);
    }

    public PokerPattern ToPokerPattern()
    {
        PokerPattern cpokerpattern = new PokerPattern();
        cpokerpattern.Type = this.TypeCode;
        cpokerpattern.Pokers = Poker.GetPokerIDListFromPokerList(pokers);
        return cpokerpattern;
    }
    public static PokerPattern GetBuchuCPattern()
    {
        PokerPattern cpokerpattern = new PokerPattern();
        // A type code of -1 with no cards is the same code BUCHU reports for a pass.
        cpokerpattern.Type = -1;
        return cpokerpattern;
    }

    public override string ToString()
    {
        string cardIds = string.Empty;
        for (int i = 0; i < pokers.Count; i++)
        {
            cardIds += pokers[i].ToString() + " ";
        }
        return string.Format("[Type=" + this.GetType().ToString() + ": Pokers={0}, TypeCode={1}]", cardIds, TypeCode);
    }
    /// <summary>
    /// Linear scan that reports whether any card has the given rank. An empty list gives false.
    /// </summary>
    protected bool Contains(List<Poker> pokers, PokerNumType type)
    {
        for (int i = 0; i < pokers.Count; i++)
        {
            if (pokers[i].NumType == type)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True only when one single card matches both the rank and the suit.
    /// </summary>
    protected bool Contains(List<Poker> pokers, PokerNumType num, PokerSuitType suit)
    {
        for (int i = 0; i < pokers.Count; i++)
        {
            if (pokers[i].NumType == num)
            {
                if (pokers[i].SuitType == suit)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public abstract bool Match(List<Poker> pokers, PokerNumType host);
    public abstract int CompareTo(IPokersPattern other, PokerNumType host);
    public abstract int TypeCode
    {
        get;
    }
}
