/*
 * Holds a username and an integer flag and converts them to and from the ProtoBuffer wire form.
 * GetProtoBufferBytes writes the username as field 1 and the flag as field 2, and ParseFrom reads
 * those same numbers back into the properties through their setters. Both fields are passed to the
 * writer on every call, whether or not they were ever set.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class BTempLeave : ISendable, IReceiveable
    {
        private string username;
        private int tempLeaveOrNot;

        public BTempLeave()
        {
        }

        /// <summary>
        /// Goes through the property setters, so a null username leaves Username null and
        /// HasUsername false, while the integer is always stored and flagged.
        /// </summary>
        public BTempLeave(string username, int tempLeaveOrNot) : this()
        {
            this.Username = username;
            this.TempLeaveOrNot = tempLeaveOrNot;
        }

        private bool HasUsername { get; set; }
        public string Username
        {
            get { return username; }
            set
            {
                // A null assignment is ignored, so the earlier value stays and HasUsername is left
                // as it was.
                if (value != null)
                {
                    this.HasUsername = true;
                    this.username = value;
                }
            }
        }

        private bool HasTempLeaveOrNot { get; set; }
        public int TempLeaveOrNot
        {
            get { return tempLeaveOrNot; }
            set 
            {
                this.HasTempLeaveOrNot = true;
                this.tempLeaveOrNot = value; 
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Field numbers 1 and 2 here must stay in step with the cases in ParseFrom, or a round
            // trip would put values into the wrong property.
            writer.Write(1, this.Username);
            writer.Write(2, this.TempLeaveOrNot);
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
            // A null buffer returns with every property unchanged.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Fields are applied in the order read. If a number appears twice, the later value
            // wins, and unknown numbers fall to default and are skipped.
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        this.Username = (string)item.Value;
                        break;
                    case 2:
                        // This is an unboxing cast, so the reader must have produced a boxed int
                        // for field 2 or an InvalidCastException is thrown.
                        this.TempLeaveOrNot = (int)item.Value;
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
            // Example: Username "a" and TempLeaveOrNot 1 give {Username : a,TempLeaveOrNot : 1},
            // and a null Username prints as nothing.
            sp.Append("Username : " + Username + ",");
            sp.Append("TempLeaveOrNot : " + TempLeaveOrNot);
            sp.Append("}");
            return sp.ToString();
        }
    }
}
