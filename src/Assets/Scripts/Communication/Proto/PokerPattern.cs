/*
 * Encodes a PokerPattern message as an int Type (field 1) plus an optional byte array Pokers
 * (field 2), and decodes the same fields back; PlayingData nests four of these. Type is always
 * written, as 0 when never assigned, while Pokers is written only after a non-null assignment.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuffer;
using System;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    #region PokerPattern
    public class PokerPattern : ISendable, IReceiveable
    {
        public PokerPattern()
        {
        }
        
        /// <summary>
        /// Sets only Type, so Pokers stays unset and is left out of the bytes until it is assigned.
        /// </summary>
        public PokerPattern(int type) : this()
        {
            Type = type;
        }
        
        #region Type = 1(optional, BufferType.Int32, 0)
        private bool HasType {get; set;}
        private int type;
        public int Type {
            get {
                return type;
            }
            set
            {
                HasType = true;
                type = value;
            }
        }
        #endregion
        
        #region Pokers = 2(optional, BufferType.ByteArray, [])
        public bool HasPokers {get; private set;}
        private byte[] pokers;
        public byte[] Pokers {
            get {
                return pokers;
            }
            set
            {
                // Null is ignored, so HasPokers never goes back to false, and the stored array is
                // the caller's own reference.
                if (value != null)
                {
                    HasPokers = true;
                    pokers = value;
                }
            }
        }
        #endregion
		
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter pbWriter = new ProtoBufferWriter();
            pbWriter.Write(1, Type);
            if (HasPokers)
            {
                pbWriter.Write(2, Pokers);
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
            // Parsing adds to the current state rather than resetting it. A repeated field number
            // overwrites the earlier value, and numbers other than 1 and 2 are skipped.
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        // This cast succeeds only when the reader supplies a boxed int.
                        Type = (int)item.Value;
                        break;
                    case 2:
                        Pokers = (byte[])item.Value;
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
            sb.Append("Type : " + Type + ",");
            if (HasPokers)
            {
                sb.Append("Pokers : " + Pokers);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    #endregion
}
