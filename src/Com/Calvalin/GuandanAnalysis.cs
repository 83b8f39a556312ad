namespace Com.Calvalin
{
	using System.Collections.Generic;

	/// <summary>
	/// Static analytics entry points. The Key constants are parameter names and the Pos constants
	/// are position values, all plain strings.
	/// </summary>
	public class GuandanAnalysis 
	{
		public const string KeyPrepayment = "prepayment";
		public const string KeyPosition = "position";
		public const string KeyPayChannel = "payChannel";
		public const string KeyRoom = "room";
		public const string KeyRoomPlayMode = "roomPlayType";
		public const string KeyRoomType = "roomType";
		public const string KeyMoney = "money";
		public const string KeyRaceId = "raceId";

		public const string PosRefillHint = "refillhint";
		public const string PosHall = "hall";
		public const string PosShop = "shop";
		public const string PosEntrance = "entrance";
		public const string PosInTable = "inTable";
		public const string PosPlaying = "playing";

		public const ActionType ACTIONTYPE_KAITONGVIP = ActionType.OpenVipPurchase;
		public const ActionType ACTIONTYPE_RACE_DETAIL = ActionType.OpenRaceDetail;
		public const ActionType ACTIONTYPE_RACE_RANK = ActionType.OpenRacePaiHangBang;

		public static void OnStart() 
		{
			return;
		}
		public static void SetAccount(string username, string nickname, int type, int sex, int level) 
		{
			return;
		}

		public static void OnEnd() 
		{
			return;
		}
		public static void OnChargeRequest(string outTradeNo, string prepayment, double price, double currencyCount, string payChannel, string moneyType = "CNY") 
		{
			return;
		}

		public static void OnChargeSuccess(string outTradeNo)
		{
			return;
		}
		public static void OnReward(double currencyCount, string reason) 
		{
			return;
		}
		public static void OnPurchase(string commodityName, int count, double currencyCount) 
		{
			return;
		}
		public static void OnUse(string commodityName, int count) 
		{
			return;
		}
		public static void OnStartRound(long roomId, long tableId)
		{
			return;
		}
		public static void OnEndRound(long roomId, long tableId)
		{
			return;
		}
		public static void OnRoundFailed(long roomId, long tableId, string reason) 
		{
			return;
		}
		/// <summary>
		/// Builds an id from room and table; roomId 12 and tableId 3 give "R12_T3", and a negative
		/// id keeps its sign, as in "R-1_T3".
		/// </summary>
		public static string RoundEventId(long roomId, long tableId) 
		{
			return "R" + roomId + "_T" + tableId;
		}
		/// <summary>
		/// With a null dictionary the call does nothing. The source keys are unique, so copying
		/// them with Add never hits a duplicate.
		/// </summary>
		public static void OnEvent(ActionType actionType, Dictionary<string, string> dic = null) 
		{
			if (null == dic)
			{
				return;
			}

			Dictionary<string, object> param= new Dictionary<string, object>();
			foreach (KeyValuePair<string, string> kv in dic)
			{
        param.Add(kv.Key, kv.Value);
			}
		}
	}
}
