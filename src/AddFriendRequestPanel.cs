/*
 * Shows a single friend-request prompt and sends the player's accept or refuse answer to the
 * server. Load(userID, nickname) first checks PlayerPrefs for a recent refusal of this sender,
 * then opens or focuses the panel and fills its label. The button handlers send their answer for
 * the stored _userID and close the panel. Refusing with the never-ask toggle on writes the current
 * time under a per-sender key, and that entry later stops the prompt from opening.
 */
using System;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using UnityEngine;

public class AddFriendRequestPanel : BaseTempSingletonPanel
{
    private static AddFriendRequestPanel _instance;
    public UILabel LblText;
    public UIToggle ChkNeverAsk;
    private string _userID;

    public static AddFriendRequestPanel Instance
    {
        get { return _instance; }
        private set
        {
            // A non-null assignment while another instance exists destroys the older panel;
            // assigning null from OnDestroy just clears the field.
            if (_instance && value)
            {
                Debug.LogError("more than 1 AddFriendRequestPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/AddFriendRequestPanel") as GameObject; }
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

        // Checked again because Instance is set only when the shown panel's Awake runs.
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

    public static void Load(string userID, string nickname)
    {
        if (GetHasForbiddenThisAsk(userID))//如果两天内该玩家已拒绝过同一玩家的该请求，则不弹出请求框.
        {
            return;
        }

        Load();
        Instance._Refresh(userID, nickname);
    }

    private void _Refresh(string userID, string nickname)
    {
        _userID = userID;
        LblText.text = nickname + "想添加您为好友";
    }

    public void OnAcceptBtnClick()
    {
        HRequester.Instance.Send(new UAddFriendResponseFromReceiver(true, _userID));
        UnloadInterface();
    }

    public void OnRefuseBtnClick()
    {
        HRequester.Instance.Send(new UAddFriendResponseFromReceiver(false, _userID));

        if (ChkNeverAsk.value)
        {
            SaveNeverAsk(_userID);
        }

        UnloadInterface();
    }

    private static void SaveNeverAsk(string userID)
    {
        var key = GetKeyString(userID);
        // Ticks are stored as text because PlayerPrefs holds strings; GetHasForbiddenThisAsk
        // parses them back with long.TryParse.
        var ticksString = DateTime.Now.Ticks.ToString();
        PlayerPrefs.SetString(key, ticksString);
    }

    private static bool GetHasForbiddenThisAsk(string userID)
    {
        var key = GetKeyString(userID);
        var str = PlayerPrefs.GetString(key);
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }

        long ticks;
        if (long.TryParse(str, out ticks))
        {
            var lastTime = new DateTime(ticks);
            // Example: a refusal saved yesterday at 15:00 is 0.375 days before today's midnight,
            // so the prompt is suppressed; one saved at noon two days ago is 1.5 days off, so it
            // shows again.
            return Mathf.Abs((float)(lastTime - DateTime.Today).TotalDays) <= 1;
        }
        else
        {
            Debug.LogError("竟然无法解析出ticks. str=" + str);
            return false;
        }
    }

    private static string GetKeyString(string userID)
    {
        // Example: userID "42" gives the key "AddFriendAsk:42", so each sender has its own entry.
        return "AddFriendAsk:" + (userID);
    }
}
