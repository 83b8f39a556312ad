/*
 * Replaces a table's cached info with the server's update and refreshes that table's view. This
 * only happens while StateManager.IsInGServer holds, a current room exists and RoomType is 1.
 */
using Assets.Scripts.Communication.Proto;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BTableChanged : Assets.Scripts.Communication.Proto.BTableChanged, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BTableChanged() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            if (StateManager.IsInGServer) 
            {
                if (CommonData.CurRoomContent != null)
                {
                    if (CommonData.RoomType == 1)
                    {
                        // An ID not found in TotalTableInfoList is only logged with the game time;
                        // the list keeps its size and the new table isn't shown.
                        int tableIndexByID = CommonData.GetTableIndexByID(Table.TableId);
                        if (tableIndexByID >= 0)
                        {
                            CommonData.TotalTableInfoList[tableIndexByID] = Table;
                            TableSubPanel.RefreshInterface(tableIndexByID);
                        }
                        else
                        {
                            UnityEngine.Debug.LogWarning("遇到新桌子id=" + Table.TableId + " @" + UnityEngine.Time.time);

                        }
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("RoomInfo == null");
                }
            }
        }

        #endregion
    }
}
