/*
 * Encodes and decodes a login reply: an integer result in field 1 that is always written, plus
 * optional username, token and hall-server address strings in fields 2 to 4. Each optional field
 * has a public Has flag that turns true the first time a non-null value is assigned.
 * GetProtoBufferBytes and ToString both check those flags, so absent strings are left out
 * entirely. ParseFrom feeds decoded fields back through the same setters, so after parsing into a
 * new instance the flags show which optional fields the buffer held with non-null values.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class PLoginResult : ISendable, IReceiveable
    {
        public PLoginResult() { }

        public PLoginResult(Int32 result) : this()
        {
            this.Result = result;
        }

        private Boolean HasResult { get; set; }
        private Int32 result;
        public Int32 Result
        {
            get { return result; }
            set
            {
                this.HasResult = true;
                this.result = value;
            }
        }

        /// <summary>
        /// Public to read, private to write: only the Username setter raises it, and nothing lowers
        /// it again.
        /// </summary>
        public Boolean HasUsername { get; private set; }
        private String username = null;
        public String Username
        {
            get { return username; }
            set
            {
                if (value != null)
                {
                    this.HasUsername = true;
                    this.username = value;
                }
            }
        }

        public Boolean HasToken { get; private set; }
        private String token = null;
        public String Token
        {
            get { return token; }
            set
            {
                if (value != null)
                {
                    this.HasToken = true;
                    this.token = value;
                }
            }
        }

        public Boolean HasHallServerAddr { get; private set; }
        private String hallServerAddr = null;
        public String HallServerAddr
        {
            get { return hallServerAddr; }
            set
            {
                if (value != null)
                {
                    this.HasHallServerAddr = true;
                    this.hallServerAddr = value;
                }
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            // Result has no guard, so field 1 goes out even when never assigned, carrying 0.
            protoBufferWriter.Write(1, Result);
            // Skipping unset fields keeps them off the wire, so decoding the bytes with this class
            // leaves the matching Has flag false.
            if (this.HasUsername) { protoBufferWriter.Write(2, Username); }
            if (this.HasToken) { protoBufferWriter.Write(3, Token); }
            if (this.HasHallServerAddr) { protoBufferWriter.Write(4, HallServerAddr); }
            return protoBufferWriter.GetProtoBufferBytes();
        }

        public void ParseFrom(Byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(Byte[] buffer, Int32 offset, Int32 size)
        {
            if (buffer == null) { return; }
            ProtoBufferReader protoBufferReader = new ProtoBufferReader(buffer, offset, size);
            // Later occurrences of a field number overwrite earlier ones, and numbers above 4 are
            // skipped.
            foreach (ProtoBufferObject protoBufferObj in protoBufferReader.ProtoBufferObjs)
            {
                switch (protoBufferObj.FieldNumber)
                {
                    case 1:
                        this.Result = (Int32)protoBufferObj.Value;
                        break;
                    case 2:
                        this.Username = (String)protoBufferObj.Value;
                        break;
                    case 3:
                        this.Token = (String)protoBufferObj.Value;
                        break;
                    case 4:
                        this.HallServerAddr = (String)protoBufferObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            str.Append("Result : " + this.Result + ",");
            // Example: Result 0 with only Token "t" set produces {Result : 0,Token : t,}, because
            // each entry carries its own trailing comma rather than a separator placed between
            // entries.
            if (this.HasUsername) { str.Append("Username : " + this.Username + ","); }
            if (this.HasToken) { str.Append("Token : " + this.Token + ","); }
            if (this.HasHallServerAddr) { str.Append("HallServerAddr : " + this.HallServerAddr); }
            str.Append("}");
            return str.ToString();
        }
    }
}
