/*
 * A floating reward number that falls and bounces like ItemGift, then flies to the matching
 * on-screen counter when touched or after 8 to 10 seconds. Its AddMoney, AddCash and AddExp
 * amounts are mirrored into static totals shared with CurrencyGift, and DataRefresher is told to
 * refresh after each change. OnDestroy takes the amounts back out.
 */
using UnityEngine;
using Assets.Scripts.Communication.Proto;
using Evterel.Math;

public class NumericalGift : MonoBehaviour {
	const float recover = 0.6f;
	const float mu = 0.1f;

	public UILabel LblNumeric;
	public Collider BtnPad;

	public float localPlaneY;

	private long _addMoney = 0;
	public long AddMoney {
		get { return _addMoney; }
		// Swaps the old amount for the new one in the shared total: going from 50 to 80 raises it
		// by 30.
		set {
			TotalGiftLocalMoney -= _addMoney;
			_addMoney = value;
			TotalGiftLocalMoney += _addMoney;
			DataRefresher.Instance.RefreshLocalMoney();
		}
	}

	private long _addCash = 0;
	public long AddCash {
		get { return _addCash; }
		set {
			TotalGiftCommonMoney -= _addCash;
			_addCash = value;
			TotalGiftCommonMoney += _addCash;
			DataRefresher.Instance.RefreshCommonMoney();
		}
	}

	private long _addExp = 0;
	public long AddExp {
		get { return _addExp; }
		set {
			TotalGiftExp -= _addExp;
			_addExp = value;
			TotalGiftExp += _addExp;
			DataRefresher.Instance.RefreshExp();
		}
	}

	/// <summary>
	/// Sums over all live gifts of both classes; each instance adds its amounts through its
	/// setters.
	/// </summary>
	public static long TotalGiftLocalMoney = 0;
	public static long TotalGiftCommonMoney = 0;
	public static long TotalGiftExp = 0;

	Vector2 v;
	Vector2 s;

	static readonly Vector2 g = new Vector2(0f, -2000F);

	void Start() {
		// x is ±250 plus -220..219, so 30 to 470 in size, and y is 330..549 upward.
		v = new Vector2((float)((Random.Range(0, 2) * 2 - 1) * 250 + Random.Range(-220, 220)), Random.Range(330, 550));
		s = VectorHelper.V3ToV2(this.transform.localPosition);
		BtnPad.enabled = false;
		// The collider turns on after 0.4 seconds, even in mid-flight.
		Invoke("EnableCollider", 0.4f);
	}

	void OnDestroy() {
		if (AddMoney != 0) {
			AddMoney = 0;
			DataRefresher.Instance.RefreshLocalMoney();
		}
		if(AddCash != 0) {
			AddCash = 0;
			DataRefresher.Instance.RefreshCommonMoney();
		}
		if(AddExp != 0) {
			AddExp = 0;
			DataRefresher.Instance.RefreshExp();
		}
	}
	
	void Update() {
		float halfX = MainRoot.StdCameraRange.x / 2;
		if (s.x < -halfX && v.x < 0 || s.x > halfX && v.x > 0) {
			v.x = -v.x;
		}
		if (s.y <= localPlaneY) {
			if (v.y < 0) {
				// Friction is 0.16 of the impact speed, and recover keeps 60% of the bounce: v
				// (200, -500) becomes (120, 300).
				v.x = Mathf.Sign(v.x) * Mathf.Max(0, Mathf.Abs(v.x) + v.y * 1.6f * mu);
				v.y = Mathf.Abs(v.y) * recover;
				s.y = localPlaneY + (localPlaneY - s.y) * recover;
			}
			if (v.magnitude < 50) {
				// Only the motion stops; the collider state is left alone.
				enabled = false;
			}
		} else {
			v += g * Time.deltaTime;
			s = s + v * Time.deltaTime;
		}
		transform.localPosition = VectorHelper.V2ToV3(s, transform.localPosition.z);
	}

	void EnableCollider() {
		BtnPad.enabled = true;
	}


	public static NumericalGift PopANumericalGift(Vector3 worldPos, float localPlaneY, string strNum) {
		NumericalGift i = PrefabHelper.InstantiateAndReset<NumericalGift>(GiftPanel.Instance.NumericalGiftPrefab, GiftPanel.Instance.transform);
		i.name = "NumericalGift:" + strNum;
		i.transform.position = worldPos.SetV3Z(i.transform.position.z);
		i.localPlaneY = localPlaneY;
		i.LblNumeric.text = strNum;
		i.Invoke("OnGiftHover", Random.Range(8f, 10f));
		return i;
	}

	public UnityEngine.Vector2 TargetPosLocal {
		get {
			// Picks the first positive amount in the order money, cash, exp; if all are zero,
			// LocalMoney is kept. With AddCash 50 and the rest 0, the CommonMoney label is the
			// target.
			DataLabel.Data myDataType = DataLabel.Data.LocalMoney;
			if (AddMoney > 0) {
				myDataType =DataLabel.Data.LocalMoney;
			} else if (AddCash > 0) {
				myDataType =DataLabel.Data.CommonMoney;
			} else if (AddExp > 0) {
				myDataType =DataLabel.Data.Exp;
			}
			DataLabel[] arr = FindObjectsOfType<DataLabel>();
			DataLabel target = System.Array.Find(arr, x => x.TargetData == myDataType);
			// If there is no label for cash or exp, the money label is used instead, and without
			// that a fixed point at x 200, 20 below StdCameraRange.y.
			if (!target && myDataType != DataLabel.Data.LocalMoney) {
				target = System.Array.Find(arr, x => x.TargetData == DataLabel.Data.LocalMoney);
			}
			if (target) {
				return MainRoot.InverseTransformPoint(target.transform.position);
			} else {
				return new UnityEngine.Vector2(200, MainRoot.StdCameraRange.y - 20);
			}
		}
	}

	private bool _hasTouched;
	public void OnGiftHover() {
		CancelInvoke();
		if (_hasTouched)
			return;
		_hasTouched = true;
		// Stops Update so the physics step doesn't overwrite the tweened position.
		enabled = false;
		AudioManager.PlayOneShot(AudioManager.Instance.捡东西);
		Vector2 targetPos = TargetPosLocal;
		UITweener tw = TweenPosition.Begin(gameObject, 0.3f, targetPos);
		tw.method = UITweener.Method.EaseIn;
		tw = TweenScale.Begin(gameObject, mu, Vector3.zero);
		tw.delay = 0.2f;
		tw.method = UITweener.Method.EaseIn;
		Destroy(gameObject, 0.32f);
	}
}
