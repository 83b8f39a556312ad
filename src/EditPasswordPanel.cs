/*
 * Collects the old and new password and sends a change request to the server. Submission is
 * refused while LoginDataManager is locked. A valid submit caches the new password with the
 * account username and takes the lock before sending.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Data;
using UnityEngine;

public class EditPasswordPanel : BaseTempSingletonPanel
{
    private static EditPasswordPanel _instance;
    public UIInput iptOldPsw, iptNewPsw;

    public static EditPasswordPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 EditPasswordPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/EditPasswordPanel") as GameObject; }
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

    private void OnSubmitBtnClick()
    {
        if (LoginDataManager.IsLocked)
        {
            Toast.CreateErrorToast("请待会儿再试");
            return;
        }
        // A null old password is replaced with an empty string so the request never carries null;
        // an empty old password is still accepted.
        if (iptOldPsw.value == null)
        {
            iptOldPsw.value = string.Empty;
        }
        // Only the new password must be non-empty; no length or match check is made.
        if (string.IsNullOrEmpty(iptNewPsw.value))
        {
            Toast.CreateErrorToast("亲，新密码不能为空哦!");
            return;
        }

        var item = new EditPassword()
        {
            Password = iptOldPsw.value,
            NewPassword = iptNewPsw.value,
        };
        // Caching and locking happen before the send, so a second click before the lock clears
        // hits the IsLocked check above.
        LoginDataManager.CacheAndLock(UserType.Account, CommonData.Username, iptNewPsw.value);
        HRequester.Instance.Send(item);
    }
}
