/*
 * Holds the UI root. Awake stores the instance that the static helpers use, and Goto exits every
 * main screen except the target before entering it. ShowPanel and FocusPanel manage foreground
 * panels. Update routes the Escape key to foreground panels from the topmost down, then to the
 * main screens, and stops at the first handler that returns true.
 */
using UnityEngine;

/// <summary>
/// 界面根节点：切换主界面，显示前景面板。
/// </summary>
public class MainRoot : MonoBehaviour
{
    public enum UIStateName
    {
        Launch, Entrance, Hall, Game
    }

    public static MainRoot Instance { get; private set; }

    public static UIStateName CurrentState { get; private set; }

    /// <summary>
    /// 标准屏幕尺寸（UI坐标）
    /// </summary>
    public static readonly Vector2 StdCameraRange = new Vector2(1280, 720);

    public Camera MyCamera;
    public GameObject ForegroundGUI;
    public ChatCloudContainer FigurelessChatCloudContainer;

    /// <summary>
    /// 主界面的父节点
    /// </summary>
    public static Transform UIParent { get { return Instance.transform; } }

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnEscapeClick();
        }
    }

    /// <summary>
    /// 同步切换：返回后新界面的Instance即可使用
    /// </summary>
    public static void Goto(UIStateName state)
    {
        // The state is set before the exits and the entry, so code they run already sees the new
        // state.
        CurrentState = state;
        // Exits come before the entry, so the old screen is gone when the new one builds. The
        // target itself is not exited, so going to Game again reuses its instance.
        if (state != UIStateName.Launch) LaunchUI.ExitStage();
        if (state != UIStateName.Entrance) EntranceUI.ExitStage();
        if (state != UIStateName.Hall) HallUI.ExitStage();
        if (state != UIStateName.Game) GameUI.ExitStage();
        switch (state)
        {
            case UIStateName.Launch:
                LaunchUI.EnterStage();
                break;
            case UIStateName.Entrance:
                EntranceUI.EnterStage();
                break;
            case UIStateName.Hall:
                HallUI.EnterStage();
                break;
            case UIStateName.Game:
                GameUI.EnterStage();
                break;
        }
    }

    public static GameObject ShowPanel(GameObject prefab)
    {
        return PrefabHelper.InstantiateAndReset(prefab, Instance.ForegroundGUI.transform);
    }

    /// <summary>
    /// 把已打开的面板移到最前
    /// </summary>
    public static void FocusPanel(Component panel)
    {
        panel.gameObject.SetActive(true);
        panel.transform.SetAsLastSibling();
    }

    public static Vector3 InverseTransformPoint(Vector3 worldPos)
    {
        return Instance.transform.InverseTransformPoint(worldPos);
    }

    public static bool IsPointInsideScreen(Vector2 pos)
    {
        // Takes a point in UI coordinates centred on the screen. With the 1280 by 720 frame, x
        // must lie within ±640 and y within ±360.
        return Mathf.Abs(pos.x) <= StdCameraRange.x / 2 && Mathf.Abs(pos.y) <= StdCameraRange.y / 2;
    }

    /// <summary>
    /// 返回键：先交给最前面的面板，再交给当前主界面
    /// </summary>
    public void OnEscapeClick()
    {
        Transform foreground = ForegroundGUI.transform;
        // The loop counts down because later siblings draw on top, and FocusPanel moves a panel to
        // the last place.
        for (int i = foreground.childCount - 1; i >= 0; i--)
        {
            var panel = foreground.GetChild(i).GetComponent<BaseTempSingletonPanel>();
            if (panel && panel.gameObject.activeSelf && panel.OnEscapeClick())
            {
                return;
            }
        }
        foreach (BaseUI ui in GetComponentsInChildren<BaseUI>())
        {
            if (ui.OnEscapeClick())
            {
                return;
            }
        }
    }
}
