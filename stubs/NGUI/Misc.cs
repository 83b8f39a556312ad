// Stand-in for NGUI's UIButtonMessage, UICamera, UIAtlas, UISpriteData, NGUITools and NGUIDebug.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		GameObject go = target != null ? target : gameObject;
		if (!string.IsNullOrEmpty(functionName)) go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// lastHit is never set in this stub and keeps the default RaycastHit, whereas NGUI's UICamera
	/// fills it from its raycasts.
	/// </summary>
	public static RaycastHit lastHit;
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}

	public List<string> GetListOfSprites(string match)
	{
		return spriteList.FindAll(s => s.name.IndexOf(match, StringComparison.OrdinalIgnoreCase) >= 0).ConvertAll(s => s.name);
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;
}

/// <summary>
/// Log makes the debug object when there is none and prints the line.
/// </summary>
public class NGUIDebug : MonoBehaviour
{
	static NGUIDebug mInstance;

	public static void Log(string text)
	{
		if (mInstance == null) mInstance = new GameObject("_NGUI Debug").AddComponent<NGUIDebug>();
		Debug.Log(text);
	}
}
