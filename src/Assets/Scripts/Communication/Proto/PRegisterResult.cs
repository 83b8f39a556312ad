/*
 * Wraps a single integer result as field 1 of the ProtoBuffer encoding, writing it with no guard
 * and reading it back by unboxing the decoded value to Int32.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class PRegisterResult : ISendable, IReceiveable
    {
        public PRegisterResult() { }

        public PRegisterResult(Int32 result) : this()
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


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            // Written even if never set, in which case the default 0 is sent.
            protoBufferWriter.Write(1, Result);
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
            // Only field 1 is recognised, every other field number in the buffer is skipped, and
            // if field 1 repeats the last one wins.
            foreach (ProtoBufferObject protoBufferObj in protoBufferReader.ProtoBufferObjs)
            {
                switch (protoBufferObj.FieldNumber)
                {
                    case 1:
                        this.Result = (Int32)protoBufferObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            // Example: Result 3 prints as {Result : 3}.
            str.Append("Result : " + this.Result);
            str.Append("}");
            return str.ToString();
        }
    }
}
