/*
 * Explains why entering a room failed, using the Proto ChooseRoomFail result. Load(cmd) logs a
 * show event tagged with the failure code and room id, opens or focuses the panel, and calls
 * Refresh, which picks the section for that code. The refill and VIP buttons lead to recharge or
 * the shop, tagging analytics with the same code.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Evterel.Math;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;
using ChooseRoomFail = Assets.Scripts.Communication.Proto.ChooseRoomFail;

/// <summary>
/// 进房间失败时弹出的界面.
/// </summary>
public class RoomHintPanel : BaseTempSingletonPanel
{
    #region Singleton

    static RoomHintPanel _instance;

    public static RoomHintPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 RoomHintPanel instance now!");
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

    #region UI.

    static GameObject Prefab
    {
        get { return Resources.Load("UI/Foreground/RoomHintPanel") as GameObject; }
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

    ChooseRoomFail _cmd;

    public GameObject[] Groups;
    public GameObject GrpOther;
    public UILabel LblText;


    public static void Load(ChooseRoomFail cmd)
    {
        if (cmd == null) return;
        // The event name embeds the code: code 2 gives "roomhintpn_2_show".
        CalvalinAnalysis.Instance.OnEvent("roomhintpn_" + cmd.Code + "_show",
            new Dictionary<string, object> {{"room_id", cmd.RoomId}});
        Load();
        Instance._cmd = cmd;
        Instance.Refresh();
    }

    void Refresh()
    {
        // Groups are indexed by failure code. With three groups, code 1 shows only Groups[1],
        // while code 5 hides them all and shows GrpOther instead.
        for (var i = 0; i < Groups.Length; i++)
        {
            Groups[i].SetActive(i == _cmd.Code);
        }
        GrpOther.SetActive(_cmd.Code >= Groups.Length);
        LblText.text = _cmd.Description;
    }

    public void OnRefillClick()
    {
        // The source position is recorded even when there is no prepayment to open.
        TradeManager.LastPos = "roomhintpn_" + _cmd.Code;
        if (_cmd.Prepayment != null)
        {
            RechargeFrame.ClickAPrepayment(_cmd.Prepayment);
        }
    }

    public void OnVipClick()
    {
        CalvalinAnalysis.Instance.OnEvent("roomhintpn_" + _cmd.Code + "_gotovip");
        ShopPanel.Load();
        // The shop is switched to tab index 1 right after loading.
        ShopPanel.Instance.SwitchTab(1);
    }
}
