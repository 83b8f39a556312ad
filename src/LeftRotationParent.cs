/*
 * Flips a set of side panels with a card-turn effect. Index is the panel to show, and _contIndex
 * is a fractional position that Update moves toward it each frame through Reset. Reset scales and
 * shifts the two panels on either side of the position and hides the rest. Entering the wind
 * sub-panel state turns to panel 1 after a short delay; leaving it turns back to panel 0 if panel
 * 1 is showing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Com.Calvalin;
using Com.Calvalin.Unity.Plugin;
using SimpleJson;

public class LeftRotationParent : MonoBehaviour
{
    private const float PanelWidth = 212;

    private const float RotationSpeed = 5f;
    #region 集成Panel0和Panel1

    private static LeftRotationParent _instance;
    public static LeftRotationParent Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.LogError("no LeftRotationParent instance now!");
            }
            return _instance;
        }
        private set
        {
            if (_instance != null)
            {
                Debug.LogError("more than 1 LeftRotationParent instance now!");
            }
            _instance = value;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        _instance = null;
    }

    #endregion

    public GameObject BtnFanzhuan;
    public GameObject[] PanelList;

    /// <summary>
    /// Fractional panel position: the integer part is the outgoing panel and the fraction is how
    /// far the turn to the next one has gone.
    /// </summary>
    private float _contIndex; // continuous index

    public int Index { get; private set; }

    public int Count
    {
        get { return PanelList.Length; }
    }

    #region 切换显示方法

    public void TurnTo(int nextIndex)
    {
        // Wraps past the end, so with two panels TurnTo(2) shows panel 0; an empty PanelList makes
        // the integer modulo throw.
        Index = nextIndex % Count;
    }

    private float _timeToTurnTo1;
    private bool _lastInWSP;
    void Update()
    {
        if (StateManager.State is StateManager.WindSubPanel)
        {
            if (!_lastInWSP)
            {
                // The first frame in the state only arms a 0.1 s timer; the turn happens on a
                // later frame.
                _timeToTurnTo1 = Time.time + 0.1f;
            }
            else if (Index != 1 && Time.time > _timeToTurnTo1)
            {
                // Pushing the timer 100 s ahead means that if Index is moved off 1 while still in
                // the state, it is not forced back for another 100 s.
                _timeToTurnTo1 = Time.time + 100;

                OnTurn0To1BtnClick();
            }
            _lastInWSP = true;
        }
        else
        {
            if (_lastInWSP && Index == 1)
            {
                OnTurn1To0BtnClick();
            }
            _lastInWSP = false;
        }

        if (_contIndex == Index) { return; }
        Reset();
    }

    public void Reset()
    {
        var distance = RotationSpeed * Time.deltaTime;

        // Forward distance from the current position to the target, wrapped into [0, Count).
        // Turning goes forward when that is at most half the ring, else backward, and disToCome is
        // the shorter of the two.
        var toNextDis = Mathf.Repeat(Index - _contIndex + Count, Count);

        bool toRightFirst = toNextDis <= Count * 0.5f;
        var disToCome = Mathf.Min(toNextDis, Count - toNextDis);

        // Snaps when the remaining distance fits in this frame's step (5 panels per second times
        // deltaTime), leaving only the target active, at full scale and centred.
        if (disToCome <= distance)
        {
            _contIndex = Index;
            for (int i = 0; i < Count; i++)
            {
                if (i != Index)
                {
                    if (PanelList[i].activeSelf)
                        PanelList[i].SetActive(false);
                }
                else
                {
                    if (!PanelList[i].activeSelf)
                        PanelList[i].SetActive(true);
                    PanelList[i].transform.localScale = new Vector3(1f, 1f, 1f);
                    PanelList[i].transform.localPosition = new Vector3(0, 0, 0);
                }
            }
        }
        else
        {
            _contIndex += (toRightFirst ? 1 : -1) * distance;
            var coming = Mathf.FloorToInt(_contIndex);
            var next = (coming + 1) % Count;
            var involving = _contIndex - coming;

            // Example with two panels turning from 0 to 1 at a 0.1 step: _contIndex 0.1 gives
            // angle 0.05π. Panel 0 then has X scale cos ≈ 0.988 at x ≈ -16.6, and panel 1 has
            // scale sin ≈ 0.156 at x ≈ 104.7, half of PanelWidth being 106.
            var currTh = Mathf.PI * 0.5f * involving;
            for (int i = 0; i < Count; i++)
            {
                if (i != coming && i != next)
                {
                    if (PanelList[i].activeSelf)
                        PanelList[i].SetActive(false);
                }
                else
                {
                    if (!PanelList[i].activeSelf)
                        PanelList[i].SetActive(true);
                    if (i == coming)
                    {
                        var width = Mathf.Cos(currTh);
                        PanelList[i].transform.localScale = new Vector3(width, 1f, 1f);
                        PanelList[i].transform.localPosition = new Vector3(
                            -PanelWidth / 2 * Mathf.Sin(currTh),
                            0f, 0f);
                    }
                    else
                    {
                        var width = Mathf.Sin(currTh);
                        PanelList[i].transform.localScale = new Vector3(width, 1f, 1f);
                        PanelList[i].transform.localPosition = new Vector3(
                            PanelWidth / 2 * Mathf.Cos(currTh),
                            0f, 0f);
                    }
                }
            }
        }
    }

    public void OnTurn0To1BtnClick()
    {
        Index = 1;
    }

    public void OnTurn1To0BtnClick()
    {
        Index = 0;
    }

    public void OnTurnNextBtnClick()
    {
        TurnTo(this.Index + 1);
    }

    void OnVipBtnClick()
    {
        var analysis = GuandanAnalysis.ACTIONTYPE_KAITONGVIP;
        var ps = new Dictionary<string, string>();
        ps.Add("position", "hall");
        GuandanAnalysis.OnEvent(analysis, ps);
    }

    #endregion
}
