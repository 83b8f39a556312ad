/*
 * Lays out one seat's cards as columns of CardIcons, using layout and selection lists shared
 * through CommonData and indexed by windID; figID picks the seat's direction and position formula.
 * Evolve sets the spacing, then walks every nonzero poker ID in the layout. For each ID it reuses
 * a matching icon (reparenting and tweening it) or takes one from the recycle pool, and sets depth
 * in walk order and selection from ChosenCards. Icons no longer in the layout are recycled.
 * TakeOutCards detaches icons by ID for use elsewhere, and CleanUp recycles everything and clears
 * the shared lists.
 */
using System.Collections.Generic;
using Evterel.Math;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class CardLayout : MonoBehaviour
{
    /// <summary>
    /// Base sprite depth: the n-th card placed in Evolve gets depth 5 + n.
    /// </summary>
    private const int InitDepth = 5;
    public bool isSmall;

    protected const int cardWidth = 63;
    protected const int cardHeight = 75;
    protected const float halfCardWidth = cardWidth / 2f;
    protected const float halfCardHeight = cardHeight / 2f;
    protected const int smallCardWidth = 29;
    protected const int smallCardHeight = 21;
    protected const float halfSmallCardWidth = smallCardWidth / 2f;
    protected const float halfSmallCardHeight = smallCardHeight / 2f;

    public int windID;

    /// <summary>
    /// Values 0 and 2 lay cards out horizontally and 1 and 3 vertically; any other value logs an
    /// error in layoutDirection and makes GetCardPos return zero.
    /// </summary>
    public int figID;
    // realtive to {figure}

    public List<CardIcon> cards = new List<CardIcon>();


    /// <summary>
    /// Column count, set by PrepareParameters and used by GetCardPos to center the columns around x
    /// = 0.
    /// </summary>
    protected int c;
    protected float dx = 20;
    private float dy = 22f;

    #region 枚举

    public enum LayoutTypeEnum
    {
        Vertical,
        Matrix
    }

    private enum LayoutDirection
    {
        Horizontal,
        Vertical
    }

    private LayoutDirection layoutDirection
    {
        get
        {
            if (figID == 0 || figID == 2) return LayoutDirection.Horizontal;
            if (figID == 1 || figID == 3) return LayoutDirection.Vertical;
            Debug.LogError("先赋予座位号方能知道anchor");
            return LayoutDirection.Horizontal;
        }
    }

    #endregion

    #region 算法类

    //为了兼容原有逻辑，并不推荐使用索引器
    public List<List<byte>> VerticalCardsLayout
    {
        get
        {
            // A negative windID logs and returns null instead of indexing the shared array.
            if (windID < 0)
            {
                Debug.LogError("不可以的");
                return null;
            }
            // The list is created on first access and stored back, so every layout with the same
            // windID reads and writes the same list.
            return CommonData.VerticalCardsLayouts[windID] ?? (CommonData.VerticalCardsLayouts[windID] = new List<List<byte>>());
        }
    }

    protected virtual List<List<byte>> CurVisualCardsLayout
    {
        get { return VerticalCardsLayout; }
    }

    public List<byte> ChosenCards
    {
        get { return CommonData.ChosenCardss[windID] ?? (CommonData.ChosenCardss[windID] = new List<byte>()); }
    }

    #endregion

    #region 核心操作 相关



    /// <summary>
    /// 经过时间之后演化
    /// </summary>
    public virtual void Evolve()
    {
        Evolve(0.2f);
    }

    //在[0,1)的时间中演化（无动画）
    public virtual void Evolve(float tweenTime)
    {
        PrepareParameters();

        // Destroyed icons compare as false in Unity and are dropped; i-- keeps the index on the
        // element that shifted into place.
        for (int i = 0; i < cards.Count; i++)
        {
            if (!cards[i])
            {
                cards.RemoveAt(i);
                i--;
            }
        }
        var backupCards = new List<CardIcon>();
        int order = 0;
        //动画逻辑比较绕，请小心调整
        for (int i = 0; i < CurVisualCardsLayout.Count; i++)
        {
            for (int j = 0; j < CurVisualCardsLayout[i].Count; j++)
            {
                int cardIndex;
                // Seats 2 and 3 walk each column forward, and seats 0 and 1 walk backward. For
                // seat 0 with one three-card column, indices 2, 1, 0 get depths 5, 6, 7.
                if (figID == 2 || figID == 3)
                {
                    cardIndex = j;
                }
                else
                {
                    cardIndex = CurVisualCardsLayout[i].Count - j - 1;
                }
                // A zero ID is an empty slot; it is skipped without using up an order value.
                if (CurVisualCardsLayout[i][cardIndex] <= 0)
                {
                    continue;
                }
                var cardPos = GetCardPos(i, cardIndex);
                CardIcon lastCard = null;
                // A matched icon is removed from cards, so a repeated ID in the layout takes a
                // second icon or spawns one, and whatever is left afterwards is unused.
                for (int k = 0; k < cards.Count; k++)
                {

                    if (cards[k].poker.pokerID == CurVisualCardsLayout[i][cardIndex])
                    {
                        lastCard = cards[k];
                        if (lastCard.transform.parent != transform)
                        {
                            lastCard.transform.parent = transform;
                            // The sprite is turned off and on so the widget goes through its
                            // disable and enable path under the new parent.
                            lastCard.uiSprite.enabled = false;
                            lastCard.uiSprite.enabled = true;
                        }
                        // The card only tweens when it is more than about 0.32 units from its
                        // target (squared distance 0.1). Z is zeroed first so the tween starts
                        // from the layout plane.
                        if ((cards[k].transform.localPosition - cardPos).sqrMagnitude > 0.1f)
                        {
                            cards[k].transform.localPosition = cards[k].transform.localPosition.SetV3Z(0);
                            TweenPosition.Begin(cards[k].gameObject, tweenTime, cardPos);
                        }
                        if (this is MagicianCardLayout)
                        {
                            cards[k].EnableCollider(-order * 0.01f);
                        }

                        cards.RemoveAt(k);
                        break;
                    }
                }
                if (!lastCard)
                {
                    lastCard = GameUI.Instance.CardsRecyclePool.RespawnACard();
                    lastCard.transform.parent = transform;
                    lastCard.uiSprite.enabled = false;
                    lastCard.uiSprite.enabled = true;
                    lastCard.transform.localPosition = cardPos;
                    lastCard.poker = new Poker(CurVisualCardsLayout[i][cardIndex]);

                    if (this is MagicianCardLayout)
                    {
                        // This cast relies on LayoutDirection and CardType both listing Horizontal
                        // then Vertical, so seats 0 and 2 get horizontal sprites.
                        lastCard.RefreshWithCollider((CardIcon.CardType)layoutDirection, -order * 0.01f);
                    }
                    else
                    {
                        //小牌图是竖的
                        lastCard.Refresh(isSmall ? CardIcon.CardType.Small : (CardIcon.CardType)layoutDirection);
                    }
                }
                lastCard.uiSprite.depth = InitDepth + order;

                order++;
                lastCard.IsSelected = GetIsSelected(lastCard.poker.pokerID);
                backupCards.Add(lastCard);
            }
        }
        // Icons still left in cards were not matched by the layout and go back to the pool.
        foreach (var backupCard in cards)
        {
            if (backupCard)
            {
                GameUI.Instance.CardsRecyclePool.RecycleCard(backupCard);
            }
        }
        cards = backupCards;
    }

    //准备即将要显示的牌的数量和横纵间距
    protected virtual void PrepareParameters()
    {
        //所有牌堆的数量
        c = VerticalCardsLayout.Count;
        //我的牌与其他玩家的牌
        if (isSmall)
        {
            // Small cards overlap by 5 units, giving dx = 24 and dy = 16 whatever the seat
            // direction.
            dx = smallCardWidth - 5f;
            dy = smallCardHeight - 5f;
            return;
        }
        switch (layoutDirection)
        {
            case LayoutDirection.Horizontal:
                // For example, 10 columns give 500/10 = 50. With 20 columns, 25 is clamped up to
                // 35. With none, the epsilon avoids dividing by zero and the huge result clamps to
                // 63.
                dx = Mathf.Clamp(500f / (c + 1e-05f), 35, 63);
                dy = 22;
                break;
            case LayoutDirection.Vertical:
                dx = 20;
                // For example, 4 columns give 50, and 2 columns give 100, which is clamped to 75.
                dy = Mathf.Clamp(200f / (c + 1e-05f), 33, 75);
                break;
        }
    }

    protected float CurHalfCardWidth
    {
        get { return (isSmall ? halfSmallCardWidth : halfCardWidth); }
    }

    protected float CurHalfCardHeight
    {
        get { return isSmall ? halfSmallCardHeight : halfCardHeight; }
    }

    protected virtual Vector3 GetCardPos(int i, int j)
    {
        switch (figID)
        {
            case 0:
                // For seat 0 with c = 3 and dx = 50, columns 0, 1 and 2 sit at x = -50, 0 and 50,
                // and cards stack upward by dy starting half a card above the origin.
                return new Vector3((i - (c - 1) * 0.5f) * dx, j * dy + CurHalfCardHeight);
            case 1:
                // Seats 1 and 3 step columns downward by dy and cards sideways by dx: leftward for
                // seat 1 and rightward for seat 3.
                return new Vector3(-j * dx - CurHalfCardWidth, -i * dy - CurHalfCardHeight);
            case 2:
                return new Vector3((i - (c - 1) * 0.5f) * dx, -j * dy - CurHalfCardHeight);
            case 3:
                return new Vector3(j * dx + CurHalfCardWidth, -i * dy - CurHalfCardHeight);
        }
        return Vector3.zero;
    }

    private bool GetIsSelected(int pokerID)
    {
        foreach (var card in ChosenCards)
        {
            if (pokerID == card)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region 取牌相关

    /// <summary>
    /// 取一批牌（不用执行Evolve)
    /// </summary>
    /// <param name="pokerIDs"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public virtual List<CardIcon> TakeOutCards(List<byte> pokerIDs, Transform parent)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            if (!cards[i])
            {
                cards.RemoveAt(i);
                i--;
            }
        }
        var takenCards = new List<CardIcon>();
        // Each requested ID takes the first icon with that ID. The shared layout and selection
        // lists are not changed here.
        for (int i = 0; i < pokerIDs.Count; i++)
        {
            bool isFound = false;
            for (int j = 0; j < cards.Count; j++)
            {
                if (cards[j].poker.pokerID == pokerIDs[i])
                {
                    isFound = true;
                    cards[j].IsSelected = false;
                    cards[j].transform.parent = parent;
                    cards[j].DisableCollider();
                    takenCards.Add(cards[j]);
                    cards.RemoveAt(j);
                    break;
                }
            }
            if (!isFound)
            {
                // With no matching icon, a horizontal one is built at this layout's origin and
                // then put under the GameUI root; the parent setter keeps its world position.
                var newCard = GameUI.Instance.CardsRecyclePool.RespawnACard();
                newCard.transform.parent = transform;
                newCard.transform.localPosition = Vector3.zero;
                newCard.poker = new Poker(pokerIDs[i]);
                newCard.Refresh(CardIcon.CardType.Horizontal);
                newCard.transform.parent = GameUI.Instance.transform;
                takenCards.Add(newCard);
            }
        }
        return takenCards;
    }

    public virtual CardIcon TakeOutCard(byte pokerID, Transform parent)
    {
        var takenCards = TakeOutCards(new List<byte> { pokerID }, parent);
        // TakeOutCards adds exactly one icon per requested ID, so index 0 always exists.
        return takenCards[0];
    }

    /// <summary>
    /// 取某牌并移动
    /// </summary>
    /// <param name="pokerID"></param>
    /// <param name="parent"></param>
    /// <param name="tarPos"></param>
    /// <returns></returns>
    public List<CardIcon> TakeOutAndTweenCard(byte pokerID, Transform parent, Vector3 tarPos)
    {
        var takenCards = TakeOutCards(new List<byte> { pokerID }, parent);
        foreach (var takenCard in takenCards)
        {
            TweenCard(takenCard, parent, tarPos);
        }
        return takenCards;
    }

    public static void TweenCard(CardIcon card, Transform parent, Vector3 tarPos)
    {
        card.transform.parent = parent;
        // The move takes 1.2, the fade to zero alpha starts after a delay of 2 and lasts 2 more,
        // ending at 4, the value passed to RecycleCard.
        TweenPosition.Begin(card.gameObject, 1.2f, tarPos);
        TweenColor.Begin(card.gameObject, 2, new Color(1f, 1f, 1f, 0)).delay = 2;
        GameUI.Instance.CardsRecyclePool.RecycleCard(card, 4);
    }

    #endregion

    public virtual void CleanUp()
    {
        foreach (var cardIcon in cards)
        {
            if (cardIcon)
            {
                GameUI.Instance.CardsRecyclePool.RecycleCard(cardIcon);
            }
        }
        // These lists are shared per windID, so every layout with this windID sees them empty
        // afterwards.
        VerticalCardsLayout.Clear();
        ChosenCards.Clear();
    }
}
