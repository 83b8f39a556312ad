/*
 * A card is held as one byte id, and its rank, suit, sprite name and display strings are decoded
 * from that id. Helpers convert between byte id arrays, byte lists and Poker lists. The comparers
 * and Guandan patterns read NumType, SuitType and IsHeartHost from these values, so the id layout
 * decoded here decides how cards sort and match.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public struct Poker
{
    public Byte pokerID;//0~53版本的id
    public Poker(Byte newPokerID)
    {
        pokerID = newPokerID;
    }
    public Poker(int newPokerID)
    {
        pokerID = (byte)newPokerID;
    }
    public PokerNumType NumType
    {
        get
        {
            // Ids 1 to 54 map to themselves, 0 maps to 54, and larger bytes wrap modulo 54. The
            // result 53 is the black joker (PX) and 54 the red joker (PD), so ids 0 and 54 are
            // both the red joker. Each block of 13 starts with the ace: id 14 gives (25 % 13) + 2
            // = 14, which NumTypeIntToString shows as "A", and id 13 gives 13, a K.
            int tmp = (pokerID + 53) % 54 + 1;
            if (tmp > 52)
            {
                return tmp == 53 ? PokerNumType.PX : PokerNumType.PD;
            }
            else
            {
                return (PokerNumType)((tmp + 11) % 13 + 2);
            }
        }
    }
    public PokerSuitType SuitType
    {
        get
        {
            int tmp = (pokerID + 53) % 54 + 1;
            if (tmp > 52)
            {
                return PokerSuitType.JOKER;
            }
            else
            {
                // Blocks 1–13, 14–26, 27–39 and 40–52 give suit values 1 to 4. For example, id 27
                // gives (26 / 13) + 1 = 3.
                return (PokerSuitType)((tmp - 1) / 13 + 1);
            }

        }
    }
    public string LatterSpriteName
    {
        get
        {
            if (NumType == PokerNumType.PX)
                return "joker_black";
            if (NumType == PokerNumType.PD)
                return "joker_red";
            // The sprite name uses the numeric rank, so a heart ace yields "heart_14".
            string num = ((int)NumType).ToString();
            string suit = SuitType.ToString().ToLower();
            return suit + "_" + num;
        }
    }
    public override string ToString()
    {
        string num = NumType.ToString();
        // Rank enum names carry one leading character before the rank, which is dropped here and
        // in GetNumTypeString. The suit name is cut to its first four letters.
        num = num.Remove(0, 1);
        return "(" + pokerID + ":" + num + "," + SuitType.ToString().Substring(0, 4) + ")";
    }
    public bool SuitNumSameAs(Poker other)
    {
        return SuitType == other.SuitType && NumType == other.NumType;
    }
    public bool IsHeartHost(PokerNumType host)
    {
        if (NumType == host && SuitType == PokerSuitType.HEART)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool IsJoker
    {
        get
        {
            return NumType == PokerNumType.PD || NumType == PokerNumType.PX;
        }
    }
    public static string GetNumTypeString(PokerNumType numType)
    {
        string num = numType.ToString();
        num = num.Remove(0, 1);
        return num;
    }
    public static Poker GetRandomPoker()
    {
        return GetRandomPoker(0);
    }
    public static Poker GetRandomPoker(int demand)
    {
        int random = 0;
        // Range excludes its upper bound, so 0 draws ids 1 to 54, 1 draws 1 to 52 (no jokers) and
        // 2 draws 53 or 54. Any other value keeps 0, which decodes to the red joker.
        switch (demand)  //0随机1非王2王
        {
            case 0:
                random = UnityEngine.Random.Range(1, 55);
                break;
            case 1:
                random = UnityEngine.Random.Range(1, 53);   //小于53
                break;
            case 2:
                random = UnityEngine.Random.Range(53, 55);
                break;
            default:
                break;
        }
        return new Poker((byte)random);
    }
    public static List<Poker> GetPokerListFromProto(byte[] pokerIDList)
    {
        List<Poker> result;
        // A null array yields an empty list rather than null, unlike ByteArrayToList.
        if (pokerIDList!=null)
        {
            result = new List<Poker>();
            foreach (byte id in pokerIDList)
            {
                result.Add(new Poker(id));
            }
        }else
        {
            result = new List<Poker>();
        }
        return result;
    }
    public static byte[] GetPokerIDListFromPokerList(List<Poker> pokers)
    {
        // Expects a non-null list. The array keeps the list's order.
        byte[] result = new byte[pokers.Count];
        for (int i = 0; i < pokers.Count; i++)
        {
            result[i] = pokers[i].pokerID;
        }
        return result;
    }

    public static string NumTypeIntToString(int numTypeInt)
    {
        if (2 <= numTypeInt && numTypeInt <= 10)
        {
            return numTypeInt.ToString();
        }
        else if (numTypeInt == 11)
        {
            return "J";
        }
        else if (numTypeInt == 12)
        {
            return "Q";
        }
        else if (numTypeInt == 13)
        {
            return "K";
        }
        else if (numTypeInt == 14)
        {
            return "A";
        }
        else
        {
            // Values outside 2 to 14 are logged and come back as the text "Error".
            Debug.LogError("还有别的NumType吗？");
            return "Error";
        }
    }

    public static string PokersToString(List<Poker> pokers)
    {
        // Card strings are appended with no separator between them.
        StringBuilder sb = new StringBuilder("[");
        for (int i = 0; i < pokers.Count; i++)
        {
            sb.Append(pokers[i].ToString());
        }
        sb.Append("]");
        return sb.ToString();
    }
    public string GetChineseName()
    {
        string part1;
        switch (SuitType)
        {
            case PokerSuitType.SPADE:
                part1 = "黑桃";
                break;
            case PokerSuitType.CLUB:
                part1 = "梅花";
                break;
            case PokerSuitType.DIAMOND:
                part1 = "方片";
                break;
            case PokerSuitType.HEART:
                part1 = "红桃";
                break;
            default:
                // Jokers get a null suit part, and concatenating null adds nothing, so they print
                // only their joker name.
                part1 = null;
                break;
        }

        string part2;
        if (NumType == PokerNumType.PX)
        {
            part2 = "小王";
        }
        else if (NumType == PokerNumType.PD)
        {
            part2 = "大王";
        }
        else
        {
            part2 = GetNumTypeString(NumType);
        }

        return part1 + part2;
    }
    public static string PokerChineseName(int pokerId)
    {
        return (new Poker(pokerId)).GetChineseName();
    }
    public static byte[] ByteListToArray(IList<byte> byteList)
    {
        // Null input gives null output here and in ByteArrayToList.
        if (byteList == null) { return null; }
        byte[] res = new byte[byteList.Count];
        for (int i = 0; i < res.Length; i++)
        {
            res[i] = byteList[i];
        }
        return res;
    }
    public static List<byte> ByteArrayToList(byte[] byteArray)
    {
        if (byteArray == null) { return null; }
        List<byte> res = new List<byte>();
        for (int i = 0; i < byteArray.Length; i++)
        {
            res.Add(byteArray[i]);
        }
        return res;
    }

    public static bool operator ==(Poker pl, Poker pr)
    {
        // Equality compares raw ids only. Ids 0 and 54 both decode to the red joker, yet they are
        // unequal here, while SuitNumSameAs treats them as the same card.
        return pl.pokerID == pr.pokerID;
    }
    public static bool operator !=(Poker pl, Poker pr)
    {
        return !(pl == pr);
    }
}
