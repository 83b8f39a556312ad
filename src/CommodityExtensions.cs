/*
 * Classifies shop commodities by their numeric Type code (hair, body or desk item), picks the
 * sprite atlas and sprite names used to show them, and checks them against the local player's bag
 * and current look held in CommonData. Hair and body items count as figure decorations and use the
 * figure atlas; every other type uses the item atlas.
 */
using Assets.Scripts.Communication.Proto;

public static class CommodityExtensions
{
    private const int BY_TIME = 0;
    private const int BY_COUNT = 1;
    public const int TYPE_INTERNAL = 11;
    public const int TYPE_DESK_ITEM = 10000;
    public const int TYPE_HAIR = 21000;
    public const int TYPE_BODY = 24000;
    public const string bodyGirlDefault = "bodyGirlDefault";
    public const string bodyBoyDefault = "bodyBoyDefault";
    public const string hairGirlDefault = "hairGirlDefault";
    public const string hairBoyDefault = "hairBoyDefault";
    public const string picDEFAULT_DESK_ITEM = "deskCoffee";

    public static bool IsBodyDecoration(this Commodity commodity)
    {
        return commodity.Type == TYPE_BODY;
    }

    public static bool IsHeadDecoration(this Commodity commodity)
    {
        return commodity.Type == TYPE_HAIR;
    }

    public static bool IsFigureDecoration(this Commodity commodity)
    {
        return IsHeadDecoration(commodity) || IsBodyDecoration(commodity);
    }

    public static bool IsDeskItem(this Commodity commodity)
    {
        return commodity.Type == TYPE_DESK_ITEM;
    }

    public static UIAtlas GetAtlas(this Commodity commodity)
    {
        if (commodity.IsFigureDecoration())
        {
            return AtlasManager.figureAtlas;
        }

        return AtlasManager.itemAtlas;
    }

    public static string OriSpriteName(this Commodity commodity)
    {
        // When OverridePic is present, it replaces Name as the sprite name.
        return commodity.HasOverridePic ? commodity.OverridePic : commodity.Name;
    }

    public static string IconSpriteName(this Commodity commodity)
    {
        // Looks up the sprite name in the atlas chosen by type. If that atlas has no such sprite,
        // a generic default icon name is returned instead.
        var atlas = GetAtlas(commodity);
        var oriSpriteName = OriSpriteName(commodity);
        return atlas.GetSprite(oriSpriteName) == null ? "goodsicon-default" : oriSpriteName;
    }

    public static string TagSpriteName(this Commodity commodity)
    {
        // A negative TagId means no tag and gives an empty name; for example, TagId 3 gives
        // "commodity-tag3".
        return commodity.TagId >= 0 ? string.Format("commodity-tag{0}", commodity.TagId) : string.Empty;
    }

    public static bool DoIHave(this Commodity commodity)
    {
        // Bag items are matched by Name, and an entry with Count 0 counts as not owned.
        var myItem = CommonData.MyBag.ItemList.Find(x => x.Name == commodity.Name);
        return myItem != null && myItem.Count > 0;
    }

    public static bool AmIUsing(this Commodity commodity)
    {
        if (commodity.Type == TYPE_HAIR)
        {
            return commodity.Name == CommonData.MyUser.Hair;
        }
        if (commodity.Type == TYPE_BODY)
        {
            return commodity.Name == CommonData.MyUser.Body;
        }
        if (commodity.Type == TYPE_DESK_ITEM)
        {
            // Only the first entry of ItemShowList counts as the shown desk item; an empty list
            // means no desk item is in use.
            return (CommonData.MyUser.ItemShowList.Count > 0) && (commodity.Name == CommonData.MyUser.ItemShowList[0]);
        }
        // Any other type is never reported as in use.
        return false;
    }
}
