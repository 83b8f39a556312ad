/*
 * Shows a form for entering a room, built from a ChooseRoomFail result: a description, plus one
 * input slot for each field the room needs. Load(cmd) logs an analytics event, opens or focuses
 * the single panel instance, stores the result and rebuilds the slots through Refresh.
 * OnSubmitClick collects every slot's value into a RequestChooseRoom for that room and sends it
 * only when all values are valid.
 */
using System.Collections.Generic;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.UI.Foreground.RaceInfo;
using Evterel.Math;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;

/// <summary>
/// 玩家比赛相关的信息.
/// </summary>
public class RaceInfoPanel : BaseTempSingletonPanel
{
    private static RaceInfoPanel _instance;

    private ChooseRoomFail _chooseRoomResult;

    /// <summary>
    /// 说明.
    /// </summary>
    public UILabel LblDescription;

    /// <summary>
    /// 输入框的模板
    /// </summary>
    public GameObject InputSlotTemplate;

    /// <summary>
    /// Unity布局
    /// </summary>
    public UITable Table;

    /// <summary>
    /// 已有的输入框
    /// </summary>
    public List<InputSlot> InputSlots;

    public static RaceInfoPanel Instance
    {
        get { return _instance; }
        private set
        {
            // If a second live instance arrives, the older GameObject is destroyed and the newer
            // one is kept; assigning null only clears the reference.
            if (_instance && value)
            {
                Debug.LogError("more than 1 RaceInfoPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/RaceInfoPanel") as GameObject; }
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
        // Checked again so that Initialize runs only when an instance exists after focusing or
        // showing.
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

    public static void Load(ChooseRoomFail cmd)
    {
        if (cmd == null) return;
        CalvalinAnalysis.Instance.OnEvent("raceinfopn_show",
            new Dictionary<string, object>
            {
                {"room_id", cmd.RoomId}
            });
        Load();
        Instance._chooseRoomResult = cmd;
        Instance.Refresh();
    }

    public void Refresh()
    {
        LblDescription.text = _chooseRoomResult.Description;
        // Old slots are destroyed before rebuilding, so repeated refreshes do not stack rows.
        if (InputSlots == null) InputSlots = new List<InputSlot>();
        foreach (var i in InputSlots)
        {
            Destroy(i.gameObject);
        }
        InputSlots.Clear();
        for (var i = 0; i < _chooseRoomResult.NeedFieldList.Count; i++)
        {
            var inputSlot = PrefabHelper.InstantiateAndReset<InputSlot>(InputSlotTemplate, Table.transform);
            // Each clone is activated explicitly because the template is hidden at the end of
            // every Refresh, so later clones would start inactive.
            inputSlot.gameObject.SetActive(true);
            // Names are zero-padded from 1: index 0 becomes "001" and index 11 becomes "012".
            inputSlot.name = string.Format("{0:000}", i + 1);
            inputSlot.SetAndRefresh(_chooseRoomResult.NeedFieldList[i]);
            InputSlots.Add(inputSlot);

        }
        Table.repositionNow = true;
        InputSlotTemplate.SetActive(false);
    }

    private bool _hasSubmitted;

    public void OnSubmitClick()
    {
        // The submit event is logged only on the first click for this panel instance.
        if (!_hasSubmitted)
        {
            CalvalinAnalysis.Instance.OnEvent("raceinfopn_submit");
            _hasSubmitted = true;
        }
        var cmd = new RequestChooseRoom((int)_chooseRoomResult.RoomId);
        var allRight = true;
        // Every slot is still checked after a failure, so each invalid slot raises its own toast,
        // but no further values are added. For example, with three slots where the second is
        // invalid, only the first value is added and nothing is sent.
        foreach (var slot in InputSlots)
        {
            var field = slot.GetFieldValue();
            if (field == null)
            {
                Toast.CreateErrorToast("格式错误，请重新填写。不要填入特殊字符。");
                allRight = false;
            }
            else if (allRight)
            {
                cmd.ValueList.Add(field);
            }
        }
        if (allRight)
            HRequester.Instance.Send(cmd);
    }
}
