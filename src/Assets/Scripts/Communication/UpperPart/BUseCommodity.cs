/*
 * Applies a player's equip or unequip of an item. The named player is looked up and InstallItem is
 * called with the item name and UseOrNot == 1 as the flag; an unknown username is logged and
 * ignored.
 */
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Data.Helpers;

namespace Assets.Scripts.Communication.UpperPart
{
    public class BUseCommodity : Assets.Scripts.Communication.Proto.BUseCommodity, ProtoBuffer.IReceiveable, IUpperReceivedCmd
    {
        #region IReceiveable

        public BUseCommodity() { }

        public int LogLevel
        {
            get { return 2; }
        }

        public void Execute()
        {
            var targetUser = CommonData.GetPlayerByUsername(Username);
		    if (targetUser == null)
		    {
                UnityEngine.Debug.LogError("找不到玩家" + Username);
			    return;
            }
		    targetUser.InstallItem(Cname, UseOrNot == 1);
        }

        #endregion
    }
}
