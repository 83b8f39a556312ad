/*
 * Handles a multiplier change. It stores the total multiple, shows the new multiple in GameUI, and
 * refreshes host signs and the top-down view when they exist.
 */
using UnityEngine;
using Assets.Scripts.Communication;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BFanbei : Proto.BFanbei, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Stored before the panel checks, so the total is kept even when no game UI is open.
            GuandanData.CurMultiple = TotalMultiple;
            if(GameUI.Instance)
            {
                GameUI.Instance.ShowMultipleFrame(NewMultiple);
            }
            if(FirstPersonGamePanel.Instance)
            {
                FirstPersonGamePanel.Instance.RefreshHostSigns();
            }
            TopdownGamePanel.RefreshInterface();
        }
    }
}
