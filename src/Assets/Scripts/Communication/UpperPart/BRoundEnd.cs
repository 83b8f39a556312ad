/*
 * Closes out a round. It syncs seat data from the table first. Then, on table or in local play, it
 * leaves the playing state, reports the round to analytics, resets the current multiple and shows
 * results. Enterprise players see them immediately, enterprise non-players get presenter prompts,
 * and all other clients see them after a one second delay. Finally it hides the timer, requests
 * fresh user info, unblocks chat and reports a loss amount if the local user lost money.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BRoundEnd : Assets.Scripts.Communication.Proto.BRoundEnd, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BRoundEnd() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {    
            // This runs before the state check, so seat data is synced even when the client is not
            // on a table.
            MainController.Instance.SyncWindsData(Table);
            
            if (!StateManager.IsOnTable && !StateManager.IsLocal)
            {
                UnityEngine.Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }
            // Local play stays in its current state; only networked games transition back to the
            // wind sub panel.
            if (!StateManager.IsLocal)
            {
                StateManager.State.TransitionTo(new StateManager.WindSubPanel());
                if ((CommonData.CurRoomContent != null) && (CommonData.CurTableContent != null))
                {
                    Com.Calvalin.GuandanAnalysis.OnEndRound(CommonData.CurRoomContent.RoomId, CommonData.CurTableContent.TableId);
                }
            }
            
            
            
		    // 一盘打完清除掩盖倍数
            var dueMultiple = GuandanData.CurMultiple;
            GuandanData.CurMultiple = 1;
		    
            if (ClientInfoHolder.IsEnterprise)
            {
                if (CommonData.IsPlayer)
                {
                    if (FirstPersonGamePanel.Instance)
                    {
                        FirstPersonGamePanel.Instance.Execute(this);
                    }
                    RoundEndPanel.Load();
                    RoundEndPanel.Instance.Show(this, CommonData.WindPlayers);
                } else if (Assets.Scripts.UI.Foreground.PresenterControlPanel.Instance)
                {
                    Assets.Scripts.UI.Foreground.PresenterControlPanel.Instance.PleaseClickStartNextRound();
                    Assets.Scripts.UI.Foreground.PresenterControlPanel.Instance.PleaseClickShowMidStats();
                }
            }  else
            {
                // WindPlayers is copied seat by seat before the delayed show, so the panel gets
                // the players as they were at round end even if seats change during the one second
                // wait.
                User[] backupWindArray = new Proto.User[4];
                for (int seat = 0; seat < 4; ++seat)
                {
                    backupWindArray[seat] = CommonData.WindPlayers[seat];
                }
                CoroutineManager.Coroutine roundEndCoroutine = new CoroutineManager.Coroutine("ShowRoundEndPanel", 1f, () =>
                {
                    RoundEndPanel.Load();
                    RoundEndPanel.Instance.Show(this, backupWindArray);
                });
                CoroutineManager.StartCoroutineOverrideOld(roundEndCoroutine);
            }
            GameTimer.HideInterface();

            HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
            LiaotianPanel.IsThisRoundChatBlocked = false;

            // 统计--------------
            if (CommonData.CurRoomContent != null && CommonData.CurTableContent != null)
            {
                Com.Calvalin.Unity.Plugin.CalvalinAnalysis.Instance.FinishLevel(string.Format("r{0}t{1}", CommonData.CurRoomContent.RoomId, CommonData.CurTableContent.TableId));
            }

            // 上报输钱的事件
            var money = 0;
		    // The local user's amount is taken from the first of the four usernames that matches,
		    // and it stays 0 if none match. For example, Username3 matching with Money3 = -500
		    // reports round_lose with amount 500, while 0 or a gain reports nothing.
		    if(this.Username1 == CommonData.Username)
            {
                money = this.Money1;
            }
            else if (this.Username2 == CommonData.Username)
            {
                money = this.Money2;
            }
            else if (this.Username3 == CommonData.Username)
            {
                money = this.Money3;
            }
            else if (this.Username4 == CommonData.Username)
            {
                money = this.Money4;
            }

            if (money < 0)
              Com.Calvalin.Unity.Plugin.CalvalinAnalysis.Instance.Buy("round_lose", 1, -money);
            // 统计==========================
        }

        #endregion
    }
}
