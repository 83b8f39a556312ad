/*
 * Handles a player escaping from the game. It shows a toast with the compensation amount in the
 * current room's currency, plays a coin sound and asks for fresh user info.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using System.Text;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BEscape : Proto.BEscape, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // The toast needs the room's CurrencyType, so it is skipped when no room content is
            // stored. The sound and the user-info request still happen.
            if(CommonData.CurRoomContent != null){
                StringBuilder sb = new StringBuilder("不好意思哦，");
                sb.Append(Player.Nickname).Append ("逃跑了！\n给您补偿\n").Append(Compensation)
                    .Append(CurrencyHelper.GetCurrencySymbol((CurrencyHelper.CurrencyType)CommonData.CurRoomContent.CurrencyType));
                Toast.CreateToast(sb.ToString());
            }
            AudioManager.PlayOneShot(AudioManager.Instance.用金币);
            // Asks the server for the local user's info, which presumably reflects the
            // compensation.
            HRequester.Instance.Send(new RequestUserInfo(CommonData.Username));
        }
    }
}
