/*
 * Watches the player's chosen cards each frame. Only when the selection changes does it parse the
 * cards into a pattern and map the pattern's type code to a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Guandan;
using UnityEngine;

public class PokerPatternObserver : MonoBehaviour {
	public MagicianCardLayout MyCardLayout;

	private readonly List<byte> _lastChosenCards = new List<byte>();

	private void Update() {
		var hasDifferenceFromLast = false;

		if (MyCardLayout.ChosenCards.Count != _lastChosenCards.Count) {
			hasDifferenceFromLast = true;
		} else {
			// Order matters: the same cards chosen in a different order count as a change.
			if (MyCardLayout.ChosenCards.Where((t, i) => t != _lastChosenCards[i]).Any()) {
				hasDifferenceFromLast = true;
			}
		}

		if (!hasDifferenceFromLast) {
			return;
		}

		_lastChosenCards.Clear();
		_lastChosenCards.AddRange(MyCardLayout.ChosenCards);

		// An emptied selection still updates the snapshot but parses nothing.
		if (_lastChosenCards.Count == 0) {
			return;
		}

		var pp = PokerLogic.Instance.ParseToPattern(_lastChosenCards.Select(x => new Poker(x)).ToList());
		// Cards that form no pattern end here.
		if (pp == null) {
			return;
		}

		var showLabel = "";
		switch (pp.TypeCode) {
			case 1:
				showLabel = "单只";
				break;
			case 2:
				showLabel = "对子";
				break;
			case 3:
				showLabel = "三不带";
				break;
			case 4:
				showLabel = "炸弹";
				break;
			case 5:
				showLabel = "三顺";
				break;
			case 6:
				showLabel = "三带二";
				break;
			case 7:
				showLabel = "三连对";
				break;
			case 8:
				showLabel = "顺子";
				break;
			case 9:
				showLabel = "同花顺";
				break;
			case 10:
				showLabel = "天王炸";
				break;
			default:
				showLabel = "牌型不符";
				break;
		}
	}
}
