/*
 * Holds a username, password and user type in static fields as a pending login, which counts as
 * locked while the type is not NoRecord. CacheAndLock stores the values and replaces the holder
 * object with a new one that clears everything after ten seconds. SaveAndUnlock copies the values
 * into Data.LoginDataSaver, flushes them, then clears the cache the same way.
 */
using UnityEngine;
using Assets.Scripts;
using Com.Calvalin.Unity.Plugin;
using Evterel.Math;


public class LoginDataManager : MonoBehaviour {
	public static LoginDataManager Instance;
	public static Data.UserType CachedUserType = Data.UserType.NoRecord;
	public static string CachedUsername;
	public static string CachedPassword;

	public static void CacheAndLock(Data.UserType userType, string username, string password) {
		// With an empty name or password, the previous cache and its timer are left as they were.
		if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) {
			Debug.LogError("用户名和密码都不能为空");
			return;
		}

		CachedUserType = userType;
		CachedUsername = username;
		CachedPassword = password;

		// Destroying the old holder also drops its pending TimeOut, so the ten seconds start again
		// from this call.
		if (Instance) {
			if (Instance.gameObject)
				Destroy(Instance.gameObject);
			Destroy(Instance);
		}
		Instance = new GameObject("LoginData Manager").AddComponent<LoginDataManager>();
		Instance.UnlockAfterTimeOut();
	}

	public static bool IsLocked {
		get { return CachedUserType != Data.UserType.NoRecord; }
	}

	private void UnlockAfterTimeOut() {
		Invoke("TimeOut", 10f);
	}

	private void TimeOut() {
		ClearAndUnlock();
	}

	public static void ClearAndUnlock() {
		// The holder object may already be gone, e.g. after a scene change or an earlier clear.
		if (Instance)
			Destroy(Instance.gameObject);
		CachedUserType = Data.UserType.NoRecord;
		CachedUsername = null;
		CachedPassword = null;
	}

	//应该比开始时晚，因为解锁之后才会开始保存
    public static void SaveAndUnlock() {
		// Once the timeout or a clear has reset the type to NoRecord, nothing is saved.
		if (!IsLocked)
			return;
		Data.LoginDataSaver.SavedUserType = CachedUserType;
        Data.LoginDataSaver.SavedUsername = CachedUsername;
		Data.LoginDataSaver.SavedPassword = CachedPassword;
		Data.LoginDataSaver.Flush();
		ClearAndUnlock();
	}
}
