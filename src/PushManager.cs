/*
 * Reads a push token from the native plugin and sends it through HRequester in a BindUserPushInfo
 * request.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

public class PushManager
{
	public static void CheckAndSendPushInfo()
	{
		string token = Com.Calvalin.Unity.Plugin.NormalPlugin.Token();
		var p = new BindUserPushInfo { XgToken = token };
		HRequester.Instance.Send(p);
	}
}
