/*
 * Login screen that prefills saved credentials, checks and submits a username and password, and
 * leads to registration or a password-help message. It follows the same single-instance pattern as
 * the other panels: Awake registers the instance, a second one destroys the first, and Load
 * focuses or shows the prefab before calling Initialize.
 */
using Assets.Scripts.Communication;
using Data;
using Calvalin;
using UnityEngine;


public class LoginPanel : BaseTempSingletonPanel
{
    public UIInput IptUsername;
    public UIInput IptPassword;

    #region Singleton

    private static LoginPanel _instance;

    public static LoginPanel Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 LoginPanel instance now!");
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

    static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/LoginPanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else
        {
            if (!Prefab)
            {
                return;
            }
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

    /// <summary>
    /// A saved value replaces an input's contents only when it is non-empty.
    /// </summary>
    protected void Start()
    {
        string savedUsername = LoginDataSaver.SavedUsername;
        if (!string.IsNullOrEmpty(savedUsername))
        {
            IptUsername.value = savedUsername;
        }

        string savedPassword = LoginDataSaver.SavedPassword;
        if (!string.IsNullOrEmpty(savedPassword))
        {
            IptPassword.value = savedPassword;
        }
    }

    public void OnRegisterBtnClick()
    {
        RegisterPanel.Load();
        string password = IptPassword.value;
        // The typed username and password are copied to the registration panel only when a
        // password was entered.
        if (!string.IsNullOrEmpty(password))
        {
            RegisterPanel.Instance.IptUsername.value = IptUsername.value;
            RegisterPanel.Instance.IptPassword.value = password;
        }
        Com.Calvalin.GuandanAnalysis.OnEvent(Com.Calvalin.ActionType.Register, null);
    }

    public void OnForgotPasswordBtnClick()
    {
        MessageBoxPanel.Load("忘记密码请联系客服！\n客服QQ："+CommonData.QQ);
        Com.Calvalin.GuandanAnalysis.OnEvent(Com.Calvalin.ActionType.LostPassword, null);
    }

    public void OnLoginEnterClick()
    {
        // The enter key submits only on desktop devices.
        if (SystemInfo.deviceType == DeviceType.Desktop)
        {
            OnLoginBtnClick();
        }
    }

    public void OnLoginBtnClick()
    {
        string username = IptUsername.value;
        string password = IptPassword.value;

        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
        {
            Toast.CreateErrorToast("用户名和密码不能为空");
            return;
        }
        MainController.Instance.Login(username, password);
        // Credentials are cached as an account login after the login call is made, and only when
        // both fields were non-empty.
        LoginDataManager.CacheAndLock(UserType.Account, username, password);
    }
}
