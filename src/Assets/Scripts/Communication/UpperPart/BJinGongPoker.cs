/*
 * Handles the server's notice that a seat has handed over its tribute card: outside table or local
 * play it only logs, otherwise it passes itself to the first-person panel and hides that seat's
 * clock arrow.
 */
namespace Assets.Scripts.Communication.UpperPart
{
    public class BJinGongPoker : Proto.BJinGongPoker, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        public BJinGongPoker() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (!StateManager.IsOnTable && !StateManager.IsLocal)
            {
                UnityEngine.Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }


            if (FirstPersonGamePanel.Instance)
            {
                FirstPersonGamePanel.Instance.Jingonged(this);
            }

            GameTimer.HideClockArrow((CommonData.WindID2FigID(FromSeat)));
            
        }
    }
}
