/*
 * Runs when the server prompts this player to play cards. It records the command and sets whether
 * the play is forced, then asks the poker AI for the smallest pattern beating the last play so it
 * can warn when nothing fits. Finally it resets card selection and hint state, starts the center
 * countdown with LeftTime and schedules the announcement panel to close.
 */
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.UI.Foreground;
using Com.Calvalin.Game.Guandan;
using ProtoBuffer;
using UnityEngine;
using PokerPattern = Com.Calvalin.Game.Guandan.PokerPattern;

/* Protocol  
 * Service:  
 *    MOBILE
 * SSID:  
    359 (ClientMsgId)
 * 
 * From Client To Server:
 * noPayload
 * From Server To Client:
    Integer setPokers.Length 4
		Poker setPokers #
    Integer bombPokers.length 4
		Poker bombPokers #
    Integer maxRank 4
    Integer leftTime 4
	
 */

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChuPaiKey : Assets.Scripts.Communication.Proto.ChuPaiKey, IReceiveable, IUpperReceivedCmd
    {
        public ChuPaiKey()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // The prompt is ignored with a warning unless the client is seated at a table or in
            // local play.
            if (!StateManager.IsOnTable && !StateManager.IsLocal)
            {
                Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }
            
            GuandanData.LastPleaseCmd = this;
            // When a play is forced, the previous play is cleared, so the AI below compares
            // against no pattern.
            if (MustChupai == 1)
            {
                GuandanData.LastChuPai = null;
            }
            FirstPersonGamePanel.ShowChuPaiBtn(MustChupai == 1);

            // 更新参数
            CommonData.PokerAI.MyPokers = GuandanData.MyPokers.Select(x => new Com.Calvalin.Game.Guandan.Poker((int)x.pokerID)).ToList();
            PokerPattern lastPattern =GuandanData.LastChuPai == null ? null : CommonData.PatternMatcher.Match(GuandanData.LastChuPai.Pokers.Select(x => new Com.Calvalin.Game.Guandan.Poker((int)x.pokerID)).ToList());

            //开始计算提示
            PokerPattern tip = CommonData.PokerAI.SmallestPatternBiggerThan(lastPattern);
            // AI可能无力返回合适的牌
            if (tip == null || tip.IsNull)
            {
                // Only an optional turn shows the no-playable-cards toast; a forced turn with no
                // result is logged as an error instead.
                if (MustChupai != 1)
                {
                    // 说明没有牌可以出
                    Toast.CreateToast("没有能出的牌").PromptToFade(1f);
                }
                else
                {
                    Debug.LogError("没有能出的牌，却又必须出牌mustchupai:" + MustChupai);
                }
            }


            AudioManager.PlayOneShot(AudioManager.Instance.pleaseChupai);

            //牌区域不可点击乱牌
            FirstPersonGamePanel.Instance.myCardLayout.singleSelect = false;

            //开始出牌状态后，前一手提示pattern被清除
            FirstPersonGamePanel.Instance.LastTishiPattern = null;
            //没人出牌
            if (CardPool.Instance)
                CardPool.Instance.ClearFig(0);

            GameTimer.ShowCenterTimer(LeftTime, 0);

            // 跟公示板有关，关掉之前那一局的所有公示。
            if (GongInfoPanel.Instance)
            {
                // Scheduling is skipped when a coroutine with this ID is already listed.
                if (!CoroutineManager.CoroutineList.Exists(x => x.ID == "HideGongInfoPanel"))
                {
                    CoroutineManager.Coroutine cor = new CoroutineManager.Coroutine();
                    // The lambda reads cor's own creation time, so the panel unloads once more
                    // than 8 seconds of real time have passed since the coroutine was made.
                    cor.Condition = () => (Time.realtimeSinceStartup - cor.CreateRealTime) > 8;
                    cor.Action = GongInfoPanel.UnloadInterface;
                    CoroutineManager.StartCoroutineOverrideOld(cor);
                }
            }
        }
    }
}
