/*
 * Carries a result code plus an optional seat and an optional byte array as fields 1 to 3, and
 * converts them to and from bytes through the ProtoBuffer writer and reader. Result always goes
 * out. Seat and Pokers go out only after they have been assigned, and their public flags let a
 * receiver check for them after ParseFrom.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuffer;
using System;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    #region PokerPeeperResult
    public class PokerPeeperResult : ISendable, IReceiveable
    {
        public PokerPeeperResult()
        {
        }
        
        /// <summary>
        /// Sets only Result, so a message built this way carries field 1 alone until Seat or Pokers
        /// is assigned.
        /// </summary>
        public PokerPeeperResult(int result) : this()
        {
            Result = result;
        }
        
        #region Result = 1(optional, BufferType.Int32, 0)
        private bool HasResult {get; set;}
        private int result;
        public int Result {
            get {
                return result;
            }
            set
            {
                HasResult = true;
                result = value;
            }
        }
        #endregion
        
        #region Seat = 2(optional, BufferType.Int32, 0)
        /// <summary>
        /// Any assignment raises this flag, including Seat = 0, so an explicit seat 0 is written
        /// while an unassigned seat is left out.
        /// </summary>
        public bool HasSeat {get; private set;}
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
        
        #region Pokers = 3(optional, BufferType.ByteArray, [])
        public bool HasPokers {get; private set;}
        private byte[] pokers;
        public byte[] Pokers {
            get {
                return pokers;
            }
            set
            {
                // A null assignment is dropped and leaves the earlier array and flag in place.
                if (value != null)
                {
                    HasPokers = true;
                    pokers = value;
                }
            }
        }
        #endregion
		
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter pbWriter = new ProtoBufferWriter();
            pbWriter.Write(1, Result);
            if (HasSeat)
            {
                pbWriter.Write(2, Seat);
            }
            if (HasPokers)
            {
                pbWriter.Write(3, Pokers);
            }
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

            var reader = new ProtoBufferReader(buffer, offset, size);
            // Fields are applied in stream order through the setters. Parsing does not reset
            // earlier state, so a reused instance keeps Seat or Pokers from an earlier parse when
            // the new buffer lacks them.
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        Result = (int)item.Value;
                        break;
                    case 2:
                        Seat = (int)item.Value;
                        break;
                    case 3:
                        Pokers = (byte[])item.Value;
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
            sb.Append("Result : " + Result + ",");
            if (HasSeat)
            {
                sb.Append("Seat : " + Seat + ",");
            }
            if (HasPokers)
            {
                // Pokers is the last possible entry and has no trailing comma.
                sb.Append("Pokers : " + Pokers);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    #endregion
}
