/*
 * Draggable strip of 15 labels that shows remaining counts passed in as a list. The strip's
 * position is stored in PlayerPrefs and clamped to the standard camera range. Initialize runs
 * once: it clones a label template 15 times between two marker transforms, removes the template
 * and markers, sets the clip region and restores the saved position. Refresh calls Initialize
 * itself, so it works even before Load.
 */
using System.Collections.Generic;
using Evterel.Math;
using UnityEngine;

public class PokerRecorderPanel : BaseTempSingletonPanel
{
    #region Instance infrastructure

    private static PokerRecorderPanel _instance;

    public static PokerRecorderPanel Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 SimplePokerRecorder instance now!");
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
        get { return Resources.Load("UI/Foreground/PokerRecorderPanel") as GameObject; }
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
    #endregion

    public UILabel[] lblRecorders = new UILabel[15];

    public Transform DraggableTra;
    public GameObject lblTemplate;
    public Transform lPos;
    public Transform rPos;

    private Vector2 _defaultPos;

    private const string SavedPosXKey = "PokerRecorderPosX";
    private const string SavedPosYKey = "PokerRecorderPosY";
    private const string SavedIsRecorderOpenKey = "PokerRecorderShouldOpen";

    private bool _hasInitialized;

    protected override void Initialize()
    {
        if (_hasInitialized)
        {
            return;
        }
        _hasInitialized = true;
        // Must be read before the saved position is applied below, since SavedPos falls back to
        // this design-time position.
        _defaultPos = DraggableTra.localPosition.ToVector2();
        int rem = lblRecorders.Length - 1;
        for (int i = 0; i < lblRecorders.Length; i++)
        {
            GameObject lbl = PrefabHelper.InstantiateAndReset(lblTemplate, lblTemplate.transform.parent);
            // Labels are spaced evenly with i / 14: label 0 sits at lPos, label 14 at rPos and
            // label 7 halfway between.
            lbl.transform.localPosition = Vector3.Lerp(lPos.localPosition, rPos.localPosition, (float)i / rem);
            lbl.transform.localScale = lblTemplate.transform.localScale;
            lblRecorders[i] = lbl.GetComponent<UILabel>();
            lblRecorders[i].text = "█";
        }
        // The template and markers are destroyed so that only the 15 clones remain.
        Destroy(lblTemplate);
        Destroy(lPos.gameObject);
        Destroy(rPos.gameObject);
        var panel = GetComponent<UIPanel>();
        var stdCameraRange = MainRoot.StdCameraRange;
        // The clip region spans the full standard camera range, centred at half its height, so the
        // strip can be dragged anywhere on screen.
        panel.baseClipRegion = new Vector4(0, stdCameraRange.y / 2, stdCameraRange.x, stdCameraRange.y);
        DraggableTra.localPosition = SavedPos.ToVector3(DraggableTra.localPosition.z);
    }

    public void Refresh(List<int> leftCounts)
    {
      
        if (leftCounts == null)
        {
            Debug.LogError("leftCounts == null!");
            return;
        }
        // Null input logs an error and returns before Initialize. Otherwise Initialize is a no-op
        // after its first run.
        Initialize();
        for (int i = 0; i < leftCounts.Count; i++)
        {
            int lblIndex = 0;
            // Counts 0 to 12 fill labels 14 down to 2, while count 13 goes to label 1 and count 14
            // to label 0. For example, leftCounts[0] lands in the label at rPos.
            if (i <= 12)
            {
                lblIndex = 14 - i;
            }
            else if (i == 13)
            {
                lblIndex = 1;
            }
            else if (i == 14)
	        {
	            lblIndex = 0;
	        }
            else
            {
                // lblIndex starts at 0, so indices past 14 log this error and write into label 0.
                Debug.LogError("干蛋");
            }
            lblRecorders[lblIndex].text = leftCounts[i].ToString();
        }
    }

    private void OnTouchRelease()
    {
        SavedPos = DraggableTra.localPosition.ToVector2();
    }

    #region 自动保存到位置
    private Vector2 SavedPos
    {
        get
        {
            float x = PlayerPrefs.GetFloat(SavedPosXKey, _defaultPos.x);
            float y = PlayerPrefs.GetFloat(SavedPosYKey, _defaultPos.y);
            var stdCameraRange = MainRoot.StdCameraRange;
            // Keeps x within 40 units of either side and y between 20 and height − 20; a width of
            // 1280 allows x from −600 to 600.
            x = Mathf.Clamp(x, -stdCameraRange.x / 2 + 40, stdCameraRange.x / 2 - 40);
            y = Mathf.Clamp(y, 20, stdCameraRange.y - 20);
            return new Vector2(x, y);
        }
        set
        {
            PlayerPrefs.SetFloat(SavedPosXKey, value.x);
            PlayerPrefs.SetFloat(SavedPosYKey, value.y);
        }
    }

    public static bool SavedShouldOpenRecorder
    {
        // Defaults to 1, so the recorder counts as open when nothing has been saved.
        get { return PlayerPrefs.GetInt(SavedIsRecorderOpenKey, 1) == 1; }
        set { PlayerPrefs.SetInt(SavedIsRecorderOpenKey, value ? 1 : 0); }
    }
    #endregion
}
