/*
 * Records analytics events. Most methods forward a fixed event name and their arguments to
 * Plugins.Analytics.Send, while OnEvent sends a named action with a parameter dictionary through
 * CalvalinAnalysis.Instance. Round events for one table share an id built by RoundEventId, so the
 * begin, completion and failure of the same round carry the same id.
 */
namespace Com.Calvalin
{
	using System.Collections.Generic;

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

		/// <summary>
		/// These alias ActionType members and can be passed as the actionType argument of OnEvent.
		/// </summary>
		public const ActionType ACTIONTYPE_KAITONGVIP = ActionType.OpenVipPurchase;
		public const ActionType ACTIONTYPE_RACE_DETAIL = ActionType.OpenRaceDetail;
		public const ActionType ACTIONTYPE_RACE_RANK = ActionType.OpenRacePaiHangBang;

		public static void OnStart() 
		{
			Plugins.Analytics.Send("onStart");
		}
		public static void SetAccount(string username, string nickname, int type, int sex, int level) 
		{
			Plugins.Analytics.Send("setAccount", username, nickname, type, sex, level);
		}

		public static void OnEnd() 
		{
			Plugins.Analytics.Send("onEnd");
		}
		/// <summary>
		/// moneyType defaults to "CNY" when the caller leaves it out.
		/// </summary>
		public static void OnChargeRequest(string outTradeNo, string prepayment, double price, double currencyCount, string payChannel, string moneyType = "CNY") 
		{
			Plugins.Analytics.Send("onChargeRequest", outTradeNo, prepayment, price, currencyCount, payChannel, moneyType);
		}

		public static void OnChargeSuccess(string outTradeNo)
		{
			Plugins.Analytics.Send("onChargeSuccess", outTradeNo);
		}
		public static void OnReward(double currencyCount, string reason) 
		{
			Plugins.Analytics.Send("onReward", currencyCount, reason);
		}
		public static void OnPurchase(string commodityName, int count, double currencyCount) 
		{
			Plugins.Analytics.Send("onPurchase", commodityName, count, currencyCount);
		}
		public static void OnUse(string commodityName, int count) 
		{
			Plugins.Analytics.Send("onUse", commodityName, count);
		}
		public static void OnStartRound(long roomId, long tableId)
		{
			Plugins.Analytics.Send("onBegin", RoundEventId(roomId, tableId));
		}
		public static void OnEndRound(long roomId, long tableId)
		{
			Plugins.Analytics.Send("onCompleted", RoundEventId(roomId, tableId));
		}
		public static void OnRoundFailed(long roomId, long tableId, string reason) 
		{
			Plugins.Analytics.Send("onFailed", RoundEventId(roomId, tableId), reason);
		}
		public static string RoundEventId(long roomId, long tableId) 
		{
			// Room 12 and table 3 give "R12_T3".
			return "R" + roomId + "_T" + tableId;
		}
		public static void OnEvent(ActionType actionType, Dictionary<string, string> dic = null) 
		{
			// With no dictionary nothing is sent at all, so an action cannot be reported without
			// parameters.
			if (null == dic)
			{
				return;
			}

			// Values are copied into an object-valued dictionary, which is the form handed to
			// CalvalinAnalysis. The keys come from a dictionary, so Add cannot meet a duplicate.
			Dictionary<string, object> param= new Dictionary<string, object>();
			foreach (KeyValuePair<string, string> kv in dic)
			{
        param.Add(kv.Key, kv.Value);
			}
			// The enum member name, for example "OpenVipPurchase", becomes the event id.
			Unity.Plugin.CalvalinAnalysis.Instance.OnEvent(actionType.ToString(), param);
		}
	}
}
