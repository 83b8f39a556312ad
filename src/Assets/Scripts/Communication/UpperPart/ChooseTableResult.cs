/*
 * Handles the table choice reply. Result 0 enters the returned table through MainController, and
 * any other value is only logged as an error with its code.
 */
using ProtoBuffer;
using UnityEngine;

namespace Assets.Scripts.Communication.UpperPart
{
    public class ChooseTableResult : Assets.Scripts.Communication.Proto.ChooseTableResult, IReceiveable, IUpperReceivedCmd
    {
        public ChooseTableResult()
        {
        }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (Result == 0)
                MainController.Instance.EnterTable(Table);
            else
                Debug.LogError("错误:" + Result);
        }
    }
}
