/*
 * Holds a list of BagItem entries and encodes each one as a nested message under repeated field 1.
 * ParseFrom decodes each field-1 payload into a new BagItem and appends it. The constructor
 * creates the list and null assignments are ignored, so ItemList is never null.
 */
using System.Text;
using System.Collections.Generic;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class Bag : ISendable, IReceiveable
    {
        private List<BagItem> itemList;

        public Bag()
        {
            this.ItemList = new List<BagItem>();
        }

        public List<BagItem> ItemList
        {
            get { return itemList; }
            set
            {
                if (value != null)
                {
                    this.itemList = value;
                }
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // Each item is handed to the writer as an ISendable, and an empty list writes nothing.
            foreach (ISendable item in this.ItemList)
            {
                writer.Write(1, item);
            }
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
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        // A fresh BagItem per entry keeps entries apart, because BagItem.ParseFrom
                        // does not clear fields, so reusing one object would carry values from one
                        // item into the next.
                        BagItem tempv1 = new BagItem();
                        // The value must be the nested message's bytes, since this cast throws if
                        // the reader returned another type.
                        tempv1.ParseFrom((byte[])item.Value);
                        // Items are appended to whatever the list already holds, so parsing the
                        // same buffer twice doubles the entries.
                        this.ItemList.Add(tempv1);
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
            sp.Append("ItemList : [");
            for (int i = 0; i < ItemList.Count; i++)
            {
                if (i == ItemList.Count - 1)
                {
                    // Each element prints through BagItem.ToString, with commas between elements
                    // and none after the last.
                    sp.Append(ItemList[i]);
                }
                else
                {
                    sp.Append(ItemList[i] + ",");
                }
            }
            sp.Append("]");
            sp.Append("}");
            return sp.ToString();
        }
    }
}
