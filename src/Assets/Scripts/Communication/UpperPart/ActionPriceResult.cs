/*
 * Handles a price reply by its ActionCode. Code 0 stores the win-rate reset cost and opens a
 * confirm dialog that sends ResetWinRate. Code 1 stores the nickname-edit cost and updates the
 * nickname panel's texts if that panel exists.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ActionPriceResult : Proto.ActionPriceResult, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Any other ActionCode does nothing.
            switch (ActionCode)
            {
                case 0:
                    ResetWinRateResult.ResetCost = Price;
                    string resHint = string.Format("只需[00FF00]{0}[-]，将胜率恢复成50%", CurrencyHelper.GetPriceLabel(Price));
                    // ResetWinRate is sent only from the dialog callback, that is, after the user
                    // confirms.
                    AlertDialog.Load(resHint, "恢复胜率",()=>HRequester.Instance.Send(new ResetWinRate()), true);
                    break;
                case 1:
                    // The cost is stored even when the panel is not open, so it is kept for later.
                    EditNicknameResult.EditCost = Price;
                    if (GenerateNicknamePanel.Instance)
                    {
                        GenerateNicknamePanel.Instance.LblText.text = string.Format("只需[00FF00]{0}[-]，即可修改昵称", CurrencyHelper.GetPriceLabel(Price));
                        GenerateNicknamePanel.Instance.LblOnButton.text = "确认修改";
                    }
                    break;
            }
        }
    }
}
