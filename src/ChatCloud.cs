/*
 * Base chat cloud. Each enable takes the next value of a shared counter, starting at 100, as its
 * panel depth, so newer clouds sort above older ones. Disabling a cloud destroys it.
 */
using UnityEngine;

public abstract class ChatCloud : MonoBehaviour
{
	public UIPanel PnlCloud;
	public UISprite SprPad;

	protected void OnEnable()
	{
		PnlCloud.depth = GetCurrentCloudDepth();
	}

	protected void OnDisable()
	{
		Destroy(gameObject);
	}


	private static int _currentCloundDepth = 100;

	protected static int GetCurrentCloudDepth()
	{
		return _currentCloundDepth++;
	}
}
