/*
 * Extension helpers over the User message that turn its fields into display strings, currency
 * amounts and level progress, merge partial updates into an existing User, build a User from a
 * UserBase, and equip or remove shop items. Identity checks all go through IsSameUsernameWith, and
 * IsMe compares against the shared CommonData.MyUser. InstallItem looks items up in the shared
 * CommonData.CommodityList, writes the User's Hair, Body or ItemShowList, then refreshes two
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;
using UnityEngine;

namespace Assets.Scripts.Data.Helpers
{
    public static class CUserExtensions
    {
        /// <summary>
        /// Gives the first shown item, or null when the list is empty; after InstallItem removes a
        /// desk item the single entry is an empty string.
        /// </summary>
        public static string DeskItem(this User cuser)
        {
            return cuser.ItemShowList.FirstOrDefault();
        }

        public static string GetFormattedLevelString(this User cuser)
        {
            return string.Format("Lv{0}", cuser.Level);
        }

        public static string GetWinRateString(this User cuser)
        {
            // Multiplying by 1f forces float division: 3 wins over 4 rounds passes 0.75. With
            // RoundCount 0 the value is NaN or Infinity rather than an exception.
            return CommonData.Float2Percent(1f * cuser.WinCount / cuser.RoundCount);
        }

        public static bool IsSameUsernameWith(this User cuser, string other)
        {
            //参数者非法
            if (string.IsNullOrEmpty(other))
            {
                return false;
            }

            // A null receiver also yields false, so with the check above two empty usernames never
            // match.
            return cuser != null && cuser.Username == other;
        }

        public static bool IsSameUsernameWith(this User cuser, User other)
        {
            // other is dereferenced directly, so it must not be null.
            return cuser.IsSameUsernameWith(other.Username);
        }

        public static Currency GetCurrency(this User cuser, CurrencyHelper.CurrencyType currencyType)
        {
            // Only Jindan and Yinpiao get a non-zero Count; other types keep their code as Type
            // but get Count 0.
            return new Currency((int)currencyType, cuser.GetCurrencyAmount(currencyType));
        }

        public static bool IsMe(this User cuser)
        {
            // CommonData.MyUser must be set, since the User overload reads its Username.
            return cuser.IsSameUsernameWith(CommonData.MyUser);
        }

        //返回一个货币金额
        public static long GetCurrencyAmount(this User cuser, CurrencyHelper.CurrencyType currencyType)
        {
            // Exp, VIP, real money and broadcast types all return 0, even though User has an Exp
            // field.
            switch (currencyType)
            {
                case CurrencyHelper.CurrencyType.Jindan:
                    return cuser.Money;
                case CurrencyHelper.CurrencyType.Yinpiao:
                    return cuser.SecondMoney;
                default:
                    return 0;
            }
        }

        public static Texture2D GetHeadIcon(this User cuser)
        {
            // Sex 0 selects the "f" texture and any other value the "m" one; the result is null if
            // no Texture2D exists at that path.
            string path = "Textures/head-default-" + (cuser.Sex == 0 ? "f" : "m");
            return Resources.Load(path, typeof(Texture2D)) as Texture2D;
        }

        public static float LevelupPercent(this User cuser)
        {
            // Progress inside the current level: Exp 150, ExpFloor 100, ExpCeil 300 gives 50 / 200
            // = 0.25.
            long exp = cuser.Exp - cuser.ExpFloor;
            long total = cuser.ExpCeil - cuser.ExpFloor;

            // Experience at or below the floor, or a zero or inverted span, gives 0 instead of a
            // negative or a division by zero; Clamp01 caps values past the ceiling at 1.
            if (exp <= 0 || total <= 0)
            {
                return 0f;
            }

            return Mathf.Clamp01(exp * 1f / total);
        }

        public static void SyncWith(this User cuser, User newUser)
        {
            // Only fields the update marks present through its Has flags are copied, so a partial
            // message leaves the rest unchanged; a different username aborts after logging, and
            // Username is never overwritten.
            if (cuser.Username != newUser.Username)
            {
                Debug.LogError(String.Format("{0}!={1},用户名不一致怎么能同步",
                    cuser.Username, newUser.Username));
                return;
            }
            if (newUser.HasMoney)
            {
                cuser.Money = newUser.Money;
            }
            if (newUser.HasSecondMoney)
            {
                cuser.SecondMoney = newUser.SecondMoney;
            }
            if (newUser.HasBody)
            {
                cuser.Body = newUser.Body;
            }
            // The list has no Has flag, so an empty list counts as not sent and cannot clear shown
            // items here.
            if (newUser.ItemShowList.Count > 0)
            {
                cuser.ItemShowList = newUser.ItemShowList;
            }
            if (newUser.HasWinCount)
            {
                cuser.WinCount = newUser.WinCount;
            }
            if (newUser.HasRoundCount)
            {
                cuser.RoundCount = newUser.RoundCount;
            }
            if (newUser.HasExp)
            {
                cuser.Exp = newUser.Exp;
            }
            if (newUser.HasSex)
            {
                cuser.Sex = newUser.Sex;
            }
            if (newUser.HasHair)
            {
                cuser.Hair = newUser.Hair;
            }
            if (newUser.HasReady)
            {
                cuser.Ready = newUser.Ready;
            }
            if (newUser.HasTempLeave)
            {
                cuser.TempLeave = newUser.TempLeave;
            }
            if (newUser.HasLevel)
            {
                cuser.Level = newUser.Level;
            }
            if (newUser.HasNickname)
            {
                cuser.Nickname = newUser.Nickname;
            }
            if (newUser.HasVip)
            {
                cuser.Vip = newUser.Vip;
            }
            if (newUser.HasEscapeCount)
            {
                cuser.EscapeCount = newUser.EscapeCount;
            }
            if (newUser.HasEmail)
            {
                cuser.Email = newUser.Email;
            }
            if (newUser.HasDescription)
            {
                cuser.Description = newUser.Description;
            }
            if (newUser.HasTitle)
            {
                cuser.Title = newUser.Title;
            }
            if (newUser.HasCity)
            {
                cuser.City = newUser.City;
            }
            if (newUser.HasVipGrowth)
            {
                cuser.VipGrowth = newUser.VipGrowth;
            }
            if (newUser.HasVipLeftDays)
            {
                cuser.VipLeftDays = newUser.VipLeftDays;
            }
            if (newUser.HasExpCeil)
            {
                cuser.ExpCeil = newUser.ExpCeil;
            }
            if (newUser.HasExpFloor)
            {
                cuser.ExpFloor = newUser.ExpFloor;
            }
        }

        /// <summary>
        /// Not an extension method: four fields are copied unconditionally and optional ones only
        /// when present; fields UserBase lacks, such as SecondMoney or Exp, keep the User's
        /// defaults.
        /// </summary>
        public static User FromUserBase(UserBase userBase)
        {
            var ret = new User
            {
                Username = userBase.Username,
                Nickname = userBase.Nickname,
                Level = userBase.Level,
                Sex = userBase.Sex
            };
            //以下是可选属性.如果没有的话就会被设为初始值.
            if (userBase.HasVip)
            {
                ret.Vip = userBase.Vip;
            }
            if (userBase.HasLocalMoney)
            {
                // LocalMoney lands in Money, the field GetCurrencyAmount reads for Jindan.
                ret.Money = userBase.LocalMoney;
            }
            if (userBase.HasRoundCount)
            {
                ret.RoundCount = userBase.RoundCount;
            }
            if (userBase.HasWinCount)
            {
                ret.WinCount = userBase.WinCount;
            }
            if (userBase.HasEscapeCount)
            {
                ret.EscapeCount = userBase.EscapeCount;
            }
            if (userBase.HasHair)
            {
                ret.Hair = userBase.Hair;
            }
            if (userBase.HasBody)
            {
                ret.Body = userBase.Body;
            }
            if (userBase.HasDeskItem)
            {
                // Stored as the first list entry so DeskItem() returns it.
                ret.ItemShowList.Add(userBase.DeskItem);
            }
            if (userBase.HasDescription)
            {
                ret.Description = userBase.Description;
            }
            if (userBase.HasTitle)
            {
                ret.Title = userBase.Title;
            }
            return ret;
        }

        /// <summary>
        ///     装上或卸下商品
        /// </summary>
        public static Commodity InstallItem(this User cuser, string itemName, bool isInstall)
        {
            // An unknown name logs, returns null and changes nothing, without refreshing panels.
            var commodity = CommonData.CommodityList.Find(x => x.Name == itemName);
            if (commodity == null)
            {
                Debug.LogWarning("can't find Commodity " + itemName + " in totalDict PlyerInfo.cs:178");
                return null;
            }
            // Removing writes an empty string into the slot rather than clearing it.
            var installItemName = isInstall ? itemName : string.Empty;

            // Any other commodity type only logs, yet panels are still refreshed and the commodity
            // returned.
            switch (commodity.Type)
            {
                    //桌面图案10000
                case 10000:
                    // A new one-element list replaces whatever was shown, so at most one desk item
                    // is kept.
                    cuser.ItemShowList = new List<string> { installItemName };
                    break;
                    //发型21000
                case 21000:
                    cuser.Hair = installItemName;
                    break;
                    //服饰24000
                case 24000:
                    cuser.Body = installItemName;
                    break;
                default:
                    Debug.Log("can't use this item " + itemName + " GER.cs:157");
                    break;
            }
            FirstPersonGamePanel.RefreshPlayersInterface();
            WindSubPanel.RefreshInterface();
            return commodity;
        }
    }
}
