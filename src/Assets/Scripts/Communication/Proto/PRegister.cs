/*
 * Holds a registration request, made of a username, password, sex code and nickname plus an
 * optional invite code, and moves it to and from the ProtoBuffer field encoding. The four
 * constructor arguments map to fields 1 through 4, which GetProtoBufferBytes always writes. Only
 * the invite code, field 5, depends on its public HasInviteCode flag. ParseFrom routes each
 * decoded field through the setters, which ignore null strings and mark an Int32 as set on any
 * assignment.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class PRegister : ISendable, IReceiveable
    {
        public PRegister() { }

        public PRegister(String username, String password, Int32 sex, String nickname) : this()
        {
            this.Username = username;
            this.Password = password;
            this.Sex = sex;
            this.Nickname = nickname;
        }

        private Boolean HasUsername { get; set; }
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

        private Boolean HasSex { get; set; }
        private Int32 sex;
        public Int32 Sex
        {
            get { return sex; }
            set
            {
                // Any assignment raises HasSex, 0 included, so only an object that was never given
                // a Sex keeps the flag false.
                this.HasSex = true;
                this.sex = value;
            }
        }

        private Boolean HasNickname { get; set; }
        private String nickname = null;
        public String Nickname
        {
            get { return nickname; }
            set
            {
                if (value != null)
                {
                    this.HasNickname = true;
                    this.nickname = value;
                }
            }
        }

        /// <summary>
        /// Public so callers can check whether an invite code was supplied, and the constructor
        /// never sets it, so it has to be assigned through the property.
        /// </summary>
        public Boolean HasInviteCode { get; private set; }
        private String inviteCode = null;
        public String InviteCode
        {
            get { return inviteCode; }
            set
            {
                if (value != null)
                {
                    this.HasInviteCode = true;
                    this.inviteCode = value;
                }
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            // Fields 1 to 4 go out with no guard, even when their setters were never called or
            // were given null.
            protoBufferWriter.Write(1, Username);
            protoBufferWriter.Write(2, Password);
            protoBufferWriter.Write(3, Sex);
            protoBufferWriter.Write(4, Nickname);
            // Field 5 is written only when an invite code was set, so a request without one
            // carries no field 5 at all.
            if (this.HasInviteCode) { protoBufferWriter.Write(5, InviteCode); }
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
            // Repeated field numbers overwrite earlier values, and numbers above 5 fall through
            // the switch unused.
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
                    case 3:
                        // Sex must arrive as a boxed Int32, and any other decoded type makes the
                        // unboxing cast throw.
                        this.Sex = (Int32)protoBufferObj.Value;
                        break;
                    case 4:
                        this.Nickname = (String)protoBufferObj.Value;
                        break;
                    case 5:
                        this.InviteCode = (String)protoBufferObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            // Example: with no invite code the text ends in a comma before the brace, as in
            // {Username : a,Password : b,Sex : 1,Nickname : c,}.
            str.Append("Username : " + this.Username + ",");
            str.Append("Password : " + this.Password + ",");
            str.Append("Sex : " + this.Sex + ",");
            str.Append("Nickname : " + this.Nickname + ",");
            if (this.HasInviteCode) { str.Append("InviteCode : " + this.InviteCode); }
            str.Append("}");
            return str.ToString();
        }
    }

}
