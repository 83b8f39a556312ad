/*
 * Shows the local time on hour, minute and second labels, each padded to two digits, and blinks a
 * separator widget by flipping its enabled state on each tick; any label left unassigned is
 * skipped.
 */
using System;
using UnityEngine;

// ReSharper disable InconsistentNaming
public class DigitalClock : BaseClock
{
    public UILabel LblHour;

    public UILabel LblMinute;

    public UILabel LblSecond;

    public UIWidget WdgFlicker;

    protected override void Tick()
    {
        // Reads the local machine clock through DateTime.Now.
        DateTime serverTime = DateTime.Now;

        //时
        if (LblHour)
        {
            LblHour.text = serverTime.Hour.ToString("00");
        }
        //分
        if (LblMinute)
        {
            LblMinute.text = serverTime.Minute.ToString("00");
        }
        //秒
        if (LblSecond)
        {
            LblSecond.text = serverTime.Second.ToString("00");
        }
        //冒号闪烁
        if (WdgFlicker)
        {
            // One flip per Tick, so a full blink cycle takes two of BaseClock's tick intervals.
            WdgFlicker.enabled = !WdgFlicker.enabled;
        }
    }
}
