/*
 * Holds a list of seat numbers and encodes it as field 1, repeated once per entry. Decoding turns
 * each field-1 value back into one list element. The constructor creates the list and the setter
 * ignores null, so SeatList is never null.
 */
using System.Text;
using System.Collections.Generic;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class BVipEffect : ISendable, IReceiveable
    {
        private List<int> seatList;

        public BVipEffect()
        {
            // Created here so GetProtoBufferBytes, ParseFrom and ToString can iterate without a
            // null check.
            this.SeatList = new List<int>();
        }

        public List<int> SeatList
        {
            get { return seatList; }
            set 
            {
                if (value != null)
                {
                    this.seatList = value; 
                }
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // An empty list writes no fields at all, while [4,7] writes field 1 twice, in list
            // order.
            foreach (var item in this.SeatList)
            {
                writer.Write(1, item);
            }
            return writer.GetProtoBufferBytes();
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="buffer">需要解析的数据</param>
        public void ParseFrom(byte[] buffer)
        {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Entries are appended to the existing list, so parsing into an object that already
            // holds seats adds to them instead of replacing them.
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        this.SeatList.Add((int)item.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        ///	A string that represents the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            StringBuilder sp = new StringBuilder();
            sp.Append("{");
            sp.Append("SeatList : [");
            // The last element gets no comma: [1,2,3] prints {SeatList : [1,2,3]}, and an empty
            // list prints {SeatList : []}.
            for (int i = 0; i < SeatList.Count; i++)
            {
                if (i == SeatList.Count - 1)
                {
                    sp.Append(SeatList[i]);
                }
                else
                {
                    sp.Append(SeatList[i] + ",");
                }
            }
            sp.Append("]");
            sp.Append("}");
            return sp.ToString();
        }
    }
}
