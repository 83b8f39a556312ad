/*
 * Message holding a user's current VIP level, remaining VIP days and a repeated list of
 * VipExchange entries. GetProtoBufferBytes writes them as fields 1, 2 and 3 through
 * ProtoBufferWriter. ParseFrom reads ProtoBufferReader entries back onto the same properties by
 * field number.
 */
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

/// <summary>
/// 消息名: VipExchangeListResult 
/// </summary>
namespace Assets.Scripts.Communication.Proto
{
	public class VipExchangeListResult : ISendable, IReceiveable
	{
		/// <summary>
		/// Creates the list up front, so ExchangeList is non-null from construction on; the setter
		/// below keeps it that way.
		/// </summary>
		public VipExchangeListResult()
		{
		    this.ExchangeList = new List<VipExchange>();
		}
		
		public VipExchangeListResult(
			int currentVipLevel,
			int leftVipDays)
			:this()
		{
			this.CurrentVipLevel = currentVipLevel;
			this.LeftVipDays = leftVipDays;
		}
		
		private bool HasCurrentVipLevel { get; set; }
		private int currentVipLevel = default(int);
		public int CurrentVipLevel
		{
			get { return currentVipLevel; }
			set { HasCurrentVipLevel = true; currentVipLevel = value; }
		}
		
		
		private bool HasLeftVipDays { get; set; }
		private int leftVipDays = default(int);
		public int LeftVipDays
		{
			get { return leftVipDays; }
			set { HasLeftVipDays = true; leftVipDays = value; }
		}
		
		
		private List<VipExchange> exchangeList;
		public List<VipExchange> ExchangeList
		{
			get { return exchangeList; }
			// Assigning null is ignored and the current list is kept, so the foreach in
			// GetProtoBufferBytes and the loop in ToString never enumerate null.
			set { if (value != null) { exchangeList = value; } }
		}
		

		/// <summary>
		/// 将消息序列化为二进制的方法
		/// </summary>
		public byte[] GetProtoBufferBytes()
		{
			var writer = new ProtoBufferWriter();
			// Both int fields are written whatever their Has flags say, so a default 0 still goes
			// on the wire.
			writer.Write(1, CurrentVipLevel);
			writer.Write(2, LeftVipDays);
			// Each element is written as its own field-3 entry. An empty list writes no field 3 at
			// all.
			foreach (var item in ExchangeList){ writer.Write(3, item); }
		    return writer.GetProtoBufferBytes();
        }
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer)
		{
			// A null buffer throws NullReferenceException here on buffer.Length. Only the
			// three-argument overload returns quietly on null.
			ParseFrom(buffer, 0, buffer.Length);
		}
		
		/// <summary>
		/// 解析消息
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size)
		{
			// A null buffer leaves the object unchanged.
			if (buffer == null) { return; }
		    var reader = new ProtoBufferReader(buffer, offset, size);
			foreach (var obj in reader.ProtoBufferObjs)
			{
				switch (obj.FieldNumber)
				{
					case 1:
					    // The cast unboxes, so the reader must return a boxed int for this field;
					    // any other boxed numeric type throws InvalidCastException.
					    CurrentVipLevel = (int)obj.Value;
					    break;
					case 2:
					    LeftVipDays = (int)obj.Value;
					    break;
					case 3:
						var item3 = new VipExchange();
						item3.ParseFrom((byte[])obj.Value);
						// Entries are appended, not replaced. Parsing two buffers into the same
						// instance merges both lists.
						ExchangeList.Add(item3);
					    break;
				    
                    // Unknown field numbers are skipped, so extra fields in the buffer do not
                    // break parsing.
                    default:
				        break;
				}
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("{");
			sb.Append("CurrentVipLevel : " + CurrentVipLevel + ",");
			sb.Append("LeftVipDays : " + LeftVipDays + ",");
			sb.Append("ExchangeList : [");
		    for(int i = 0; i < ExchangeList.Count; i++)
		    {
		        // A comma goes only between items, so three entries print as "a,b,c" with no
		        // trailing comma.
		        if (i == ExchangeList.Count - 1)
		        { sb.Append(ExchangeList[i]); }
		        else
		        { sb.Append(ExchangeList[i] + ","); }
             }   
            sb.Append("]");
            sb.Append("}");
			return sb.ToString();
		}
	}
}
