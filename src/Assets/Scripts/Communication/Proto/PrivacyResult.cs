/*
 * Pairs an int result code (field 1) with an optional nested UserPrivacy message (field 2), and
 * converts both to and from bytes through the ProtoBuffer writer and reader. Result is written on
 * every call, as 0 when unset; the nested message is written only after a non-null assignment.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuffer;
using System;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    #region PrivacyResult
    public class PrivacyResult : ISendable, IReceiveable
    {
        public PrivacyResult()
        {
        }
        
        /// <summary>
        /// Sets only Result, so PrivacyData stays absent until it is assigned.
        /// </summary>
        public PrivacyResult(int result) : this()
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
        
        #region PrivacyData = 2(optional, BufferType.Object, null)
        public bool HasPrivacyData {get; private set;}
        private UserPrivacy privacyData;
        public UserPrivacy PrivacyData {
            get {
                return privacyData;
            }
            set
            {
                // Null is ignored, so once HasPrivacyData is true it stays true, and the last
                // non-null object is kept.
                if (value != null)
                {
                    HasPrivacyData = true;
                    privacyData = value;
                }
            }
        }
        #endregion
		
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter pbWriter = new ProtoBufferWriter();
            pbWriter.Write(1, Result);
            if (HasPrivacyData)
            {
                // The nested object is passed to the writer whole, and the read side gets it back
                // as bytes in ParseFrom.
                pbWriter.Write(2, PrivacyData);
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
                        // A new UserPrivacy replaces any earlier one, and the setter raises
                        // HasPrivacyData before the nested bytes are decoded. The value must
                        // arrive as a byte array for the cast below to succeed.
                        PrivacyData = new UserPrivacy();
                        PrivacyData.ParseFrom((byte[])item.Value);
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
            if (HasPrivacyData)
            {
                // String concatenation renders the nested object through its ToString.
                sb.Append("PrivacyData : " + PrivacyData);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    #endregion
}
