/*
 * A lazily created singleton holds the current session state as an instance of one of the nested
 * state classes, starting at NotLoggedIn. The static Is* properties classify that state by type
 * tests, with the abstract InHall grouping the three hall sub-states. The stored state is replaced
 * through BaseState.TransitionTo, which uses the private State setter that nested classes can
 * reach.
 */
using UnityEngine;

public class StateManager
{
    /* 游戏中存在如下状态
     * 未登录
     * 已登录
     * - 游戏大厅
     * -- 一级界面
     * -- 二级界面
     * -- 进入房间
     * -- 进入风
     * - 正在游戏
     * */
    private static StateManager _instance;
    private BaseState _state = new NotLoggedIn();

    public StateManager() { }

    public static StateManager Instance
    {
        get
        {
            // The instance is created on the first read of Instance or State, so the NotLoggedIn
            // initial state exists from then on.
            return
                _instance ?? (_instance = new StateManager());
        }

    }

    public static BaseState State
    {
        get
        {
            return Instance._state;
        }
        private set
        {
            Instance._state = value;
        }
    }

    public enum StateName
    {
        NotLoggedIn,
        RoomSubPanel,
        InsideRoom,
        WindSubPanel,
        Playing
    }

    public static bool IsLoggedIn
    {
        // Any InHall subclass or Playing counts as logged in; Local and NotLoggedIn do not.
        get { return State is InHall || State is Playing; }
    }

    public static bool IsInHall
    {
        get { return State is InHall; }
    }

    public static bool IsInRoomSubPanel
    {
        get { return State is RoomSubPanel; }
    }

    public static bool IsInWindSubPanel
    {
        get { return State is WindSubPanel; }
    }

    public static bool IsInsideRoom
    {
        get { return State is InsideRoom; }
    }

    public static bool IsPlaying
    {
        get { return State is Playing; }
    }

    public static bool IsInGServer
    {
        // RoomSubPanel is the only hall state excluded here, so entering a room or wind panel
        // marks the switch into this group.
        get { return State is InsideRoom || State is WindSubPanel || State is Playing; }
    }

    public static bool IsLocal
    {
        get { return State is Local; }
    }

    public static bool IsOnTable
    {
        get { return State is WindSubPanel || State is Playing; }
    }

    // 没有登陆
    public class NotLoggedIn : BaseState
    {
        public override string ToString()
        {
            return "[NotLoggedIn]";
        }
    }

    // 大厅, a "plateau" state, can be used as a reference
    public abstract class InHall : BaseState
    {
        public abstract override string ToString();
    }

    // 房间二级界面
    public class RoomSubPanel : InHall
    {
        public override string ToString()
        {
            return "[InHall.RoomSubPanel]";
        }
    }

    // 已进入房间
    public class InsideRoom : InHall
    {
        public override string ToString()
        {
            return "[InHall.InsideRoom]";
        }
    }

    // 已进入风，逗留
    public class WindSubPanel : InHall
    {
        public override string ToString()
        {
            return "[InHall.WindSubPanel]";
        }
    }

    // 正在游戏
    public class Playing : BaseState
    {
        public override string ToString()
        {
            return "[Playing]";
        }
    }

    public class Local : BaseState
    {
        public override string ToString()
        {
            return "[Local]";
        }
    }

    #region common

    // 高级抽象类 for all the concrete states 
    // implements all the logics about the state transition among those states
    // a rule: add a log when changing states, namely, override TransitionTo
    public abstract class BaseState
    {
        public abstract override string ToString();

        public virtual void TransitionTo(BaseState nextState)
        {
            // Logging comes before the type check, so same-type requests are still logged; a null
            // nextState is logged and then throws at GetType.
            Debug.Log(string.Format("[State transition];{0}→{1}", this, nextState));

            // Exact runtime types are compared, so RoomSubPanel to InsideRoom proceeds even though
            // both are InHall, while RoomSubPanel to a new RoomSubPanel keeps the old object.
            if (GetType() == nextState.GetType())
            {
                return;
            }

            // This writes the singleton's state whichever state object TransitionTo is called on.
            State = nextState;
        }
    }

    #endregion
}
