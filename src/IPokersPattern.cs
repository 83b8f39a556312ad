/*
 * Card-combination contract; both matching and comparing take the current host rank as input.
 */
using System;
using System.Collections.Generic;

public interface IPokersPattern
{
    List<Poker> Pokers { get; }
    int TypeCode { get; }
    bool Match(List<Poker> pokers, PokerNumType host);
    int CompareTo(IPokersPattern pattern, PokerNumType host);
    string ToString();
}
