/*
 * Holds the card game's state for the current hand as static members: base score and multiplier,
 * the local player's cards, remaining-card counts in eight slots, the last played pattern, and a
 * card record list. Clear resets these for a new hand, but leaves LastChuPai and the two tribute
 * counters untouched.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication.Proto;

public static class GuandanData
{
    public static long BaseScore { get; set; }

    public static int CurMultiple { get; set; }

    public static int DizhuWind { get; set; }

    // 0,1,2,...., back of card = 52
    public static readonly List<int> DipaiList = new List<int>();
    public static readonly List<Poker> MyPokers = new List<Poker>();

    /// <summary>
    /// Starts with 32 in each of the eight slots, but Clear sets every slot to -1.
    /// </summary>
    public static int[] LeftNoPokersArray = { 32, 32, 32, 32, 32, 32, 32, 32};
    public static object LastPleaseCmd;
    public static IPokersPattern LastChuPai;
    public static List<int> PokerRecords;  // [id(0-52)] --> [num(0-7)]

    public static int HowManayJingong = 0;
    public static int HowManyHuangong = 0;

    public static void Clear()
    {
        BaseScore = 0;
        // The multiplier resets to 1, not 0.
        CurMultiple = 1;
        for (int i = 0; i < LeftNoPokersArray.Length; i++)
        {
            LeftNoPokersArray[i] = -1;
        }
        DipaiList.Clear();
        MyPokers.Clear();
        LastPleaseCmd = null;
        // PokerRecords keeps its length, with entries zeroed rather than removed, and a null list
        // stays null.
        if (PokerRecords != null)
        {
            for (int i = 0; i < PokerRecords.Count; i++)
            {
                PokerRecords[i] = 0;
            }
        }
    }
}
