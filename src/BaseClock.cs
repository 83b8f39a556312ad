/*
 * Calls the subclass's Tick once on enable and then every second until disabled, through
 * InvokeRepeating by method name.
 */
using UnityEngine;

/// <summary>
/// 时钟：每秒调用一次Tick
/// </summary>
public abstract class BaseClock : MonoBehaviour
{
    protected abstract void Tick();

    void OnEnable()
    {
        InvokeRepeating("Tick", 0, 1);
    }

    void OnDisable()
    {
        CancelInvoke("Tick");
    }
}
