using UnityEngine;

/// <summary>
/// A button with a number badge, shown only while the number is above 0.
/// </summary>
public class NoticeNumberButton : MonoBehaviour {
	public GameObject Badge;
	public UILabel LblNumber;

	public int Number {
		set {
			Badge.SetActive(value > 0);
			LblNumber.text = value.ToString();
		}
	}
}
