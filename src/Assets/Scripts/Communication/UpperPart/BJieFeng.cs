/*
 * Clears every card from the play pool when this broadcast arrives, provided the pool exists.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BJieFeng : Proto.BJieFeng, IUpperReceivedCmd
    {
        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            // Outside the on-table and local states the command is only logged and ignored.
            if (!(StateManager.IsOnTable || StateManager.IsLocal))
            {
                Debug.LogWarning("Error State = " + StateManager.State.GetType());
                return;
            }
            // The pool may not exist yet, and then nothing is cleared.
            if(CardPool.Instance)
            {
                CardPool.Instance.ClearAll();
            }
        }
    }

}
