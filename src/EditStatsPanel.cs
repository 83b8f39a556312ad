/*
 * Lets a player at a table edit the match record (two team totals, a win level and a variable row
 * of per-round score slots), then sends it all to the server as one request. The static Load
 * either focuses the live panel or shows it from its prefab, then runs Initialize, which requires
 * a current table. AppendSlot and RemoveLastSlot grow and shrink RoundSlotList from its end, and
 * each change calls Reposition to lay the pads and slots out again. OnSubmitClick checks every
 * input in turn and sends nothing if any check fails.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.UI.Foreground.EditStats;
using Evterel.Math;
using System.Linq;
using System.Collections.Generic;
using JSetScoreHistory = Assets.Scripts.Communication.UpperPart.JSetScoreHistory;
using ShowStats = Assets.Scripts.Communication.UpperPart.ShowStats;
// ReSharper disable once CheckNamespace
public class EditStatsPanel : BaseTempSingletonPanel
{
    private const int CenterPadWidth = 42;

    #region singleton

    private static EditStatsPanel _instance;

    public static EditStatsPanel Instance
    {
        get { return _instance; }
        private set
        {
            // A second live panel replaces the first: the old one's GameObject is destroyed and
            // the static points to the new one.
            if (_instance && value)
            {
                Debug.LogError("more than 1 EditStatsPanel instance now!");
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
        get
        {
            var prefab = Resources.Load("UI/Foreground/EditStatsPanel") as GameObject;
            return prefab;
        }
    }

    public static void Load()
    {
        if (Instance)
            MainRoot.FocusPanel(Instance);
        else if(Prefab)
            MainRoot.ShowPanel(Prefab);

        // Instance is checked again because a panel shown from the prefab only registers itself in
        // its own Awake.
        if (Instance)
            Instance.Initialize();
    }

    public static void UnloadInterface()
    {
        if (Instance)
            Instance.Unload();
    }
    #endregion

    public Transform LeftPad;
    public Transform CenterPad;
    public Transform RightPad;

    public UILabel LblTeam1Name;
    public UILabel LblTeam2Name;
    public UIInput IptTeam1TotalScore;
    public UIInput IptTeam2TotalScore;
    public UIInput IptWinLevel;


    public GameObject OneRoundSlotTemplate;

    public Transform CenterContainer;

    public readonly List<OneRoundSlot> RoundSlotList = new List<OneRoundSlot>();


    protected override void Initialize()
    {
        if (CommonData.CurTableContent == null)
        {
            Toast.CreateErrorToast("进桌后方可编辑战绩");
            return;
        }

        // The template stays hidden so that only its clones appear as rounds.
        OneRoundSlotTemplate.SetActive(false);
        Reposition();
    }

    public void AppendSlot()
    {
        var slot = OneRoundSlotTemplate.InstantiateAndReset<OneRoundSlot>(CenterContainer);
        slot.gameObject.SetActive(true);
        OneRoundSlotTemplate.SetActive(false);

        RoundSlotList.Add(slot);
        // Slots are numbered from 1 by their place in the list after adding, so the first slot
        // appended gets 1 and the third gets 3.
        slot.SetAndRefresh(RoundSlotList.Count);

        Reposition();
    }

    public void RemoveLastSlot()
    {
        if (RoundSlotList.Count <= 0) return;

        Destroy(RoundSlotList.Last().gameObject);
        RoundSlotList.RemoveAt(RoundSlotList.Count - 1);

        Reposition();
    }

    private void Reposition()
    {
        var num = RoundSlotList.Count;
        // The pads sit half the row's width either side, shifted by -30; with 3 slots LeftPad
        // lands at x=-93 and RightPad at x=33, and with no slots both sit at -30.
        LeftPad.localPosition = LeftPad.localPosition.SetV3X(-CenterPadWidth * num * 0.5f - 30);
        RightPad.localPosition = RightPad.localPosition.SetV3X(CenterPadWidth * num * 0.5f - 30);
        for (var i = 0; i < num; i++)
        {
            // Slots are spaced 42 apart; with 3 slots they land at x=-51, -9 and 33.
            RoundSlotList[i].transform.localPosition = new Vector3(CenterPadWidth * (i + 1 - num * 0.5f) - 30, 0, 0);
        }
    }

    public void OnSubmitClick()
    {
        // ReSharper disable once InconsistentNaming
        int team1Score, team2Score, winLevel;
        // An empty field counts as 0, while text that is not an integer shows an error toast and
        // stops the submit before anything is sent.
        if (string.IsNullOrEmpty(IptTeam1TotalScore.value))
            team1Score = 0;
        else if (!int.TryParse(IptTeam1TotalScore.value, out team1Score))
        {
            Toast.CreateErrorToast("格式错误。队伍1的总分。");
            return;
        }

        if (string.IsNullOrEmpty(IptTeam2TotalScore.value))
            team2Score = 0;
        else if (!int.TryParse(IptTeam2TotalScore.value, out team2Score))
        {
            Toast.CreateErrorToast("格式错误。队伍2的总分。");
            return;
        }

        // ReSharper disable once InconsistentNaming
        var scoreList = new List<RoundScore>();
        foreach (var roundScore in RoundSlotList.Select(oneRoundSlot => oneRoundSlot.GetRoundScore()))
        {
            // A slot that returns null aborts the whole submit, and no request is sent.
            if (roundScore == null) return;
            scoreList.Add(roundScore);
        }

        if (string.IsNullOrEmpty(IptWinLevel.value))
            winLevel = 0;
        else if (!int.TryParse(IptWinLevel.value, out winLevel))
        {
            Toast.CreateErrorToast("格式错误。胜利系数。");
            return;
        }

        HRequester.Instance.Send(new JSetScoreHistory(team1Score, team2Score, winLevel)
        {
            ScoreList = scoreList
        });
    }

    public void OnHideStatsBtnClick()
    {
        HRequester.Instance.Send(new ShowStats(0));
    }
}
