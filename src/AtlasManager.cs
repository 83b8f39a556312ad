/*
 * Loads the shared item and figure atlases from Resources on first access and caches them. A
 * destroyed or failed atlas tests false, so the next access loads it again.
 */
using UnityEngine;

/// <summary>
/// 共用图集
/// </summary>
public static class AtlasManager
{
    static UIAtlas _itemAtlas;
    static UIAtlas _figureAtlas;

    public static UIAtlas itemAtlas { get { return _itemAtlas ? _itemAtlas : (_itemAtlas = Resources.Load<UIAtlas>("Atlas/ItemAtlas")); } }

    public static UIAtlas figureAtlas { get { return _figureAtlas ? _figureAtlas : (_figureAtlas = Resources.Load<UIAtlas>("Atlas/FigureAtlas")); } }
}
