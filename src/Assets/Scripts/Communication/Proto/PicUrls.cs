/*
 * Holds a list of URL strings as a repeated field 1: each entry becomes its own field-1 record
 * when encoding, and each field-1 record found when decoding is appended. The constructor creates
 * an empty list and the setter refuses null, so the encode, decode and ToString loops can use
 * UrlList without a null check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class PicUrls : ISendable, IReceiveable
    {
        public PicUrls()
        {
            UrlList = new List<String>();
        }

        private List<String> urlList;
        public List<String> UrlList
        {
            get { return urlList; }
            set
            {
                // Null is ignored so the list stays non-null, and a non-null list is kept by
                // reference, not copied.
                if (value != null)
                {
                    this.urlList = value;
                }
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            // One record per entry in list order, so an empty list writes nothing for field 1.
            foreach (String url in UrlList)
            {
                protoBufferWriter.Write(1, url);
            }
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
                        // Appends rather than replaces, so parsing into an instance that already
                        // has URLs keeps the old ones ahead of the new ones.
                        this.UrlList.Add((String)protoBufferObj.Value);
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            str.Append("UrlList : [");
            for (int i = 0; i < UrlList.Count; i++)
            {
                // The last element gets no trailing comma, so a list holding a and b prints as
                // {UrlList : [a,b]}.
                if (i == UrlList.Count - 1)
                {
                    str.Append(UrlList[i]);
                }
                else
                {
                    str.Append(UrlList[i] + ",");
                }
            }
            str.Append("]");
            str.Append("}");
            return str.ToString();
        }
    }
}
