/*
 * Redraws the presenter control panel and the top-down game panel after a team name change, but
 * only while a table is loaded; no field of the message is read.
 */
using Assets.Scripts.UI.Foreground;
using ProtoBuffer;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BTeamNameChanged : Assets.Scripts.Communication.Proto.BTeamNameChanged, IReceiveable, IUpperReceivedCmd
    {
        public BTeamNameChanged()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (CommonData.CurTableContent == null) return;
            PresenterControlPanel.RefreshInterface();
            TopdownGamePanel.RefreshInterface();
        }
    }
}
