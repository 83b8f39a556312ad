/*
 * Lists one button per pay channel of a prepayment so the player can choose how to pay. A caller
 * opens the panel with Load and then passes the prepayment to SetAndRefresh, which clones
 * ButtonTemplate into the grid. The confirm handler later reads the same Prepayment for its
 * analytics event.
 */
using Assets.Scripts.Communication.Proto;
using Com.Calvalin.Unity.Plugin;
using Evterel.Math;
using UnityEngine;

public class ChoosePayChannelPanel : BaseTempSingletonPanel
{
    private static ChoosePayChannelPanel _instance;
    public UILabel LblText;
    public GameObject ButtonTemplate;
    public UIGrid Grid;

    public static ChoosePayChannelPanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 ChoosePayChannelPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/ChoosePayChannelPanel") as GameObject; }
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

    public Prepayment Prepayment { get; private set; }

    public void SetAndRefresh(Prepayment prepayment)
    {
        Prepayment = prepayment;

        LblText.text = "请选择支付方式";
        // This loop only adds buttons to the grid; it removes none left by an earlier call.
        for (var i = 0; i < Prepayment.PayChannelList.Count; ++i)
        {
            var channel = Prepayment.PayChannelList[i];
            var btn = PrefabHelper.InstantiateAndReset<ChoosePayChannelButton>(ButtonTemplate, Grid.transform);
            // Clones are named by channel index, so three channels give "0", "1" and "2".
            btn.name = "" + i;
            // Enabled explicitly because the template itself is disabled after the first call.
            btn.gameObject.SetActive(true);
            btn.SetAndRefresh(Prepayment, channel);
        }
        ButtonTemplate.SetActive(false);
    }

    public void OnConfirmClick()
    {
        // Reads Prepayment.Name, so SetAndRefresh must have run before this is clicked.
        CalvalinAnalysis.Instance.OnEvent("choosepaychannel_close", new System.Collections.Generic.Dictionary<string, object>() { { "pname", Prepayment.Name } });
        base.OnConfirmClick();
    }
}
