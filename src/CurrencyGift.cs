/*
 * Shows one currency reward as a burst of 10 to 13 sprites that fall, bounce and slide inside the
 * screen width, then fly together to a collect point. Initialize sets the amount and spawns the
 * sprites, and Update runs a simple physics step over three parallel lists. A timed Collect after
 * 1.2 seconds stops that step, tweens the sprites and schedules the label and the destruction.
 * While the object is alive, its amount is counted in NumericalGift's shared static totals, and
 * OnDestroy removes it again.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication.Proto;
using Evterel.Math;
using UnityEngine;

public class CurrencyGift : MonoBehaviour {
	private const float recover = 0.5f;
	private const float mu = 0.1f;

	public GameObject GiftItemTemplate;

	private long _addMoney = 0;
	public long AddMoney {
		get { return _addMoney; }
		// Subtracts the old amount before adding the new one, so reassigning never double-counts:
		// with 100 stored, setting 0 lowers the shared total by 100.
		set {
			NumericalGift.TotalGiftLocalMoney -= _addMoney;
			_addMoney = value;
			NumericalGift.TotalGiftLocalMoney += _addMoney;
			DataRefresher.Instance.RefreshLocalMoney();
		}
	}

	private long _addCash = 0;
	public long AddCash {
		get { return _addCash; }
		set {
			NumericalGift.TotalGiftCommonMoney -= _addCash;
			_addCash = value;
			NumericalGift.TotalGiftCommonMoney += _addCash;
			DataRefresher.Instance.RefreshCommonMoney();
		}
	}

	private long _addExp = 0;

	public long AddExp {
		get { return _addExp; }
		set {
			NumericalGift.TotalGiftExp -= _addExp;
			_addExp = value;
			NumericalGift.TotalGiftExp += _addExp;
			DataRefresher.Instance.RefreshExp();
		}
	}

	public void Initialize(Currency currency) {
		if (currency == null) {
			Destroy(gameObject);
			return;
		}
		AudioManager.PlayOneShot(AudioManager.Instance.礼物炸开);
		_currency = currency;
		string spriteLabel = "GoldEgg";
		// Types outside the three cases add nothing and keep the GoldEgg sprite.
		switch ((CurrencyHelper.CurrencyType) currency.Type) {
			case CurrencyHelper.CurrencyType.Jindan:
				AddMoney = currency.Count;
				spriteLabel = "GoldEgg";
				break;
			case CurrencyHelper.CurrencyType.Yinpiao:
				AddCash = currency.Count;
				spriteLabel = "Yinpiao";
				break;
			case CurrencyHelper.CurrencyType.Exp:
				AddExp = currency.Count;
				spriteLabel = "ExpCoin";
				break;
		}

		int num = Random.Range(10, 14);

		for (int i = 0; i < num; i++) {
			GameObject go = PrefabHelper.InstantiateAndReset(GiftItemTemplate, transform);
			UISprite sprite = go.GetComponent<UISprite>();
			sprite.spriteName = spriteLabel;
			sprite.MakePixelPerfect();
			go.transform.localScale = GiftItemTemplate.transform.localScale;
			ItemList.Add(go);
			_sList.Add(Vector2.zero);
			// Random.insideUnitCircle plus (0, 1.2), times 400, gives x in -400..400 and y in
			// 80..880, so every sprite starts moving upward.
			_velocityList.Add((Random.insideUnitCircle + new Vector2(0, 1.2f))*400f);
		}
		// Deactivated only after cloning, since clones copy the template's active state.
		GiftItemTemplate.SetActive(false);
		Invoke("Collect", 1.2f);
	}

	private static readonly Vector2 g = new Vector2(0, -2000f);

	private float localPlaneY = -240;
	public List<Vector2> _velocityList = new List<Vector2>();
	public List<Vector2> _sList = new List<Vector2>();
	public List<GameObject> ItemList = new List<GameObject>();

	private void Update() {
		float halfX = MainRoot.StdCameraRange.x / 2;
		for(int i=0; i<ItemList.Count; i++) {
			var s = _sList[i];
			var v = _velocityList[i];
			if(s.x < -halfX && v.x < 0 || s.x > halfX && v.x > 0) {
				v.x = -v.x;
			}
			if (s.y <= localPlaneY) {
				if(v.y < 0) {
					// On landing while falling, friction trims |v.x| by |v.y| times 0.15, and the
					// bounce keeps half of v.y: v (300, -800) becomes (180, 400).
					v.x = Mathf.Sign(v.x) * Mathf.Max(0, Mathf.Abs(v.x) + v.y * 1.5f * mu);
					v.y = Mathf.Abs(v.y) * 0.5f;
					// Mirrors the overshoot above the plane at half depth, so -250 becomes -235
					// and the next frame integrates again.
					s.y = localPlaneY + (localPlaneY - s.y) * 0.5f;
				}
			} else {
				v += g * Time.deltaTime;
				s += v * Time.deltaTime;
			}
			_sList[i] = s;
			_velocityList[i] = v;
			ItemList[i].transform.localPosition = s;
		}
	}

	private Vector2 _targetPos;
	void Collect() {
		// Disabling stops Update from overwriting the tweened positions.
		enabled = false;
		_targetPos = Vector3.zero;
		var possibleTargetPoint = FindObjectOfType<CurrencyGiftCollectPoint>();
		if (possibleTargetPoint) {
			_targetPos = MainRoot.InverseTransformPoint(possibleTargetPoint.transform.position);
		}
		const float time = 0.30f;
		foreach (var item in ItemList) {
			TweenPosition tp = TweenPosition.Begin(item, time, _targetPos);
			tp.method = UITweener.Method.EaseIn;
		}
		Invoke("ShowLabel", time);
		Destroy(gameObject, time);
	}

	void ShowLabel() {
		GiftPanel.PopupGiftLabel(_currency.GetPriceLabel(), _targetPos);
	}

	private Currency _currency;

	void OnDestroy() {
		if (AddMoney != 0) {
			AddMoney = 0;
			DataRefresher.Instance.RefreshLocalMoney();
		}
		if (AddCash != 0) {
			AddCash = 0;
			DataRefresher.Instance.RefreshCommonMoney();
		}
		if (AddExp != 0) {
			AddExp = 0;
			DataRefresher.Instance.RefreshExp();
		}
	}
}
