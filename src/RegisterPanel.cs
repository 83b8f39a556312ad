/*
 * Registration form that reads the user name, nickname and password fields and a gender toggle on
 * submit, and sends them as an HRegister request. The panel follows the single-instance load,
 * focus and unload pattern, and the Enter handler reuses the submit path only on desktop devices.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

/// <summary>
/// 注册账号界面.
/// </summary>
public class RegisterPanel : BaseTempSingletonPanel
{
    #region Singleton

    static RegisterPanel _instance;

    public static RegisterPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 RegisterPanel instance now!");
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

    #endregion

    #region UI

    static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/RegisterPanel") as GameObject; }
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
        else
        {
            return;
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
    /// 账号InputField.
    /// </summary>
    public UIInput IptUsername;
    /// <summary>
    /// 昵称InputField.
    /// </summary>
    public UIInput IptNickname;
    /// <summary>
    /// 密码InputField.
    /// </summary>
    public UIInput IptPassword;
    /// <summary>
    /// 性别M.
    /// </summary>
    public UIToggle ChkGenderM;
    /// <summary>
    /// 性别F.
    /// </summary>
    public UIToggle ChkGenderF;

    public void OnRegisterEnterClick()
    {
        // On other device types Enter does nothing, so submission there goes through the button
        // handler.
        if (SystemInfo.deviceType == DeviceType.Desktop)
        {
            OnSubmitBtnClick();
        }
    }

    public void OnSubmitBtnClick()
    {
        var username = IptUsername.value;
        var nickname = IptNickname.value;
        var password = IptPassword.value;
        // Only empty values are rejected; whitespace-only values pass and are sent as typed.
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(nickname) || string.IsNullOrEmpty(password))
        {
            Toast.CreateErrorToast("账号、昵称、密码都不能是空白");
            return;
        }
        // Gender is 1 when the M toggle is on and 0 otherwise; the F toggle is not read here.
        var gender = ChkGenderM.value ? 1 : 0;
        // The argument order is user name, password, gender, nickname, which differs from the
        // order in which the fields are read.
        HRequester.Instance.Send(new HRegister(username, password, gender, nickname));
    }
}
