/*
 * Switches between tabs by snapping a parent to a stored position and springing a tab marker
 * toward its own stored position for the same index.
 */
using UnityEngine;

public class UITabSystem : MonoBehaviour {
	public SpringPosition springPositionTab;
	
	public Vector3[] targetTabPositions;
	public Vector3[] targetParentPositions;

	public Transform positionParent;

	void Start() {
		// With no parent assigned in the inspector, the component's own transform is moved.
		if(!positionParent) {
			positionParent=transform;
		}
	}

	public void Reset() {
		GotoTab(0);
	}

	/// <summary>
	/// Both arrays are indexed by tab number, so each needs more than ind entries; the spring is
	/// optional.
	/// </summary>
	public void GotoTab(int ind) {
		positionParent.localPosition=targetParentPositions[ind];
		if(springPositionTab) {
			springPositionTab.target=targetTabPositions[ind];
			springPositionTab.enabled=true;
		}
	}
}
