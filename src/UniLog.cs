/*
 * Turns on-screen logging on or off with the backquote key or by holding four touches for two
 * seconds. While logging is on, Log shows at most 50 characters per entry through NGUIDebug.
 */
using UnityEngine;

/// <summary>
/// 这个类用来搜集要在屏幕上显示的数据并显示在屏幕上
/// </summary>
public class UniLog : MonoBehaviour
{
	public static bool LogOn = false;
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.BackQuote))
		{
			Switch();
		}

		if (Input.touchCount == 4)
		{
			// Any touch count other than four resets the timer, so the hold must be unbroken.
			_4TouchesTime += Time.deltaTime;
			if (_4TouchesTime >= 2)
			{
				_4TouchesTime = 0;
				Switch();
			}
		}
		else
		{
			if (_4TouchesTime > 0)
			{
				_4TouchesTime = 0;
			}
		}
	}

    private float _4TouchesTime = 0;
    private float? _beginTouchAng = null;

	private static void Switch()
	{
		LogOn = !LogOn;
		if (LogOn)
		{
			NGUIDebug.Log("LogOn:" + LogOn);
		}
		else
		{
			var o = FindObjectOfType(typeof(NGUIDebug)) as NGUIDebug;
			if (o)
			{
				Destroy(o.gameObject);
			}
		}
	}

	public static void Log(object o)
	{
		if (LogOn)
		{
			string s = o.ToString();
			if (s.Length >50)
			{
				s = s.Substring(0, 50);
			}
			NGUIDebug.Log(s);

           
		}
	}
}
