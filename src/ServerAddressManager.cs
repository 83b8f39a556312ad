/*
 * Holds the ports and IPs of the P, hall, game and chat servers as static state. The P server
 * address can be overridden and remembered in PlayerPrefs. UpdatePServerIP stores an override,
 * UseCachedOrDefaultPAddress restores it, and CurPServerAddr reads it, falling back to the
 * ClientInfoHolder IP when no override is set.
 */
using UnityEngine;

/// <summary>
/// 服务器IP 与dns域名 切换
/// </summary>
public static class ServerAddressManager
{

	#region staitcs

	public const int DefaultPServerPort = 11112;
	public const int DefaultHServerPort = 11122;
	public const int DefaultGServerPort = 11132;
	public const int DefaultCServerPort = 11142;


	private const string CachedPIPKey = "PIP";
	private const string CachedPortKey = "PPort";

	/// <summary> 游戏服务器IP </summary>
	public static string GameServerIP;

	private static string OverridePServerIP;

	/// <summary> 大厅IP </summary>
	public static string HallServerIP;

	/// <summary> 聊天服IP </summary>
	public static string ChatServerIP;

	/// <summary> 登录/账户服IP </summary>
	public static string CurPServerAddr { get { return string.IsNullOrEmpty(OverridePServerIP) ? DefaultPServerIP : OverridePServerIP; } }

	private static string DefaultPServerIP { get { return Assets.Scripts.ClientInfoHolder.Instance.IP; } }

	#endregion //-static

	public static int PlayerServerPort = DefaultPServerPort;

	/// <summary>
	/// 大厅登陆端口
	/// </summary>
	public static int HallServerPort = DefaultHServerPort;

	/// <summary> 聊天服务器登录端口 </summary>
	public static int ChatServerPort = DefaultCServerPort;

	/// <summary>
	/// GAME服务器的登录端口
	/// </summary>
	public static int GameServerPort = DefaultGServerPort;

	/// <summary>
	/// The IP is stored even when empty, and an empty override makes CurPServerAddr use the default
	/// IP. The port is changed and saved only when it parses as an integer; otherwise the previous
	/// port stays.
	/// </summary>
	public static void UpdatePServerIP(string ip, string port = null)
	{
		OverridePServerIP = ip;
		PlayerPrefs.SetString(CachedPIPKey, ip);
		int tryPort;
		if (port != null && int.TryParse(port, out tryPort))
		{
			PlayerServerPort = tryPort;
			PlayerPrefs.SetInt(CachedPortKey, tryPort);
		}
		PlayerPrefs.Save();
	}

	public static void UseCachedOrDefaultPAddress()
	{
		// With nothing cached, the override becomes the ClientInfoHolder IP and the port becomes
		// 11112.
		OverridePServerIP = PlayerPrefs.GetString(CachedPIPKey, DefaultPServerIP);
		PlayerServerPort = PlayerPrefs.GetInt(CachedPortKey, DefaultPServerPort);
	}

	public struct Address
	{
		public string IP;
		public int Port;

		/// <summary>
		/// Parses "host:port". "host:9000" gives IP "host" and port 9000, while "host" or
		/// "host:abc" keeps defaultPort. ":9000" leaves IP null with a warning but takes port 9000,
		/// and a null address keeps IP null and defaultPort. Text after a second colon is ignored.
		/// </summary>
		public Address(string address, int defaultPort)
		{
			IP = null;
			Port = defaultPort;
			if (address == null) return;
			var parts = address.Trim().Split(':');
			if (parts.Length < 1) return;

			var splitedIP = parts[0].Trim();
			if (string.IsNullOrEmpty(splitedIP)) Debug.LogWarning("can't find ip");
			else IP = splitedIP;

			if (parts.Length < 2) return;
			var splitedPort = parts[1].Trim();
			int tryPort;
			if (!string.IsNullOrEmpty(splitedPort) && int.TryParse(splitedPort, out tryPort)) Port = tryPort;
		}
	}
}
