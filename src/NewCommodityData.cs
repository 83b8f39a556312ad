/*
 * Tracks which commodity names carry a "new" marker and which have been seen, in two in-memory
 * lists persisted to PlayerPrefs as comma-joined strings. LoadNewCommodityList replaces both lists
 * from storage and SaveCommodityList writes both back; the add and mark methods touch only memory.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     音效，套装类，聊天框表情 新商品小红点
/// </summary>
public static class NewCommodityData
{
    const string KeyForNewCommodityList = "NewCommodityList";

    const string KeyForOldCommodityList = "OldCommodityList";

    public static readonly List<string> NewCommodityList = new List<string>();

    public static readonly List<string> OldCommodityList = new List<string>();

    public static void AddCommodityNew(string cname)
    {
        // Duplicates are skipped, but OldCommodityList is not checked, so a seen name can be
        // marked new again.
        if (!NewCommodityList.Contains(cname))
        {
            NewCommodityList.Add(cname);
        }
    }

    public static void SetCommodityOld(string cname)
    {
        // Removing a name that is absent has no effect; the name is still recorded as old.
        NewCommodityList.Remove(cname);
        if (!OldCommodityList.Contains(cname))
        {
            OldCommodityList.Add(cname);
        }
    }

    public static void LoadNewCommodityList()
    {
        NewCommodityList.Clear();

        var all = PlayerPrefs.GetString(KeyForNewCommodityList, string.Empty);

        if (!string.IsNullOrEmpty(all))
        {
            // A name containing a comma splits into two entries on reload, and stored duplicates
            // are kept.
            var allrecord = all.Split(',');
            NewCommodityList.AddRange(allrecord);
        }
        OldCommodityList.Clear();

        //用于兼容旧版本
        all = PlayerPrefs.GetString(KeyForOldCommodityList, string.Empty);
        if (!string.IsNullOrEmpty(all))
        {
            var allrecord = all.Split(',');
            OldCommodityList.AddRange(allrecord);
        }

        Debug.Log("从硬盘读取商品小红点数据NewList={" + string.Join(",", NewCommodityList.ToArray()) +
                  "}\nOldList={" + string.Join(",", OldCommodityList.ToArray()) + "}");
    }

    public static void SaveCommodityList()
    {
        var all = string.Join(",", NewCommodityList.ToArray());
        PlayerPrefs.SetString(KeyForNewCommodityList, all);
        all = string.Join(",", OldCommodityList.ToArray());
        PlayerPrefs.SetString(KeyForOldCommodityList, all);
    }
}
