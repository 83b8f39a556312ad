/*
 * Shows another player's profile. Load(userIdOrUsername, ...) opens or focuses the single panel
 * and blanks every field. Refresh then fills it from a User or UserBase, and RefreshTrace writes
 * where the player is. The add-friend button sends a request for the username that Refresh stored,
 * then closes the panel.
 */
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;
using UnityEngine;
using UAddFriendRequestFromSender = Assets.Scripts.Communication.UpperPart.UAddFriendRequestFromSender;

/// <summary>
/// Another player's profile, opened from a seat, the friend list or a search.
/// </summary>
public class UserBasePanel : BaseTempSingletonPanel
{
    #region Singleton

    private static UserBasePanel _instance;

    public static UserBasePanel Instance
    {
        get { return _instance; }
        private set
        {
            // A new non-null instance destroys the older panel's object; assigning null only
            // clears the reference.
            if (_instance && value)
            {
                Debug.LogError("more than 1 UserBasePanel instance now!");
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
        get { return Resources.Load("UI/Foreground/UserBasePanel") as GameObject; }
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
        // Checked again because a panel shown from the prefab sets Instance in its Awake; if the
        // prefab did not load, nothing is initialized.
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

    public UILabel LblNickname;
    public UILabel LblLevel;
    public UILabel LblTitle;
    public UILabel LblWinRate;
    public UILabel LblDescription;
    public UILabel LblTrace;
    public GameObject BtnAddFriend;

    /// <summary>
    /// The id or username the panel was loaded with; SFriendDetailResult only applies a reply whose
    /// UserId matches it.
    /// </summary>
    public string UserID { get; private set; }

    private string _username;

    /// <summary>
    /// Clears the old profile until Refresh brings the new one; Refresh shows the add-friend button.
    /// </summary>
    public static void Load(string userIdOrUsername, bool fromFriendList)
    {
        Load();
        Instance.UserID = userIdOrUsername;
        // Cleared so that an add-friend click before Refresh cannot reuse the previous profile's
        // username.
        Instance._username = null;
        Instance.LblNickname.text = Instance.LblLevel.text = Instance.LblTitle.text = string.Empty;
        Instance.LblWinRate.text = Instance.LblDescription.text = Instance.LblTrace.text = string.Empty;
        // Stays hidden until Refresh decides whether the player is a stranger.
        Instance.BtnAddFriend.SetActive(false);
    }

    public static void Refresh(User user, bool fromFriendList)
    {
        Instance._username = user.Username;
        Instance.LblNickname.text = NicknameFrame.GetVipNicknameString(user.Vip, user.Nickname);
        Instance.LblLevel.text = user.GetFormattedLevelString();
        Instance.LblTitle.text = user.Title ?? string.Empty;
        // Losses are rounds minus wins: 10 rounds with 6 wins shows "6胜 4负" followed by the
        // win-rate string.
        Instance.LblWinRate.text = string.Format("{0}胜 {1}负 {2}", user.WinCount, user.RoundCount - user.WinCount, user.GetWinRateString());
        Instance.LblDescription.text = user.Description ?? string.Empty;
        // Shown only when the panel was not opened from the friend list and the profile is not the
        // current user's.
        Instance.BtnAddFriend.SetActive(!fromFriendList && !user.IsMe());
    }

    /// <summary>
    /// The friend detail reply comes only for a panel opened from the friend list.
    /// </summary>
    public static void Refresh(UserBase userBase, bool fromFriendList = true)
    {
        // The default of true keeps the add-friend button hidden for this reply.
        Refresh(CUserExtensions.FromUserBase(userBase), fromFriendList);
    }

    public static void RefreshTrace()
    {
        Instance.LblTrace.text = "不在房间中";
    }

    public static void RefreshTrace(long roomId)
    {
        Instance.LblTrace.text = "在" + GetRoomName(roomId);
    }

    public static void RefreshTrace(long roomId, long tableId)
    {
        // tableId counts from 0, so table 0 is shown as "1号桌".
        Instance.LblTrace.text = string.Format("在{0} {1}号桌", GetRoomName(roomId), tableId + 1);
    }

    private static string GetRoomName(long roomId)
    {
        var room = CommonData.GetRoomInfoByID(roomId);
        // An unknown room falls back to its id; for example, 5 gives "5号房间".
        return room != null ? room.RoomName : roomId + "号房间";
    }

    public void OnAddFriendBtnClick()
    {
        HRequester.Instance.Send(new UAddFriendRequestFromSender(_username));
        Toast.CreateToast("请求已发送");
        Unload();
    }
}
