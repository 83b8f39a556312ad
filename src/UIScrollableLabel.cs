/*
 * Moves a label back and forth inside its panel's clip area when the text is wider or taller than
 * that area. When the label's text changes, Update works out two end positions from the clip range
 * and the label's pivot. If the text fits, the label is held still at one aligned position.
 * Otherwise, each frame GetValue maps real time onto a repeating cycle of pause, linear scroll and
 * pause, and the result is written into one component of the label's local position.
 */
using UnityEngine;
using Evterel.Math;

[RequireComponent(typeof(UIPanel))]
public class UIScrollableLabel : MonoBehaviour
{
    private UIPanel _uiPanel;
    public UILabel Label;

    /// <summary>
    /// Seconds the label rests at each end of a scroll cycle.
    /// </summary>
    public float StopTime = 2;
    /// <summary>
    /// Units per second; GetValue divides the travel distance by this to get the scroll duration.
    /// </summary>
    public float ScrollSpeed = 10f;
    public enum Direction
    {
        Horizontal, Vertical
    }

    public Direction ScrollDirection;

    //记录上一帧的文本
    private string _lastText;

    //当前滚动位置的左右边界
    private float _min;
    /// <summary>
    /// _max puts the text's left or bottom edge on the matching clip edge, and _min puts its right
    /// or top edge on the opposite clip edge; _min &gt;= _max means the text fits inside the clip
    /// area.
    /// </summary>
    private float _max;

    private float _t;

    private void Awake()
    {
        // Cached once; RequireComponent ensures a UIPanel is on the same GameObject.
        _uiPanel = GetComponent<UIPanel>();
    }

    private void Update()
    {
        // Bounds are recomputed only when the text differs from the last seen text, and _lastText
        // starts null, so the first non-null text computes them; a change to the clip range or
        // label scale alone does not recompute them.
        if (_lastText != Label.text)
        {
            // Label size in panel units: its relative size scaled by its transform.
            var textActualSize = new Vector2(Label.transform.localScale.x * Label.relativeSize.x, Label.transform.localScale.y * Label.relativeSize.y);

            switch (ScrollDirection)
            {
                case Direction.Horizontal:
                    {
                        float distanceLeft = 0;
                        float distanceRight = 0;
                        // Splits the label length into the parts that lie before and after the
                        // pivot, so the bounds describe where the pivot itself must sit.
                        switch (Label.pivot)
                        {
                            case UIWidget.Pivot.TopLeft:
                            case UIWidget.Pivot.Left:
                            case UIWidget.Pivot.BottomLeft:
                                distanceLeft = 0;
                                distanceRight = textActualSize.x;
                                break;
                            case UIWidget.Pivot.Top:
                            case UIWidget.Pivot.Center:
                            case UIWidget.Pivot.Bottom:
                                distanceLeft = textActualSize.x * 0.5f;
                                distanceRight = textActualSize.x * 0.5f;
                                break;
                            case UIWidget.Pivot.TopRight:
                            case UIWidget.Pivot.Right:
                            case UIWidget.Pivot.BottomRight:
                                distanceLeft = textActualSize.x;
                                distanceRight = 0;
                                break;
                        }

                        //位置坐标换算
                        float left = _uiPanel.clipRange.x - _uiPanel.clipRange.z * 0.5f;
                        float right = left + _uiPanel.clipRange.z;

                        // Example: clip x=0 and z=200 give left=-100 and right=100; a left-pivot
                        // label 300 wide gives _max=-100 and _min=-200, a travel of 100 units.
                        _max = left + distanceLeft;
                        _min = right - distanceRight;
                    }
                    break;
                case Direction.Vertical:
                    {
                        float distanceUp = 0;
                        float distanceDown = 0;
                        switch (Label.pivot)
                        {
                            case UIWidget.Pivot.BottomLeft:
                            case UIWidget.Pivot.Bottom:
                            case UIWidget.Pivot.BottomRight:
                                distanceUp = 0;
                                distanceDown = textActualSize.y;
                                break;
                            case UIWidget.Pivot.Left:
                            case UIWidget.Pivot.Center:
                            case UIWidget.Pivot.Right:
                                distanceUp = textActualSize.y * 0.5f;
                                distanceDown = textActualSize.y * 0.5f;
                                break;
                            case UIWidget.Pivot.TopLeft:
                            case UIWidget.Pivot.Top:
                            case UIWidget.Pivot.TopRight:
                                distanceUp = textActualSize.y;
                                distanceDown = 0;
                                break;
                        }

                        // Same derivation along y using the clip height in w; at _max the text's
                        // bottom sits on the clip bottom, and at _min its top sits on the clip
                        // top.
                        var down = _uiPanel.clipRange.y - _uiPanel.clipRange.w * 0.5f;
                        var up = down + _uiPanel.clipRange.w;
                        _max = down + distanceUp;
                        _min = up - distanceDown;
                    }
                    break;
            }

            _lastText = Label.text;
        }

        // The text fits, so it is placed without scrolling: left or bottom pivots sit at _max,
        // centre pivots at the midpoint, and right or top pivots at _min; returning here also
        // keeps GetValue from logging its warning.
        if (_min >= _max)
        {
            //禁止非正常数值(min>=max)滚动
            float value = 0;
            switch (ScrollDirection)
            {
                case Direction.Horizontal:                    
                    switch (Label.pivot)
                    {
                        case UIWidget.Pivot.TopLeft:
                        case UIWidget.Pivot.Left:
                        case UIWidget.Pivot.BottomLeft:
                            value = _max;
                            break;
                        case UIWidget.Pivot.Top:
                        case UIWidget.Pivot.Center:
                        case UIWidget.Pivot.Bottom:
                            value = (_min + _max) * 0.5f;
                            break;
                        case UIWidget.Pivot.TopRight:
                        case UIWidget.Pivot.Right:
                        case UIWidget.Pivot.BottomRight:
                            value = _min;
                            break;
                    }
                    break;
                case Direction.Vertical:                    
                    switch (Label.pivot)
                    {
                        case UIWidget.Pivot.BottomLeft:
                        case UIWidget.Pivot.Bottom:
                        case UIWidget.Pivot.BottomRight:
                            value = _max;
                            break;
                        case UIWidget.Pivot.Left:
                        case UIWidget.Pivot.Center:
                        case UIWidget.Pivot.Right:
                            value = (_min + _max) * 0.5f;
                            break;
                        case UIWidget.Pivot.TopLeft:
                        case UIWidget.Pivot.Top:
                        case UIWidget.Pivot.TopRight:
                            value = _min;
                            break;
                    }
                    break;
            }
                        

            // The enum value doubles as the vector component index: 0 for Horizontal, 1 for
            // Vertical.
            Label.transform.localPosition = Label.transform.localPosition.SetV3Cpnt((int)ScrollDirection, value);
            return;
        }
        
        // realtimeSinceStartup ignores the time scale, so scrolling continues while game time is
        // paused.
        var v=GetValue(_min, _max, StopTime, ScrollSpeed, ScrollDirection, Time.realtimeSinceStartup);
        Label.transform.localPosition = Label.transform.localPosition.SetV3Cpnt((int)ScrollDirection, v);
    }

    /// <summary>
    /// 获取文字值（文字从左边到右边，或从右边到左边）
    /// </summary>
    /// <param name="min">滚动最小值</param>
    /// <param name="max">滚动最大值</param>
    /// <param name="stopTime">两边停顿时长</param>
    /// <param name="scrollSpeed">滚动速度</param>
    /// <param name="scrollDirection">滚动方向（横/纵）</param>
    /// <param name="t">当前时间</param>
    /// <returns>文字水平坐标</returns>
    static float GetValue(float min, float max, float stopTime, float scrollSpeed, Direction scrollDirection, float t)
    {
        // Update handles this case before calling, so this only guards direct calls against a zero
        // or negative duration.
        if (min >= max)
        {
            Debug.LogWarning("不允许min>=max");
            return 0;
        }
        
        // Example: max=-100, min=-200 and speed 10 give a 10 s duration; with stopTime 2 the full
        // cycle is 14 s.
        float duration = (max - min) / scrollSpeed; //滚动时长
        var total = stopTime * 2 + duration; //一个循环的时长(起点停顿->滚动->终点停顿)
        
        //t=t%total
        t = Mathf.Repeat(t, total);

        // Mathf.Repeat gives t in [0,total), so reversed t lies in (0,total]; a vertical cycle
        // therefore starts at min, pauses, scrolls up to max and pauses there.
        if(scrollDirection==Direction.Vertical)
            t = total - t; //纵向滚动，转换为底到顶滚动

        if (t <= stopTime)
        {
            return max; //左侧或底部停顿阶段
        }
        else if (t < stopTime + duration)
        {      
            // Linear from max toward min; in the example cycle, t=7 gives -100 - 10*(7-2) = -150.
            return  max - scrollSpeed * (t-stopTime);
        }
        else
        {
            return min;//右侧或顶部阶段
        }
    }

}
