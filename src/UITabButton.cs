/*
 * Turns this button's clicks into tabSystem.GotoTab(ind), adding and wiring a UIButtonMessage in
 * Start if none exists.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class UITabButton : MonoBehaviour {
	public UITabSystem tabSystem;
	public int ind;
	

	void Start () {
		var bm = GetComponent<UIButtonMessage>();
		if (!bm)
		{
			bm = gameObject.AddComponent<UIButtonMessage>();
		}
		bm.target = gameObject;
        bm.functionName="OnTabBtnClick";
	}

    void OnTabBtnClick()
    {
        tabSystem.GotoTab( ind);
    }
}
