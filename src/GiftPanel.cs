/*
 * Panel singleton that spawns gift visuals under itself: treasure chests, currency bursts after an
 * optional delay, and floating text labels. Static entry points forward to the instance set in
 * Awake.
 */
using Assets.Scripts.Communication.Proto;
using Evterel.Math;
using UnityEngine;
using System.Collections;

public class GiftPanel : BaseTempSingletonPanel {
	public static GiftPanel Instance { get; private set; }

	public GameObject TreasureChestGiftPrefab;

	public GameObject itemGiftPrefab;
	public GameObject NumericalGiftPrefab;
	public GameObject PopupNumberPrefab;

	public GameObject CurrencyGiftTemplate;

	void Awake() {
		Instance = this;
	}

	public static void ShowAReward(Gift gift) {
		BaseGiftPack.PopGiftPacks(gift);
	}

	public static void ShowATreasureChest(Gift gift, string text = null) {
		Instance._ShowATreasureChest(gift, text);
	}

	void _ShowATreasureChest(Gift gift, string text) {
		TreasureChestGift i = PrefabHelper.InstantiateAndReset<TreasureChestGift>(TreasureChestGiftPrefab, transform);
		i.Gift = gift;
		i.Text = text;
	}

	public void ShowACurrencyGift(Currency currency, float delay) {
		// The delay runs as a coroutine on this panel, so it stops if the panel is destroyed
		// first.
		StartCoroutine(_ShowACurrencyGiftCoroutine(currency, delay));
	}

	IEnumerator _ShowACurrencyGiftCoroutine(Currency currency, float delay) {
		yield return new WaitForSeconds(delay);
		ShowACurrencyGift(currency);
	}

	public void ShowACurrencyGift(Currency currency) {
		// Zero amounts, and types other than the three handled by CurrencyGift, spawn nothing.
		if (currency.Count == 0) {
			return;
		}
		if (currency.Type == (int)CurrencyHelper.CurrencyType.Jindan || currency.Type == (int)CurrencyHelper.CurrencyType.Yinpiao || currency.Type == (int)CurrencyHelper.CurrencyType.Exp) {
			CurrencyGift i = PrefabHelper.InstantiateAndReset<CurrencyGift>(CurrencyGiftTemplate, transform);
			// Clones copy the template's active state, so the copy is activated before Initialize.
			i.gameObject.SetActive(true);
			i.Initialize(currency);
		}
	}

	public static void PopupGiftLabel(string text, Vector2 startPos) {
		if (!Instance) {
			return;
		}
		GameObject node = PrefabHelper.InstantiateAndReset(Instance.PopupNumberPrefab, Instance.transform);
		node.transform.localPosition = startPos;
		// Floats 20 units up over one second and is destroyed at 1.2 seconds.
		TweenPosition.Begin(node, 1.0f, node.transform.localPosition + 20*Vector3.up);
		UILabel lbl = node.GetComponent<UILabel>();
		lbl.text = text;
		Destroy(node, 1.2f);
	}
}
