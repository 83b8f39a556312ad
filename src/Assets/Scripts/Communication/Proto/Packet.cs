/*
 * Wraps another payload: an integer type in field 1, plus optional raw content bytes, an encrypt
 * string, an encrypt-key string and an integer version in fields 2 to 5. Only Type is written with
 * no guard. The rest go out only when their public Has flags were raised by an assignment: a
 * non-null one for the reference fields, any one for Version. Content is carried as an opaque byte
 * array that this class never interprets. ParseFrom restores every field through the same setters.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class Packet : ISendable, IReceiveable
    {
        public Packet() { }

        public Packet(Int32 type) : this()
        {
            this.Type = type;
        }

        private Boolean HasType { get; set; }
        private Int32 type;
        public Int32 Type
        {
            get { return type; }
            set
            {
                this.HasType = true;
                this.type = value;
            }
        }

        /// <summary>
        /// The setter keeps the array reference it is given without copying it, so later changes to
        /// that array show up in the packet and its encoding.
        /// </summary>
        public Boolean HasContent { get; private set; }
        private Byte[] content = null;
        public Byte[] Content
        {
            get { return content; }
            set
            {
                if (value != null)
                {
                    this.HasContent = true;
                    this.content = value;
                }
            }
        }

        public Boolean HasEncrypt { get; private set; }
        private String encrypt = null;
        public String Encrypt
        {
            get { return encrypt; }
            set
            {
                if (value != null)
                {
                    this.HasEncrypt = true;
                    this.encrypt = value;
                }
            }
        }

        public Boolean HasEncryptKey { get; private set; }
        private String encryptKey = null;
        public String EncryptKey
        {
            get { return encryptKey; }
            set
            {
                if (value != null)
                {
                    this.HasEncryptKey = true;
                    this.encryptKey = value;
                }
            }
        }

        /// <summary>
        /// Version is a value type, so unlike the reference fields any assignment, even 0, raises
        /// HasVersion and puts field 5 on the wire.
        /// </summary>
        public Boolean HasVersion { get; private set; }
        private Int32 version;
        public Int32 Version
        {
            get { return version; }
            set
            {
                this.HasVersion = true;
                this.version = value;
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            // Type is always field 1 and is sent as 0 if never assigned.
            protoBufferWriter.Write(1, Type);
            if (this.HasContent) { protoBufferWriter.Write(2, Content); }
            if (this.HasEncrypt) { protoBufferWriter.Write(3, Encrypt); }
            if (this.HasEncryptKey) { protoBufferWriter.Write(4, EncryptKey); }
            if (this.HasVersion) { protoBufferWriter.Write(5, Version); }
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
            foreach (ProtoBufferObject protoBufferObj in protoBufferReader.ProtoBufferObjs)
            {
                switch (protoBufferObj.FieldNumber)
                {
                    case 1:
                        this.Type = (Int32)protoBufferObj.Value;
                        break;
                    case 2:
                        // The decoded bytes are stored as they are, and nothing here decodes the
                        // content inside them.
                        this.Content = (Byte[])protoBufferObj.Value;
                        break;
                    case 3:
                        this.Encrypt = (String)protoBufferObj.Value;
                        break;
                    case 4:
                        this.EncryptKey = (String)protoBufferObj.Value;
                        break;
                    case 5:
                        this.Version = (Int32)protoBufferObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            str.Append("Type : " + this.Type + ",");
            // Concatenating a Byte[] into a string uses its type name, so this shows System.Byte[]
            // rather than the content bytes.
            if (this.HasContent) { str.Append("Content : " + this.Content + ","); }
            if (this.HasEncrypt) { str.Append("Encrypt : " + this.Encrypt + ","); }
            if (this.HasEncryptKey) { str.Append("EncryptKey : " + this.EncryptKey + ","); }
            if (this.HasVersion) { str.Append("Version : " + this.Version); }
            str.Append("}");
            return str.ToString();
        }
    }
}
