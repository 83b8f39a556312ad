/*
 * Table panel instance that refreshes seat nicknames and card-area widths, and moves played cards
 * from a seat's layout into the shared card pool.
 */
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;
using Guandan;
using UnityEngine;

public class TopdownGamePanel : MonoBehaviour {
	private static TopdownGamePanel _instance;
	public static TopdownGamePanel Instance {
		get { return _instance; }
		private set {
			// A duplicate only logs an error; the newest instance still replaces the stored one.
			if (_instance && value) {
				Debug.LogError("more than 1 TopdownGamePanel instance now!");
			}
			_instance = value;
		}
	}

	public HostSign HostSign;
	public UILabel[] LblNicknames;
	public CardLayout[] CardLayouts;
	public int LeftBlankWidthStd = 96;
	public TweenWidth TwVisibleRange;
	public TweenWidth TwCardsRange;

	private void Awake() {
		Instance = this;
	}

	private void OnDestroy() {
		_instance = null;
	}

	public static void RefreshInterface() {
		if (Instance) {
			Instance.Refresh();
		}
	}

	private void Refresh() {
		var userArray = CommonData.CurTableContent.GetUserArray();

		// Assumes four seats; empty seats get a null nickname.
		for (var i = 0; i < 4; i++) {
			LblNicknames[i].text = userArray[i] == null ? null : userArray[i].Nickname;
		}

		HostSign.Refresh();
		TwVisibleRange.to = 960 - LeftBlankWidthStd;
		// With LeftBlankWidthStd 96 both widths are 864; with 0 they are 960 and 865.
		TwCardsRange.to = Mathf.Min(865, 960 - LeftBlankWidthStd);
	}

	public void ChuPai(int figID, BasePokersPattern pattern) {
		ChuPai(figID, pattern, false);
	}

	public void ChuPai(int figID, BasePokersPattern pattern, bool isRecovery) {
		var list = pattern.Pokers.Select(x => x.pokerID).ToList();
		// figID indexes CardLayouts directly; the taken cards go to the pool with the pattern's
		// type code, then Evolve runs on that layout.
		CardPool.Instance.PutCards(figID, CardLayouts[figID].TakeOutCards(list, transform), pattern.TypeCode, isRecovery);
		CardLayouts[figID].Evolve();
	}

	public void DidSomeoneChupaiOrBuchu() {
	}

	//撑牌时, 显示隐藏起手不出和不出牌按钮
	private static void ShowHidButtonAndAddSpring(GameObject go, bool isShow) {
		if (!go) {
			return;
		}
		// Shows the object only when it is hidden and hides it unconditionally; null is ignored.
		if (isShow) {
			if (!go.activeSelf) {
				go.SetActive(true);
			}
		} else {
			go.SetActive(false);
		}
	}
}
