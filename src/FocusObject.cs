/*
 * Marks a BoxCollider as a target for FocusCursor and keeps it in the cursor's shared list only
 * while its GameObject is active and its collider is enabled. It exposes its click point in
 * MainRoot local space for navigation.
 */
using Evterel.Math;
using System.Collections.Generic;
using UnityEngine;

public class FocusObject : MonoBehaviour
{
    public BoxCollider BoxCollider;
    public bool UseCustomClickPosition;
    public Vector2 CustomClickPosition;
    private bool _lastFrameCanClick;

    public Vector2 StdPosition
    {
        get
        {
            // Uses the custom point at the collider center's depth when set, otherwise the
            // collider center. The point goes from this object's space through world space into
            // MainRoot's local space.
            return MainRoot.Instance.transform.InverseTransformPoint(transform.TransformPoint(UseCustomClickPosition ? (CustomClickPosition.ToVector3(BoxCollider.center.z)) : BoxCollider.center)).ToVector2();
        }
    }
    public Vector3 ColliderCenter
    {
        get
        {
            return transform.TransformPoint(BoxCollider.center);
        }
    }
    void Awake()
    {
        // Without an active cursor, or without a BoxCollider, the component removes itself.
        if (!FocusCursor.Instance)
        {
            Destroy(this);
            return;
        }
        BoxCollider = GetComponent<BoxCollider>();
        if (!BoxCollider)
        {
            Debug.LogError("不能没有BoxCollider");
            Destroy(this);
        }
    }
    void Update()
    {
        var canClick = gameObject.activeInHierarchy && BoxCollider && BoxCollider.enabled;
        // Registers and unregisters only on changes of clickability, and the Contains check stops
        // duplicate entries.
        if (!_lastFrameCanClick && canClick)
        {
            if (!FocusCursor.AllClickableFocusObjects.Contains(this))
            {
                FocusCursor.AllClickableFocusObjects.Add(this);
            }
        }
        else if (_lastFrameCanClick && !canClick)
        {
            FocusCursor.AllClickableFocusObjects.Remove(this);
        }
        _lastFrameCanClick = canClick;
    }

    void OnDisable()
    {
        // Runs one more Update to handle the change in state, then removes the object
        // unconditionally and resets the flag so it registers again when re-enabled.
        Update();//前一帧是enabled，这一帧是disabled的情况应该更新。
        FocusCursor.AllClickableFocusObjects.Remove(this);
        _lastFrameCanClick = false;
    }
}
