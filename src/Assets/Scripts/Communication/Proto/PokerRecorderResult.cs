/*
 * Holds a result code and a repeated list of ints (field 2), serialized and parsed through the
 * ProtoBuffer writer and reader. The list is created in the parameterless constructor and its
 * setter refuses null, so serialization and parsing use it without a null check.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuffer;
using System;
using System.Collections.Generic;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    #region PokerRecorderResult
    public class PokerRecorderResult : ISendable, IReceiveable
    {
        public PokerRecorderResult()
        {
            // Goes through the setter, and every constructor reaches this line because the int
            // overload chains to this().
            LeftCountList = new List<int>();
        }
        
        public PokerRecorderResult(int result) : this()
        {
            Result = result;
        }
        
        #region Result = 1(optional, BufferType.Int32, 0)
        private bool HasResult {get; set;}
        private int result;
        public int Result {
            get {
                return result;
            }
            set
            {
                HasResult = true;
                result = value;
            }
        }
        #endregion
        
        #region LeftCountList = 2(repeated, BufferType.Int32)
        private List<int> leftCountList;
        public List<int> LeftCountList {
            get {
                return leftCountList;
            }
            set
            {
                // Null is ignored, so the list reference stays non-null. A non-null list replaces
                // the old one and is stored by reference.
                if (value != null)
                {
                    leftCountList = value;
                }
            }
        }
        #endregion
		
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter pbWriter = new ProtoBufferWriter();
            pbWriter.Write(1, Result);
            // Each element is written as its own field-2 entry, in list order, and an empty list
            // contributes nothing. For example, [4, 0] gives two field-2 items: 4, then 0.
            foreach (var item in LeftCountList)
            {
                pbWriter.Write(2, item);
            }
            return pbWriter.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
                return;

            var reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        Result = (int)item.Value;
                        break;
                    case 2:
                        // Items are appended rather than replacing the list, so parsing twice into
                        // one instance concatenates the two lists. The order follows the stream.
                        LeftCountList.Add((int)item.Value);
                        break;
                    default:
                        break;
                }
            }
        }
		
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("Result : " + Result + ",");
            sb.Append("LeftCountList : [");
            for (int i = 0; i < LeftCountList.Count; i++)
            {
                // The last element gets no comma, so [4, 0] prints as [4,0] and an empty list
                // prints as [].
                if(i == LeftCountList.Count -1)
                {
                    sb.Append(LeftCountList[i]);
                }
                else
                {
                    sb.Append(LeftCountList[i] + ",");
                }
            }
            sb.Append("]");
            sb.Append("}");
            return sb.ToString();
        }
    }
    #endregion
}
