/*
 * Picks the platform node name under Product from the running platform: iPhone players give "IOS",
 * Android gives "Android", and every other platform, editors included, falls back to "Standalone".
 */
using UnityEngine;

namespace Assets.Scripts
{
	public class SystemSettings
	{
		#region Product 节点 名

		/// <summary>
		/// 获取Product节点下平台对应节点的名称
		/// </summary>
		/// <returns></returns>
		public static string GetPlatformNodeName()
		{
			RuntimePlatform platform = Application.platform;
			switch (platform)
			{
				case RuntimePlatform.IPhonePlayer:
					return IOS;
				case RuntimePlatform.Android:
					return ANDROID;
				default:
					return STANDALONE;
			}
		}

		#region const

		private const string IOS = "IOS";
		private const string STANDALONE = "Standalone";
		private const string ANDROID = "Android";

		#endregion //-const
		#endregion //-Product 节点 名
	}
}
