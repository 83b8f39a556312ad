/*
 * Builds UI sprite names for VIP levels, clamping card levels to 1–5 and giving an empty badge
 * name outside that range.
 */
using UnityEngine;

public static class VipHelper
{
    //返回VIP卡牌精灵名.
    //比如new sprite{spriteName = GetVipCardSpriteName(3)}
    public static string GetVipCardSpriteName(int level)
    {
        if (level < 1 || level > 5)
        {
            Debug.LogWarning("参数level out of range[0,5], level = " + level);
        }
        // After the warning, 0 gives "Vip_star1" and 7 gives "Vip_star5".
        level = Mathf.Clamp(level, 1, 5);
        return "Vip_star" + level;
    }

    public static string GetVipBadgeSpriteName(int vipLevel)
    {
        if (vipLevel <= 0 || vipLevel > 5)
        {
            return string.Empty;
        }
        return string.Format("vip{0}", vipLevel);
    }

}
