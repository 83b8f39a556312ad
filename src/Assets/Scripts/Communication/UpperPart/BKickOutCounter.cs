/*
 * Starts or stops the countdown shown before a seat is kicked. When StartOrStop is 1, it starts
 * the countdown on matching wind icons and, for the local seat, replays the ready button's tween.
 * Any other value stops every wind panel timer. The local seat's round end panel countdown is
 * shown or hidden the same way.
 */
using System.Linq;
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BKickOutCounter : Assets.Scripts.Communication.Proto.BKickOutCounter, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BKickOutCounter() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (WindSubPanel.Instance)
            {
                if (StartOrStop == 1)
                {
                    if (HasLeftTime)
                    {
                        // Every icon whose WindID equals Seat gets the countdown, and the
                        // countdown only starts when LeftTime was sent.
                        var targetWindIcons =
                            WindSubPanel.Instance.WindArray.Where(windIcon => windIcon.WindID == Seat);
                        foreach (var windIcon in targetWindIcons)
                        {
                            windIcon.StartCountdown(LeftTime);
                        }
                    }

                    if (Seat == CommonData.WindID)
                    {
                        var tp = WindSubPanel.Instance.btnGetReadyGO.GetComponent<TweenPosition>();
                        if (tp)
                        {
                            tp.enabled = true;
                            // After 2.1 seconds the tween is sampled at its start and disabled,
                            // which returns the button to its first position. The checks cover the
                            // case where the button was destroyed in the meantime.
                            CoroutineManager.StartCoroutine(new CoroutineManager.Coroutine(2.1f, () =>
                            {
                                if (tp && tp.transform && tp.cachedTransform)
                                {
                                    tp.Sample(0f, true);
                                    tp.enabled = false;
                                }
                            }));
                        }
                    }
                }
                else
                {
                    WindSubPanel.Instance.StopAllTimers();
                }
            }


            if (Seat == CommonData.WindID && RoundEndPanel.Instance)
            {
                if (StartOrStop == 1)
                {
                    RoundEndPanel.Instance.ShowCountdown(LeftTime, true);
                }
                else
                {
                    RoundEndPanel.Instance.HideCountdown();
                }
            }
        }
    }
}
