/*
 * Singleton panel offering three ways to sign in. The login and register buttons open their own
 * panels. The visitor button stores DeviceVisitor as the saved user type and flushes it, starts a
 * visitor login through MainController, and closes this panel. Load focuses an existing instance
 * or shows the prefab, then initializes whichever instance is present.
 */
using UnityEngine;
using Data;

/// <summary>
/// 切换账号：账号登录、注册或游客登录。
/// </summary>
public class SwitchAccountPanel : BaseTempSingletonPanel
{
    private static SwitchAccountPanel _instance;

    public static SwitchAccountPanel Instance
    {
        get { return _instance; }
        private set
        {
            // The older object is destroyed only when both values are live; the null from
            // OnDestroy only clears the field.
            if (_instance && value)
            {
                Debug.LogError("more than 1 SwitchAccountPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/SwitchAccountPanel") as GameObject; }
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

    public void OnLoginBtnClick()
    {
        LoginPanel.Load();
    }

    public void OnRegisterBtnClick()
    {
        RegisterPanel.Load();
    }

    /// <summary>
    /// 以游客登录，并记住下次也用游客登录
    /// </summary>
    public void OnVisitorLoginBtnClick()
    {
        LoginDataSaver.SavedUserType = UserType.DeviceVisitor;
        // Flushed right after it is set, so the saved type is written out before the login starts.
        LoginDataSaver.Flush();
        MainController.Instance.VisitorLogin();
        Unload();
    }
}
