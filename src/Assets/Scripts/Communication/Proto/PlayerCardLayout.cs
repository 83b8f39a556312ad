/*
 * Describes one seat's card state: the seat number, a repeated list of card columns as byte
 * arrays, optional ChosenCards and ChuCards bytes, and three optional integers, Jingong, Huangong
 * and ToSeat. Encoding writes Seat, then one field-2 record per column in list order, then each
 * optional field only when its Has flag is set. Decoding appends every field-2 record to
 * CardColumnList and passes the other fields through the setters. Because the constructor creates
 * the list and its setter refuses null, both loops use it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class PlayerCardLayout : ISendable, IReceiveable
    {
        public PlayerCardLayout()
        {
            // Every instance starts with an empty list here, before any property is assigned.
            CardColumnList = new List<Byte[]>();
        }

        /// <summary>
        /// Chains to the default constructor first, so the list exists before Seat is assigned.
        /// </summary>
        public PlayerCardLayout(Int32 seat) : this()
        {
            this.Seat = seat;
        }

        private Boolean HasSeat { get; set; }
        private Int32 seat;
        public Int32 Seat
        {
            get { return seat; }
            set
            {
                this.HasSeat = true;
                this.seat = value;
            }
        }

        private List<Byte[]> cardColumnList;
        public List<Byte[]> CardColumnList
        {
            get { return cardColumnList; }
            // Null is ignored, and a non-null list replaces the current one by reference.
            set
            {
                if (value != null)
                {
                    this.cardColumnList = value;
                }
            }
        }

        /// <summary>
        /// The byte-array flags start false and turn true on the first non-null assignment, and no
        /// code path sets them back to false.
        /// </summary>
        public Boolean HasChosenCards { get; private set; }
        private Byte[] chosenCards = null;
        public Byte[] ChosenCards
        {
            get { return chosenCards; }
            set
            {
                if (value != null)
                {
                    this.HasChosenCards = true;
                    this.chosenCards = value;
                }
            }
        }

        public Boolean HasChuCards { get; private set; }
        private Byte[] chuCards = null;
        public Byte[] ChuCards
        {
            get { return chuCards; }
            set
            {
                if (value != null)
                {
                    this.HasChuCards = true;
                    this.chuCards = value;
                }
            }
        }

        /// <summary>
        /// The three Int32 fields count any assignment as set, 0 included, so Jingong set to 0 is
        /// still encoded as field 5.
        /// </summary>
        public Boolean HasJingong { get; private set; }
        private Int32 jingong;
        public Int32 Jingong
        {
            get { return jingong; }
            set
            {
                this.HasJingong = true;
                this.jingong = value;
            }
        }

        public Boolean HasHuangong { get; private set; }
        private Int32 huangong;
        public Int32 Huangong
        {
            get { return huangong; }
            set
            {
                this.HasHuangong = true;
                this.huangong = value;
            }
        }

        public Boolean HasToSeat { get; private set; }
        private Int32 toSeat;
        public Int32 ToSeat
        {
            get { return toSeat; }
            set
            {
                this.HasToSeat = true;
                this.toSeat = value;
            }
        }


        public Byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter protoBufferWriter = new ProtoBufferWriter();
            protoBufferWriter.Write(1, Seat);
            // Column order is kept: the k-th field-2 record on the wire is CardColumnList[k], and
            // ParseFrom appends in the same order, so a round trip keeps the sequence.
            foreach (Byte[] cards in CardColumnList)
            {
                protoBufferWriter.Write(2, cards);
            }
            if (this.HasChosenCards) { protoBufferWriter.Write(3, ChosenCards); }
            if (this.HasChuCards) { protoBufferWriter.Write(4, ChuCards); }
            if (this.HasJingong) { protoBufferWriter.Write(5, Jingong); }
            if (this.HasHuangong) { protoBufferWriter.Write(6, Huangong); }
            if (this.HasToSeat) { protoBufferWriter.Write(7, ToSeat); }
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
                        this.Seat = (Int32)protoBufferObj.Value;
                        break;
                    case 2:
                        // Each field-2 record adds a column, so parsing into an instance that
                        // already holds columns appends after them rather than replacing them.
                        this.CardColumnList.Add((Byte[])protoBufferObj.Value);
                        break;
                    case 3:
                        this.ChosenCards = (Byte[])protoBufferObj.Value;
                        break;
                    case 4:
                        this.ChuCards = (Byte[])protoBufferObj.Value;
                        break;
                    case 5:
                        this.Jingong = (Int32)protoBufferObj.Value;
                        break;
                    case 6:
                        this.Huangong = (Int32)protoBufferObj.Value;
                        break;
                    case 7:
                        this.ToSeat = (Int32)protoBufferObj.Value;
                        break;
                }
            }
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("{");
            str.Append("Seat : " + this.Seat + ",");
            str.Append("CardColumnList : [");
            for (int i = 0; i < CardColumnList.Count; i++)
            {
                if (i == CardColumnList.Count - 1)
                {
                    // Byte arrays print by type name, so two columns show as
                    // System.Byte[],System.Byte[] rather than their card values.
                    str.Append(CardColumnList[i]);
                }
                else
                {
                    str.Append(CardColumnList[i] + ",");
                }
            }
            str.Append("],");
            if (this.HasChosenCards) { str.Append("ChosenCards : " + this.ChosenCards + ","); }
            if (this.HasChuCards) { str.Append("ChuCards : " + this.ChuCards + ","); }
            if (this.HasJingong) { str.Append("Jingong : " + this.Jingong + ","); }
            if (this.HasHuangong) { str.Append("Huangong : " + this.Huangong + ","); }
            // Example: Seat 1 with no columns and only ToSeat 2 set gives {Seat : 1,CardColumnList
            // : [],ToSeat : 2}.
            if (this.HasToSeat) { str.Append("ToSeat : " + this.ToSeat); }
            str.Append("}");
            return str.ToString();
        }
    }
}
