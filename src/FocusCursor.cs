/*
 * Moves a focus cursor over clickable objects using the keyboard, joystick button 0 or a TV pad.
 * TV pad events arrive through OnKeyDown and OnKeyUp, which only set flags in two static
 * dictionaries; Update reads these flags together with Unity input and then clears all of them, so
 * each event counts for one frame. FocusObject components add and remove themselves in
 * _focusObjects. An arrow press moves the cursor to the best candidate in that direction. Enter
 * press and release are turned into OnPress, OnSelect or click messages on the collider under the
 * cursor.
 */
using Assets.Scripts;
using Com.Calvalin.Unity.Plugin;
using Evterel.Math;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FocusCursor : MonoBehaviour,AndroidTVPadPlugin.TVPadListener
{
	public UISprite SprHighlight;
	/// <summary>
	/// Filled and emptied by FocusObject as objects become clickable or stop being clickable; the
	/// cursor only reads it.
	/// </summary>
	public List<FocusObject> _focusObjects = new List<FocusObject>();
	public FocusObject CurFocusedObject;
	float _lastReturnKeyDownTime;
	/// <summary>
	/// One flag per tracked TV pad key, set by OnKeyUp and reset at the end of every Update.
	/// NibiruKeyDown below works the same way for key-down events.
	/// </summary>
	public static readonly Dictionary<AndroidTVPadPlugin.TVEventType, bool> NibiruKeyUp = new Dictionary<AndroidTVPadPlugin.TVEventType, bool>()
	{
		{ AndroidTVPadPlugin.TVEventType.Up, false },
		{ AndroidTVPadPlugin.TVEventType.Down, false },
		{ AndroidTVPadPlugin.TVEventType.Left, false },
		{ AndroidTVPadPlugin.TVEventType.Right, false },
		{ AndroidTVPadPlugin.TVEventType.Enter, false },
		{ AndroidTVPadPlugin.TVEventType.Back, false }
	};
	public static readonly Dictionary<AndroidTVPadPlugin.TVEventType, bool> NibiruKeyDown = new Dictionary<AndroidTVPadPlugin.TVEventType, bool>()
	{
		{ AndroidTVPadPlugin.TVEventType.Up, false },
		{ AndroidTVPadPlugin.TVEventType.Down, false },
		{ AndroidTVPadPlugin.TVEventType.Left, false },
		{ AndroidTVPadPlugin.TVEventType.Right, false },
		{ AndroidTVPadPlugin.TVEventType.Enter, false },
		{ AndroidTVPadPlugin.TVEventType.Back, false }
	};
	public static FocusCursor Instance { get; private set; }
	private void Awake()
	{
		// Instance is assigned before the check, so it is set even when the cursor is disabled and
		// its GameObject is destroyed. In that case no TV pad listener is registered.
		Instance = this;
		if (!ClientInfoHolder.Instance.UseTVBoxCursor)
		{
			Destroy(gameObject);
			return;
		}
		AndroidTVPadPlugin.Instance.AddTVPadListener(this);
	}
	private void Start()
	{
		if (ClientInfoHolder.Instance.ShowJoystickGuide)
		{
			JoystickGuidePanel.Load();
		}
	}

	/// <summary>
	/// Reads the list on the current Instance, so it depends on a FocusCursor having woken first.
	/// </summary>
	public static List<FocusObject> AllClickableFocusObjects
	{
		get
		{
			return Instance._focusObjects;
		}
	}

	/// <param name="curPos">真实坐标，下面所有坐标也是真实坐标。</param>
	public FocusObject GetNextClickableFocusObjectInDirection(Vector2 curPos, Vector2 dir)
	{
		// With nothing focused, the origin stays at zero and the distance exclusion below is
		// skipped.
		Vector2 fromObjectPos = Vector2.zero;
		if (CurFocusedObject)
		{
			fromObjectPos = CurFocusedObject.StdPosition;
		}
		var candidates = AllClickableFocusObjects.Where(x =>
		{
			var objPos = x.StdPosition;
			// Excludes the object the cursor already sits on (within 1 unit) and any point outside
			// the screen.
			if (CurFocusedObject && (Vector2.Distance(objPos, fromObjectPos) < 1f)) return false;
			if (!MainRoot.IsPointInsideScreen(objPos)) return false;
			
			//检查是否被遮挡
			var centerRay = new Ray(x.ColliderCenter - new Vector3(0f, 0f, 0.01f), -Vector3.forward);

			if (Physics.Raycast(centerRay, 100f)) return false;

			// Keeps only candidates within a 120-degree cone, 60 degrees to each side of the
			// pressed direction.
			var angle = Vector2.Angle(dir, objPos - curPos);
			return angle <= 60f;
		}).ToList();
		FocusObject ret = null;
		float eval = float.MaxValue;//没用MinValue，怕减负数溢出……
		foreach (var candidate in candidates)
		{
			var candPos = candidate.StdPosition;
			var val = GetEvaluationValue(candPos - curPos, dir);
			if (val < eval)
			{
				ret = candidate;
				eval = val;
			}
		}
		return ret;
	}
	static float GetEvaluationValue(Vector2 displacement, Vector2 dir)
	{
		// w is the distance along the direction and h the sideways offset (dir is a unit axis
		// here). For dir right, (100, 20) scores 100 + 60 = 160 and beats (50, 60) at 50 + 180 =
		// 230.
		float w = Vector2.Dot(displacement, dir);
		float h = (displacement - w * dir).magnitude;
		return Mathf.Abs(w) + Mathf.Abs(h) * 3f;//水平方向的占比更重
	}

	void Update()
	{
		bool? isClicking = null;
		// Release is checked after press, so if both happen in the same frame, the release wins.
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Joystick1Button0) || NibiruKeyDown[AndroidTVPadPlugin.TVEventType.Enter])
		{
			isClicking = true;
		}
		if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Joystick1Button0) || NibiruKeyUp[AndroidTVPadPlugin.TVEventType.Enter])
		{
			isClicking = false;
		}
		if (isClicking != null)
		{
			var pos = (Vector2)transform.localPosition;
            var stdpos = pos * (float)Screen.height / 640f;
            // The ray starts at the cursor position pushed to z = -1000 in the parent's space and
            // points along +z. It only hits colliders in the layers of mask 1024.
            var ray = new Ray(transform.parent.TransformPoint(pos.ToVector3(-1000f)), Vector3.forward);
			Debug.DrawRay(ray.origin, ray.direction * 100, Color.blue,10);
			RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 100, 1024))
            {
                var limit = hitInfo.collider.gameObject;
                
				// On release the target gets OnPress(false), then one follow-up: a UIInput toggles
				// its selection, a CardIcon gets OnClickByCursor, and anything else gets OnClick.
				if (!isClicking.GetValueOrDefault())  // isClicking.HasValue = true
				{
                    limit.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                    var inpt = limit.GetComponent<UIInput>();
                    if (inpt)
                    {
                        if (inpt.isSelected)
                        {
                            limit.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
                        }
                        else
                        {
                            limit.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);  //那些可以输入的
                        }
                    }
                    else
                    {
                        var crd = limit.GetComponent<CardIcon>();
                        if (crd)
                        {
                            limit.SendMessage("OnClickByCursor", SendMessageOptions.DontRequireReceiver);
                        }
                        else
                        {
                            Debug.LogWarning("clickon:" + (hitInfo.collider ? hitInfo.collider.name : "null"));
                            limit.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        }
                    }    
				}
				else
				{
                    // Press only sends OnPress(true); the click itself happens on release.
                    limit.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		bool clickable = true;
		var dir = Vector2.zero;
		// Only one direction is used per frame, checked in the order right, up, left, down.
		if (Input.GetKeyDown(KeyCode.RightArrow) || NibiruKeyDown[AndroidTVPadPlugin.TVEventType.Right])
		{
			dir = Vector2.right;
		}
		else if (Input.GetKeyDown(KeyCode.UpArrow) || NibiruKeyDown[AndroidTVPadPlugin.TVEventType.Up])
		{
			dir = Vector2.up;
		}
		else if (Input.GetKeyDown(KeyCode.LeftArrow) || NibiruKeyDown[AndroidTVPadPlugin.TVEventType.Left])
		{
			dir = -Vector2.right;
		}
		else if (Input.GetKeyDown(KeyCode.DownArrow) || NibiruKeyDown[AndroidTVPadPlugin.TVEventType.Down])
		{
			dir = -Vector2.up;
		}
		else
		{
			clickable = false;
		}
		if (clickable)
		{
			var obj = GetNextClickableFocusObjectInDirection(transform.localPosition, dir);
			if (obj)
			{
				// The cursor jumps to the chosen object's position, which also makes it the origin
				// for the next search.
				transform.localPosition = obj.StdPosition;
				CurFocusedObject = obj;
			}
		}
		// The highlight shows only while the focused object is active and the cursor is still
		// within 1 unit of it.
		if (CurFocusedObject && CurFocusedObject.gameObject.activeInHierarchy && Vector2.Distance(CurFocusedObject.StdPosition, transform.localPosition)<1f)
		{
			SprHighlight.gameObject.SetActive(true);
			SprHighlight.transform.localPosition = transform.InverseTransformPoint(CurFocusedObject.transform.TransformPoint(CurFocusedObject.BoxCollider.center));
			// The collider size gets a 20-unit margin with a minimum of 40; a 10 by 100 collider
			// gives a 40 by 120 highlight.
			SprHighlight.height = Mathf.Max(40, (int)CurFocusedObject.BoxCollider.size.y + 20);
			SprHighlight.width = Mathf.Max(40, (int)CurFocusedObject.BoxCollider.size.x + 20);
		}
		else
		{
			SprHighlight.gameObject.SetActive(false);
		}
		if (NibiruKeyUp[AndroidTVPadPlugin.TVEventType.Back] && MainRoot.Instance)
		{
            MainRoot.Instance.OnEscapeClick();
		}
		 // Keys are copied to a list first so the dictionary is not written to while its own key
		 // collection is being enumerated.
		 var keys = NibiruKeyUp.Keys.ToList();
		foreach (var k in keys)
		{
			NibiruKeyUp[k] = false;
		}
		keys = NibiruKeyDown.Keys.ToList();
		foreach (var k in keys)
		{
			NibiruKeyDown[k] = false;
		}
	}


	/// <summary>
	/// Accepts key down on listener.
	/// </summary>
	/// <param name="keyCode">Key code.</param>
	public void OnKeyDown(AndroidTVPadPlugin.TVEventType keyCode)
	{
		// Only the six tracked keys are recorded; the flag stays set until the next Update clears
		// it.
		if (NibiruKeyDown.ContainsKey(keyCode))
		{
			NibiruKeyDown[keyCode] = true;
		}
	}

	/// <summary>
	/// Accepts key up on listener.
	/// </summary>
	/// <param name="keyCode">Key code.</param>
	public void OnKeyUp(AndroidTVPadPlugin.TVEventType keyCode)
	{
		if (NibiruKeyUp.ContainsKey(keyCode))
		{
			NibiruKeyUp[keyCode] = true;
		}
	}
}
