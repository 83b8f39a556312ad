/*
 * Singleton panel with a nickname input. Its search button rejects a null or empty input with an
 * error toast and otherwise sends UCSearchUser with the typed nickname to the hall server. Load
 * focuses an existing instance or shows the prefab, then initializes whichever instance is
 * present.
 */
using Assets.Scripts.Communication;
using UnityEngine;
using UCSearchUser = Assets.Scripts.Communication.UpperPart.UCSearchUser;

/// <summary>
/// Finds a player by nickname; CUSearchUserResult opens the found profile and closes this panel.
/// </summary>
public class SearchUserPanel : BaseTempSingletonPanel
{
    #region Singleton

    private static SearchUserPanel _instance;

    public static SearchUserPanel Instance
    {
        get { return _instance; }
        private set
        {
            // The older object is destroyed only when both values are live; the null from
            // OnDestroy just clears the field.
            if (_instance && value)
            {
                Debug.LogError("more than 1 SearchUserPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/SearchUserPanel") as GameObject; }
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
        // Checked again because the prefab branch is expected to set Instance through Awake.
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

    public UIInput IptNickname;

    public void OnSearchBtnClick()
    {
        if (string.IsNullOrEmpty(IptNickname.value))
        {
            Toast.CreateErrorToast("请输入要查找的昵称");
            return;
        }
        HRequester.Instance.Send(new UCSearchUser(IptNickname.value));
    }
}
