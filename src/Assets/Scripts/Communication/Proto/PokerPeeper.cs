/*
 * Wraps a single int, Seat, as field 1 of a message that can be both sent and received. Seat is
 * written on every serialization, as 0 when never assigned. Its flag is private, so callers cannot
 * tell an explicit 0 from an unset value.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuffer;
using System;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    #region PokerPeeper
    public class PokerPeeper : ISendable, IReceiveable
    {
        public PokerPeeper()
        {
        }
        
        public PokerPeeper(int seat) : this()
        {
            Seat = seat;
        }
        
        #region Seat = 1(optional, BufferType.Int32, 0)
        private bool HasSeat {get; set;}
        private int seat;
        public int Seat {
            get {
                return seat;
            }
            set
            {
                HasSeat = true;
                seat = value;
            }
        }
        #endregion
		
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter pbWriter = new ProtoBufferWriter();
            pbWriter.Write(1, Seat);
            return pbWriter.GetProtoBufferBytes();
        }

        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            if (buffer == null)
                return;

            // Only field 1 is recognised. Any other field number in the window is skipped, and if
            // field 1 repeats, the last value wins.
            var reader = new ProtoBufferReader(buffer, offset, size);
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        Seat = (int)item.Value;
                        break;
                    default:
                        break;
                }
            }
        }
		
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            // Prints {Seat : n} with no separator, e.g. {Seat : 3} for Seat = 3.
            sb.Append("Seat : " + Seat);
            sb.Append("}");
            return sb.ToString();
        }
    }
    #endregion
}
