/*
 * Counts down from StartTick's time and calls Tick only when the whole seconds left, rounded up,
 * change. Example: 2.3 s gives Tick(3), then Tick(2), Tick(1) and Tick(0). Tick(0) is not
 * repeated, because the time stays clamped at 0.
 */
using UnityEngine;

/// <summary>
/// 倒计时：每秒调用Tick(剩余整秒数)，可暂停、继续、隐藏。
/// </summary>
public abstract class BaseTimer : MonoBehaviour
{
    float _leftTime;
    int _lastTick = -1;
    bool _paused;

    protected abstract void Tick(int intLeftTime);

    public void StartTick(float leftTime)
    {
        _leftTime = leftTime;
        _lastTick = -1;
        _paused = false;
        enabled = true;
        // Calling Update here, with _lastTick reset to -1, makes the first Tick fire during
        // StartTick instead of next frame.
        Update();
    }

    public virtual void PauseTimer()
    {
        _paused = true;
    }

    public virtual void ContinueTimer()
    {
        _paused = false;
    }

    public void HideTimer()
    {
        enabled = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (_paused) return;
        _leftTime = Mathf.Max(0, _leftTime - Time.deltaTime);
        int intLeftTime = Mathf.CeilToInt(_leftTime);
        if (intLeftTime != _lastTick)
        {
            _lastTick = intLeftTime;
            Tick(intLeftTime);
        }
    }
}
