/*
 * Holds a numeric result together with a Bag, and converts the pair to and from the field-numbered
 * encoding of the ProtoBuffer writer and reader. GetProtoBufferBytes writes the result as field 1
 * and the Bag as field 2. ParseFrom walks the reader's decoded fields, sends each one by its
 * number back into the properties, and builds the nested Bag from that field's raw bytes. ToString
 * gives a one-line text form.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class MyBagResult : ISendable, IReceiveable
    {
        public MyBagResult() { }

        public MyBagResult(Int32 result, Assets.Scripts.Communication.Proto.Bag myBag) : this()
        {
            this.Result = result;
            this.MyBag = myBag;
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

        private Boolean HasMyBag { get; set; }
        private Assets.Scripts.Communication.Proto.Bag myBag = null;
        public Assets.Scripts.Communication.Proto.Bag MyBag
        {
            get { return myBag; }
            // Assigning null is ignored, so once a Bag is set the property can't be cleared back
            // to null and HasMyBag stays true.
            set
            {
                if (value != null)
                {
                    this.HasMyBag = true;
                    this.myBag = value;
                }
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            protoBufferWriter.Write(1, Result);
            // Both fields are written every time, with no Has check, and Result goes out as 0 when
            // it was never assigned.
            protoBufferWriter.Write(2, MyBag);
            return protoBufferWriter.GetProtoBufferBytes();
        }

        public void ParseFrom(Byte[] buffer)
        {
            // Covers the whole array by delegating to the three-argument overload below, which
            // does the decoding.
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(Byte[] buffer, Int32 offset, Int32 size)
        {
            if (buffer == null) { return; }
            ProtoBufferReader protoBufferReader = new ProtoBufferReader(buffer, offset, size);
            // Fields are applied in buffer order, so a repeated field number overwrites the
            // earlier value, and numbers other than 1 and 2 fall through the switch and are
            // skipped.
            foreach (ProtoBufferObject protoBufferObj in protoBufferReader.ProtoBufferObjs)
            {
                switch (protoBufferObj.FieldNumber)
                {
                    case 1:
                        // Unboxing cast: the decoded value must be a boxed Int32, or this throws
                        // InvalidCastException.
                        this.Result = (Int32)protoBufferObj.Value;
                        break;
                    case 2:
                        // Field 2 carries the nested message as bytes, and a fresh Bag is created
                        // so nothing from a previously held Bag survives into the parsed one.
                        this.MyBag = new Assets.Scripts.Communication.Proto.Bag();
                        this.MyBag.ParseFrom((Byte[])protoBufferObj.Value);
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            str.Append("Result : " + this.Result + ",");
            str.Append("MyBag : " + this.MyBag);
            str.Append("}");
            return str.ToString();
        }
    }
}
