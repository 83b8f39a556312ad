/*
 * Turns a device visitor into an account. The form starts with the current nickname. On submit, it
 * checks that no field is empty and that LoginDataManager is not locked, then caches and locks the
 * new username and password before sending the VisitorRegularize request.
 */
using Assets.Scripts.Communication;
using Data;
using UnityEngine;
using VisitorRegularize = Assets.Scripts.Communication.UpperPart.VisitorRegularize;

/// <summary>
/// 游客转正：填账号、昵称和密码，变成正式账号。
/// </summary>
public class VisitorRegularizePanel : BaseTempSingletonPanel
{
    #region Singleton

    private static VisitorRegularizePanel _instance;

    public static VisitorRegularizePanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 VisitorRegularizePanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
        base.OnDestroy();
    }

    private static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/VisitorRegularizePanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else if (Prefab)
        {
            MainRoot.ShowPanel(Prefab);
        }
        if (Instance)
        {
            Instance.Initialize();
        }
    }

    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }

    #endregion

    public UIInput IptUsername;
    public UIInput IptNickname;
    public UIInput IptPassword;

    protected override void Initialize()
    {
        // Only the nickname is prefilled; the username and password inputs keep whatever they
        // held.
        IptNickname.value = CommonData.Nickname;
    }

    public void OnSubmitBtnClick()
    {
        var username = IptUsername.value;
        var nickname = IptNickname.value;
        var password = IptPassword.value;
        // A null or empty value in any of the three fields stops the request with a single toast.
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(nickname) || string.IsNullOrEmpty(password))
        {
            Toast.CreateErrorToast("账号、昵称、密码都不能是空白");
            return;
        }
        // A submit locks LoginDataManager just below, so repeating it before the lock is released
        // only shows a toast.
        if (LoginDataManager.IsLocked)
        {
            Toast.CreateErrorToast("请待会儿再试");
            return;
        }
        // 成功后VisitorRegularizeResult保存这组账号密码并重新登录
        LoginDataManager.CacheAndLock(UserType.Account, username, password);
        // The credentials are cached before this send, so they are in place whenever the result
        // arrives.
        HRequester.Instance.Send(new VisitorRegularize(username, nickname, password));
    }
}
