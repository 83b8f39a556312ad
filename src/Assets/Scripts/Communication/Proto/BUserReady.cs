/*
 * Pairs a seat number with an integer ready flag and moves them to and from ProtoBuffer fields 1
 * and 2. Both fields are written on every call, whether or not they were set, and ParseFrom reads
 * them back through the same setters.
 */
using System.Text;
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto
{
    public class BUserReady : ISendable, IReceiveable
    {
        private int seat;
        private int readyOrNot;

        public BUserReady()
        {
        }

        /// <summary>
        /// Both values go straight into their setters, and no range check is made on the seat.
        /// </summary>
        public BUserReady(int seat, int readyOrNot) : this()
        {
            this.Seat = seat;
            this.ReadyOrNot = readyOrNot;
        }

        private bool HasSeat { get; set; }
        public int Seat
        {
            get { return seat; }
            set 
            {
                this.HasSeat = true;
                this.seat = value; 
            }
        }

        private bool HasReadyOrNot { get; set; }
        public int ReadyOrNot
        {
            get { return readyOrNot; }
            set 
            {
                this.HasReadyOrNot = true;
                this.readyOrNot = value; 
            }
        }

        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter writer = new ProtoBufferWriter();
            // These numbers must match the cases in ParseFrom, or seat and flag would swap on the
            // other side.
            writer.Write(1, this.Seat);
            writer.Write(2, this.ReadyOrNot);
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
            // A null buffer returns with the object unchanged.
            if (buffer == null)
            {
                return;
            }
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            // Later occurrences of a field overwrite earlier ones, and any other field numbers are
            // skipped.
            foreach (ProtoBufferObject item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        this.Seat = (int)item.Value;
                        break;
                    case 2:
                        this.ReadyOrNot = (int)item.Value;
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
            // Example: seat 2, ready 1 gives {Seat : 2,ReadyOrNot : 1}.
            sp.Append("Seat : " + Seat + ",");
            sp.Append("ReadyOrNot : " + ReadyOrNot);
            sp.Append("}");
            return sp.ToString();
        }
    }
}
