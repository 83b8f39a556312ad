/*
 * Switches the hall between its room, wind, table, race and Ttz sub-panels by sliding a shared
 * parent vertically. The target is activated while the others deactivate once the slide ends.
 * Refresh picks the target from StateManager.State. RefreshInterface can be called before any
 * HallPanel exists; it then sets a static flag that the next instance's Update consumes by
 * refreshing once.
 */
using System;
using UnityEngine;
using Evterel.Math;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using Random = UnityEngine.Random;
using Assets.Scripts;

public class HallPanel : MonoBehaviour {
    private const float TweenDuration = 0.3f;

    private static HallPanel _instance;
    public static HallPanel Instance
    {
        get { return _instance; }
        private set {
            // A second Awake replaces the stored instance after logging; OnDestroy clears it only
            // if it still points at this object.
            if (_instance != null) { Debug.LogError("more than 1 HallPanel instance now!"); }
            _instance = value;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (_instance == this) { _instance = null; }
    }

    static bool _refreshNow;
    public static void RefreshInterface()
    {
        if (Instance)
        {
            Instance.Refresh();
        }
        else { _refreshNow = true; }
    }

    void Update()
    {
        if (_refreshNow)
        {
            Refresh();
        }
    }

    public void Refresh()
    {
        // Clearing the flag first stops Update from repeating the refresh on the next frame.
        _refreshNow = false;

        if (StateManager.State is StateManager.WindSubPanel)
        {
            GotoWindSubPanel();
        }
        else if (StateManager.State is StateManager.InsideRoom)
        {
            GotoInsideRoomSubPanel();
        }
        else
        {
            GotoRoomSubPanel();
        }
    }


    public Transform SubPanelParent;

    public UITweener.Method TweenMethod;
    public RoomSubPanel RoomSubPanel;
    public TableSubPanel TableSubPanel;
    public RaceSubPanel RaceSubPanel;
    public TtzSubPanel TtzSubPanel;
    public WindSubPanel WindSubPanel;

    public void GotoRoomSubPanel()
    {
        // Tweens only the parent's Y to 0 over TweenDuration; SetV3Y keeps X and Z. Other panels
        // deactivate after the same delay, so they stay visible while sliding out.
        TweenPosition.Begin(SubPanelParent.gameObject, TweenDuration, SubPanelParent.localPosition.SetV3Y(0));
        this.RoomSubPanel.Activate();
        this.TableSubPanel.DeactivateAfter(TweenDuration);
        this.RaceSubPanel.DeactivateAfter(TweenDuration);
        this.WindSubPanel.DeactivateAfter(TweenDuration);
        this.TtzSubPanel.DeactivateAfter(TweenDuration);

        RoomSubPanel.RefreshInterface();
    }

    public void GotoWindSubPanel()
    {
        // The wind panel sits at -1440, one step beyond the -720 used by the table, race and Ttz
        // panels.
        TweenPosition.Begin(SubPanelParent.gameObject, TweenDuration, SubPanelParent.localPosition.SetV3Y(-1440));
        this.WindSubPanel.Activate();
        this.RoomSubPanel.DeactivateAfter(TweenDuration);
        this.TableSubPanel.DeactivateAfter(TweenDuration);
        this.RaceSubPanel.DeactivateAfter(TweenDuration);
        this.TtzSubPanel.DeactivateAfter(TweenDuration);

        WindSubPanel.RefreshInterface();
    }

    void GotoInsideRoomSubPanel()
    {
        // Targets the same -720 position as the table, race and Ttz panels but activates none of
        // them; it only refreshes all three and hides the room and wind panels.
        TweenPosition.Begin(SubPanelParent.gameObject, TweenDuration, SubPanelParent.localPosition.SetV3Y(-720));

        TableSubPanel.RefreshInterface();
        RaceSubPanel.RefreshInterface();
        TtzSubPanel.RefreshInterface();

        this.RoomSubPanel.DeactivateAfter(TweenDuration);
        this.WindSubPanel.DeactivateAfter(TweenDuration);
    }

    public void GotoTableSubPanel()
    {
        var twPsn = TweenPosition.Begin(SubPanelParent.gameObject, TweenDuration, SubPanelParent.localPosition.SetV3Y(-720));
        this.TableSubPanel.Activate();

        TableSubPanel.RefreshInterface();
        // Grid repositioning is invoked by name once the slide has finished, using the tween's own
        // duration.
        this.TableSubPanel.Invoke("RepositionGrid", twPsn.duration);

        this.RoomSubPanel.DeactivateAfter(TweenDuration);
        this.RaceSubPanel.DeactivateAfter(TweenDuration);
        this.WindSubPanel.DeactivateAfter(TweenDuration);
        this.TtzSubPanel.DeactivateAfter(TweenDuration);
    }

    public void GotoRaceSubPanel()
    {
        TweenPosition.Begin(SubPanelParent.gameObject, TweenDuration, SubPanelParent.localPosition.SetV3Y(-720));
        this.RaceSubPanel.Activate();

        RaceSubPanel.RefreshInterface();
        this.TableSubPanel.DeactivateAfter(TweenDuration);
        this.RoomSubPanel.DeactivateAfter(TweenDuration);
        this.WindSubPanel.DeactivateAfter(TweenDuration);
        this.TtzSubPanel.DeactivateAfter(TweenDuration);
    }

    public void GotoTtzSubPanel()
    {
        TweenPosition.Begin(SubPanelParent.gameObject, TweenDuration, SubPanelParent.localPosition.SetV3Y(-720));
        this.TtzSubPanel.Activate();

        TtzSubPanel.RefreshInterface();
        this.TableSubPanel.DeactivateAfter(TweenDuration);
        this.RoomSubPanel.DeactivateAfter(TweenDuration);
        this.WindSubPanel.DeactivateAfter(TweenDuration);
        this.RaceSubPanel.DeactivateAfter(TweenDuration);
    }
}
