// Stand-in for NGUI's layout helpers: UIGrid, UITable, UIAnchor, UIDragScrollView.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
}

public class UITable : MonoBehaviour
{
	public bool repositionNow;
}

/// <summary>
/// Keeps this object at a side of the container's widget, moved by pixelOffset.
/// </summary>
public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomRight }

	public Camera uiCamera;
	public GameObject container;
	public Side side;
	public Vector2 pixelOffset;

	void Update()
	{
		UIWidget w = container != null ? container.GetComponent<UIWidget>() : null;
		if (w == null) return;
		transform.position = w.transform.TransformPoint(new Vector3((1f - w.pivotX) * w.width, (w.pivotY - 1f) * w.height, 0f));
		transform.localPosition += new Vector3(pixelOffset.x, pixelOffset.y, 0f);
	}
}

public class UIDragScrollView : MonoBehaviour
{
}
