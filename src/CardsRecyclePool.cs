/*
 * Reuses card icons: RespawnACard reactivates a pooled card or instantiates a new one from the
 * template under this object. RecycleCard turns off the card's tweens, resets its colour and
 * selection, parents it here, hides it and pushes it back. A delayed recycle waits in a coroutine
 * and skips any card destroyed in the meantime.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 牌图回收池：回收的牌隐藏后留待再用。
/// </summary>
public class CardsRecyclePool : MonoBehaviour
{
    public GameObject CardTemplate;

    readonly Stack<CardIcon> _pool = new Stack<CardIcon>();

    public CardIcon RespawnACard()
    {
        // Cards destroyed while pooled test false and are dropped until a live one turns up.
        while (_pool.Count > 0)
        {
            CardIcon card = _pool.Pop();
            if (card)
            {
                card.gameObject.SetActive(true);
                return card;
            }
        }
        return PrefabHelper.InstantiateAndReset<CardIcon>(CardTemplate, transform);
    }

    public void RecycleCard(CardIcon card, float delay = 0)
    {
        if (delay > 0)
        {
            StartCoroutine(RecycleLater(card, delay));
            return;
        }
        // A card recycled twice stays in the pool once, so it is never handed out twice.
        if (_pool.Contains(card)) return;
        // Tweens are turned off so that a reused card doesn't resume an old animation.
        foreach (UITweener tweener in card.GetComponents<UITweener>())
        {
            tweener.enabled = false;
        }
        card.uiSprite.color = Color.white;
        card.IsSelected = false;
        card.transform.parent = transform;
        card.gameObject.SetActive(false);
        _pool.Push(card);
    }

    System.Collections.IEnumerator RecycleLater(CardIcon card, float delay)
    {
        yield return new WaitForSeconds(delay);
        if (card)
        {
            RecycleCard(card);
        }
    }
}
