/*
 * Carries a username and password as a two-string message, encoded as fields 1 and 2 through
 * ProtoBufferWriter and decoded back through ProtoBufferReader. The two-argument constructor
 * routes both values through the property setters. So the same rule, that null is ignored, applies
 * whether values come from code or from ParseFrom.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class PLogin : ISendable, IReceiveable
    {
        public PLogin() { }

        public PLogin(String username, String password) : this()
        {
            this.Username = username;
            this.Password = password;
        }

        private Boolean HasUsername { get; set; }
        private String username = null;
        public String Username
        {
            get { return username; }
            set
            {
                // Null leaves the old value in place, and since the field starts as null, a
                // Username that is never set stays null.
                if (value != null)
                {
                    this.HasUsername = true;
                    this.username = value;
                }
            }
        }

        private Boolean HasPassword { get; set; }
        private String password = null;
        public String Password
        {
            get { return password; }
            set
            {
                if (value != null)
                {
                    this.HasPassword = true;
                    this.password = value;
                }
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            // Both strings are passed to the writer whether or not they were set, so an unset one
            // is handed over as null.
            protoBufferWriter.Write(1, Username);
            protoBufferWriter.Write(2, Password);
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
            // Each decoded field updates the property with its number, and nothing is reset first,
            // so values already on the object survive when the buffer lacks that field.
            foreach (ProtoBufferObject protoBufferObj in protoBufferReader.ProtoBufferObjs)
            {
                switch (protoBufferObj.FieldNumber)
                {
                    case 1:
                        this.Username = (String)protoBufferObj.Value;
                        break;
                    case 2:
                        this.Password = (String)protoBufferObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            // Example: Username "u" and Password "p" give {Username : u,Password : p}, and a null
            // value shows as empty text because concatenating null adds nothing.
            str.Append("Username : " + this.Username + ",");
            str.Append("Password : " + this.Password);
            str.Append("}");
            return str.ToString();
        }
    }
}
