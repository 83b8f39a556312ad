/*
 * A dropped item icon that falls, bounces on a floor line and slides until nearly still, then
 * becomes touchable. PopAItemGift places it and schedules an automatic pick-up after 8 to 10
 * seconds. OnGiftHover flies it to its target, shrinks it and destroys it.
 */
using Assets.Scripts.Communication.Proto;
using Evterel.Math;
using UnityEngine;

public class ItemGift : MonoBehaviour {
	const float recover = 0.5f;
	const float mu = 0.15f;

	public UISprite uiSprite;
	public BoxCollider btnCldr;

	public static readonly Vector2 MY_FIGURE_POS = new Vector2(-360, 200);

	public float localPlaneY;

	public long addMoney;
	public long addCash;
	public long addExp;
	public Vector2 tarMovePos;

	Vector2 v;
	Vector2 s;
	
	static Vector2 g = new Vector2(0f, -2000f);
	
	void Start() {
		// Random.Range(0, 2) gives 0 or 1, so x is ±300 plus -250..249, between 50 and 550 in
		// size, with a fixed upward 250.
		v = new Vector2((float)((Random.Range(0, 2) * 2 - 1) * 300 + Random.Range(-250, 250)), 250);
		s = VectorHelper.V3ToV2(this.transform.localPosition);
		btnCldr.enabled = false;
	}
	
	void Update() {
		float halfX = MainRoot.StdCameraRange.x / 2;
		if (s.x < -halfX && v.x < 0 || s.x > halfX && v.x > 0) {
			v.x = -v.x;
		}
		if (s.y <= localPlaneY) {
			if (v.y < 0) {
				// Friction here is 0.225 of the impact speed.
				v.x = Mathf.Sign(v.x) * Mathf.Max(0, Mathf.Abs(v.x) + v.y * 1.5f * mu);
				v.y = Mathf.Abs(v.y) * 0.5f;
				s.y = localPlaneY + (localPlaneY - s.y) * 0.5f;
			}
			// On the floor, a speed under 50 ends the physics and turns on the collider, so the
			// icon can't be touched in mid-flight.
			if (v.magnitude < 50) {
				btnCldr.enabled = true;
				enabled = false;
			}
		} else {
			v += g * Time.deltaTime;
			s = s + v*Time.deltaTime;
		}
		transform.localPosition = VectorHelper.V2ToV3(s, transform.localPosition.z);
	}

	public static ItemGift PopAItemGift(Vector3 worldPos, float localPlaneY, Commodity item, Vector2 tarMovePos) {
		ItemGift gift = PrefabHelper.InstantiateAndReset<ItemGift>(GiftPanel.Instance.itemGiftPrefab, GiftPanel.Instance.transform);
		gift.name = "ItemGift(name:" + item.Name;
		gift.transform.position = worldPos.SetV3Z(gift.transform.position.z);
		gift.localPlaneY = localPlaneY;
		gift.uiSprite.atlas = item.GetAtlas();
		gift.uiSprite.spriteName = item.IconSpriteName();
		// A missing atlas or sprite falls back to the default icon.
		if (gift.uiSprite.atlas == null || gift.uiSprite.atlas.GetSprite(item.IconSpriteName()) == null) {
			gift.uiSprite.atlas = AtlasManager.itemAtlas;
			gift.uiSprite.spriteName = "goodsicon-default";
		}
		gift.uiSprite.MakePixelPerfect();

		gift.tarMovePos = tarMovePos;
		gift.Invoke("OnGiftHover", UnityEngine.Random.Range(8f, 10f));
		return gift;
	}

	private bool _hasTouched;
	public void OnGiftHover() {
		CancelInvoke();
		if (_hasTouched)
			return;
		_hasTouched = true;
		AudioManager.PlayOneShot(AudioManager.Instance.捡东西);
		TweenPosition tp = TweenPosition.Begin(gameObject, 0.3f, tarMovePos);
		tp.method = UITweener.Method.EaseIn;
		TweenScale ts = TweenScale.Begin(gameObject, 0.3f, Vector3.zero);
		ts.method = UITweener.Method.EaseIn;
		Destroy(gameObject, 0.5f);
	}
}
