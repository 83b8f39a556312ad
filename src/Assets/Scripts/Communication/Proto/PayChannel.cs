/*
 * Describes one payment channel: an integer id and a channel URL that are always encoded, plus an
 * optional display name and description. The fields are numbered 1 to 4 in that order, with the
 * optional ones at 2 and 4. So GetProtoBufferBytes mixes unguarded writes with writes that depend
 * on a Has flag. ParseFrom reverses the encoding through the property setters. ToString matches
 * the encoder by printing the optional fields only when their Has flags are set.
 */
using System;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class PayChannel : ISendable, IReceiveable
    {
        public PayChannel() { }

        public PayChannel(Int32 payChannelId, String channelUrl) : this()
        {
            this.PayChannelId = payChannelId;
            this.ChannelUrl = channelUrl;
        }

        private Boolean HasPayChannelId { get; set; }
        private Int32 payChannelId;
        public Int32 PayChannelId
        {
            get { return payChannelId; }
            set
            {
                this.HasPayChannelId = true;
                this.payChannelId = value;
            }
        }

        /// <summary>
        /// Public so callers can see whether a display name was set or parsed; it turns true on the
        /// first non-null assignment and stays true.
        /// </summary>
        public Boolean HasDisplayName { get; private set; }
        private String displayName = null;
        public String DisplayName
        {
            get { return displayName; }
            set
            {
                if (value != null)
                {
                    this.HasDisplayName = true;
                    this.displayName = value;
                }
            }
        }

        private Boolean HasChannelUrl { get; set; }
        private String channelUrl = null;
        public String ChannelUrl
        {
            get { return channelUrl; }
            set
            {
                if (value != null)
                {
                    this.HasChannelUrl = true;
                    this.channelUrl = value;
                }
            }
        }

        public Boolean HasDescription { get; private set; }
        private String description = null;
        public String Description
        {
            get { return description; }
            set
            {
                if (value != null)
                {
                    this.HasDescription = true;
                    this.description = value;
                }
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            protoBufferWriter.Write(1, PayChannelId);
            // Example: id 7 with a URL but no display name or description writes only fields 1 and
            // 3.
            if (this.HasDisplayName) { protoBufferWriter.Write(2, DisplayName); }
            // ChannelUrl is written with no guard, placed between the two optional fields so that
            // whatever is present goes out in ascending field-number order.
            protoBufferWriter.Write(3, ChannelUrl);
            if (this.HasDescription) { protoBufferWriter.Write(4, Description); }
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
            // Fields are applied in buffer order, repeats overwrite, and numbers above 4 are
            // skipped.
            foreach (ProtoBufferObject protoBufferObj in protoBufferReader.ProtoBufferObjs)
            {
                switch (protoBufferObj.FieldNumber)
                {
                    case 1:
                        this.PayChannelId = (Int32)protoBufferObj.Value;
                        break;
                    case 2:
                        this.DisplayName = (String)protoBufferObj.Value;
                        break;
                    case 3:
                        this.ChannelUrl = (String)protoBufferObj.Value;
                        break;
                    case 4:
                        this.Description = (String)protoBufferObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            str.Append("PayChannelId : " + this.PayChannelId + ",");
            if (this.HasDisplayName) { str.Append("DisplayName : " + this.DisplayName + ","); }
            str.Append("ChannelUrl : " + this.ChannelUrl + ",");
            // Example: id 2, URL "u" and no description give {PayChannelId : 2,ChannelUrl : u,},
            // with the comma after the URL left in place.
            if (this.HasDescription) { str.Append("Description : " + this.Description); }
            str.Append("}");
            return str.ToString();
        }
    }
}
