// Stand-in for the ProtoBuffer runtime library that the message classes are written against (no registry serves it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ProtoBuffer
{
    public interface ISendable
    {
        byte[] GetProtoBufferBytes();
    }

    public interface IReceiveable
    {
        void ParseFrom(byte[] buffer);
        void ParseFrom(byte[] buffer, int offset, int size);
    }

    /// <summary>Writes fields in the standard protobuf wire format; repeated fields repeat the tag.</summary>
    public class ProtoBufferWriter
    {
        private readonly MemoryStream stream = new MemoryStream();

        private void WriteVarint(ulong value)
        {
            while (value >= 0x80)
            {
                stream.WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte)value);
        }

        private void WriteTag(int fieldNumber, int wireType)
        {
            WriteVarint((ulong)((fieldNumber << 3) | wireType));
        }

        public void Write(int fieldNumber, int value) { Write(fieldNumber, (long)value); }

        public void Write(int fieldNumber, long value)
        {
            WriteTag(fieldNumber, 0);
            WriteVarint((ulong)value);
        }

        public void Write(int fieldNumber, bool value) { Write(fieldNumber, value ? 1L : 0L); }

        public void Write(int fieldNumber, float value)
        {
            WriteTag(fieldNumber, 5);
            stream.Write(BitConverter.GetBytes(BitConverter.SingleToInt32Bits(value)), 0, 4);
        }

        public void Write(int fieldNumber, double value)
        {
            WriteTag(fieldNumber, 1);
            stream.Write(BitConverter.GetBytes(BitConverter.DoubleToInt64Bits(value)), 0, 8);
        }

        public void Write(int fieldNumber, string value)
        {
            if (value != null) { Write(fieldNumber, Encoding.UTF8.GetBytes(value)); }
        }

        public void Write(int fieldNumber, byte[] value)
        {
            if (value == null) { return; }
            WriteTag(fieldNumber, 2);
            WriteVarint((ulong)value.Length);
            stream.Write(value, 0, value.Length);
        }

        /// <summary>A nested message, written as its bytes; a null message is skipped.</summary>
        public void Write(int fieldNumber, ISendable value)
        {
            if (value != null) { Write(fieldNumber, value.GetProtoBufferBytes()); }
        }

        public byte[] GetProtoBufferBytes()
        {
            return stream.ToArray();
        }
    }

    /// <summary>A field's raw value; the reader has no schema, so the message's cast picks the type.</summary>
    public class ProtoBufferValue
    {
        private readonly ulong number;
        private readonly byte[] bytes;

        public ProtoBufferValue(ulong number, byte[] bytes)
        {
            this.number = number;
            this.bytes = bytes;
        }

        public static explicit operator int(ProtoBufferValue v) { return (int)v.number; }
        public static explicit operator long(ProtoBufferValue v) { return (long)v.number; }
        public static explicit operator bool(ProtoBufferValue v) { return v.number != 0; }
        public static explicit operator float(ProtoBufferValue v) { return BitConverter.Int32BitsToSingle((int)v.number); }
        public static explicit operator double(ProtoBufferValue v) { return BitConverter.Int64BitsToDouble((long)v.number); }
        public static explicit operator string(ProtoBufferValue v) { return v == null || v.bytes == null ? null : Encoding.UTF8.GetString(v.bytes); }
        public static explicit operator byte[](ProtoBufferValue v) { return v == null ? null : v.bytes; }
    }

    public class ProtoBufferObject
    {
        public int FieldNumber { get; private set; }
        public ProtoBufferValue Value { get; private set; }

        public ProtoBufferObject(int fieldNumber, ProtoBufferValue value)
        {
            FieldNumber = fieldNumber;
            Value = value;
        }
    }

    /// <summary>Splits a buffer into its fields, in wire order.</summary>
    public class ProtoBufferReader
    {
        public List<ProtoBufferObject> ProtoBufferObjs { get; private set; }

        public ProtoBufferReader(byte[] buffer, int offset, int size)
        {
            ProtoBufferObjs = new List<ProtoBufferObject>();
            int pos = offset, end = offset + size;
            while (pos < end)
            {
                ulong tag = ReadVarint(buffer, ref pos);
                int wireType = (int)(tag & 7);
                ulong number = 0;
                byte[] bytes = null;
                switch (wireType)
                {
                    case 0:
                        number = ReadVarint(buffer, ref pos);
                        break;
                    case 1:
                        number = BitConverter.ToUInt64(buffer, pos);
                        pos += 8;
                        break;
                    case 2:
                        int length = (int)ReadVarint(buffer, ref pos);
                        bytes = new byte[length];
                        Array.Copy(buffer, pos, bytes, 0, length);
                        pos += length;
                        break;
                    case 5:
                        number = BitConverter.ToUInt32(buffer, pos);
                        pos += 4;
                        break;
                    default:
                        throw new InvalidDataException("wire type " + wireType);
                }
                ProtoBufferObjs.Add(new ProtoBufferObject((int)(tag >> 3), new ProtoBufferValue(number, bytes)));
            }
        }

        private static ulong ReadVarint(byte[] buffer, ref int pos)
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = buffer[pos++];
                value |= (ulong)(b & 0x7F) << shift;
                if (b < 0x80) { return value; }
            }
        }
    }
}
