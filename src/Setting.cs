using UnityEngine;

public class Setting
{
    public const string Product =     
#if UNITY_IPHONE
         "ios"; 
#else
         null;
#endif

    public static int GetIsMyVersionNewerThan(int ver2)
    {
        return version - ver2;
    }


    public static int version { get { return Assets.Scripts.ClientInfoHolder.Instance.ClientVersion; } }


	private const string MUSIC_ON = "MusicOn";
	public static bool MusicOn
	{
		get { return PlayerPrefs.GetInt(MUSIC_ON, 1) >= 1; }
		set { PlayerPrefs.SetInt(MUSIC_ON, value ? 1 : 0); }
	}

	private const string AUDIO_ON = "AudioOn";
	public static bool AudioOn
	{
		get { return PlayerPrefs.GetInt(AUDIO_ON, 1) >= 1; }
		set { PlayerPrefs.SetInt(AUDIO_ON, value ? 1 : 0); }
	}

    const string LAST_VERSION = "LastVersion";

	/// <summary>
	/// 当前版本的versioncode是否大于最后登陆的版本
	/// </summary>
    public static bool IsANewVersion
    {
        get { return GetIsMyVersionNewerThan(PlayerPrefs.GetInt(LAST_VERSION, short.MinValue)) > 0; }
    }

    //更新最后登录版本
    public static void RefreshLastVersion()
    {
        PlayerPrefs.SetInt(LAST_VERSION, version);
    }


    public static string DeviceUID { get { return SystemInfo.deviceUniqueIdentifier; } }
}
