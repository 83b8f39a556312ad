/*
 * Carries a snapshot of play state as a message and converts it to and from bytes through the
 * ProtoBuffer writer and reader. Each field pairs a backing value with a Has flag that its setter
 * raises. GetProtoBufferBytes and ToString read those flags to decide what to emit, except for
 * seven int fields (1, 3, 4 and 6 to 9), which go out every time. ParseFrom walks the reader's
 * decoded items and routes each one by field number back through the same setters, so a parsed
 * instance ends up with the same flags a hand-built one would. The four PokerPattern fields are
 * nested messages: they are written as objects and decoded by handing their bytes to a fresh
 * PokerPattern.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuffer;
using System;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{
    #region PlayingData
    /// <summary>
    /// Implements both the sending and the receiving contract, so the same type builds outgoing
    /// bytes and fills itself from incoming ones. An instance is mutable, and parsing updates it in
    /// place.
    /// </summary>
    public class PlayingData : ISendable, IReceiveable
    {
        /// <summary>
        /// Leaves every Has flag false, every int at 0, and the strings, arrays and nested patterns
        /// at null. Serializing such an instance still writes the seven always-emitted int fields,
        /// each as 0.
        /// </summary>
        public PlayingData()
        {
        }
        
        /// <summary>
        /// Sets exactly the seven fields that GetProtoBufferBytes writes unconditionally; the gated
        /// fields stay unset until they are assigned separately.
        /// </summary>
        public PlayingData(int chupaiKeyOwnerSeat, int leftTime, int mustChupai, int leftCount1, int leftCount2, int leftCount3, int leftCount4) : this()
        {
            ChupaiKeyOwnerSeat = chupaiKeyOwnerSeat;
            LeftTime = leftTime;
            MustChupai = mustChupai;
            LeftCount1 = leftCount1;
            LeftCount2 = leftCount2;
            LeftCount3 = leftCount3;
            LeftCount4 = leftCount4;
        }
        
        #region ChupaiKeyOwnerSeat = 1(optional, BufferType.Int32, 0)
        /// <summary>
        /// This flag is private, unlike the public flags of the gated fields: field 1 is written
        /// and printed whether or not a value was ever assigned.
        /// </summary>
        private bool HasChupaiKeyOwnerSeat {get; set;}
        private int chupaiKeyOwnerSeat;
        public int ChupaiKeyOwnerSeat {
            get {
                return chupaiKeyOwnerSeat;
            }
            set
            {
                HasChupaiKeyOwnerSeat = true;
                chupaiKeyOwnerSeat = value;
            }
        }
        #endregion
        
        #region ChupaiKey = 2(optional, BufferType.String, string.Empty)
        /// <summary>
        /// Public to read, private to write. It turns true on the first non-null assignment,
        /// including one made by ParseFrom, and nothing in the class turns it back to false. It
        /// decides whether field 2 is written and printed.
        /// </summary>
        public bool HasChupaiKey {get; private set;}
        private string chupaiKey;
        public string ChupaiKey {
            get {
                return chupaiKey;
            }
            set
            {
                // A null assignment is silently dropped, leaving both the old string and the flag
                // as they were, so this property cannot clear the field.
                if (value != null)
                {
                    HasChupaiKey = true;
                    chupaiKey = value;
                }
            }
        }
        #endregion
        
        #region LeftTime = 3(optional, BufferType.Int32, 0)
        /// <summary>
        /// Like the other privately flagged ints, LeftTime is always serialized: a value of 0 goes
        /// out whether it was assigned or simply never set.
        /// </summary>
        private bool HasLeftTime {get; set;}
        private int leftTime;
        public int LeftTime {
            get {
                return leftTime;
            }
            set
            {
                HasLeftTime = true;
                leftTime = value;
            }
        }
        #endregion
        
        #region MustChupai = 4(optional, BufferType.Int32, 0)
        private bool HasMustChupai {get; set;}
        private int mustChupai;
        public int MustChupai {
            get {
                return mustChupai;
            }
            set
            {
                HasMustChupai = true;
                mustChupai = value;
            }
        }
        #endregion
        
        #region MyPokers = 5(optional, BufferType.ByteArray, [])
        /// <summary>
        /// Gates field 5. Only a non-null assignment sets it, and it is never reset.
        /// </summary>
        public bool HasMyPokers {get; private set;}
        private byte[] myPokers;
        public byte[] MyPokers {
            get {
                return myPokers;
            }
            set
            {
                // The property keeps the caller's array reference, so later changes to that
                // array's contents show up in the next serialization.
                if (value != null)
                {
                    HasMyPokers = true;
                    myPokers = value;
                }
            }
        }
        #endregion
        
        #region LeftCount1 = 6(optional, BufferType.Int32, 0)
        /// <summary>
        /// Fields 6 to 9 form four parallel counts with private flags. All four are written on
        /// every call to GetProtoBufferBytes, so a receiver always sees a value for each, 0 by
        /// default.
        /// </summary>
        private bool HasLeftCount1 {get; set;}
        private int leftCount1;
        public int LeftCount1 {
            get {
                return leftCount1;
            }
            set
            {
                HasLeftCount1 = true;
                leftCount1 = value;
            }
        }
        #endregion
        
        #region LeftCount2 = 7(optional, BufferType.Int32, 0)
        private bool HasLeftCount2 {get; set;}
        private int leftCount2;
        public int LeftCount2 {
            get {
                return leftCount2;
            }
            set
            {
                HasLeftCount2 = true;
                leftCount2 = value;
            }
        }
        #endregion
        
        #region LeftCount3 = 8(optional, BufferType.Int32, 0)
        private bool HasLeftCount3 {get; set;}
        private int leftCount3;
        public int LeftCount3 {
            get {
                return leftCount3;
            }
            set
            {
                HasLeftCount3 = true;
                leftCount3 = value;
            }
        }
        #endregion
        
        #region LeftCount4 = 9(optional, BufferType.Int32, 0)
        private bool HasLeftCount4 {get; set;}
        private int leftCount4;
        public int LeftCount4 {
            get {
                return leftCount4;
            }
            set
            {
                HasLeftCount4 = true;
                leftCount4 = value;
            }
        }
        #endregion
        
        #region LastChupai1 = 10(optional, BufferType.Object, null)
        /// <summary>
        /// LastChupai1 to LastChupai4 (fields 10 to 13) hold nested PokerPattern messages. Each has
        /// a public flag that only a non-null assignment raises, and each is left out of the output
        /// until then.
        /// </summary>
        public bool HasLastChupai1 {get; private set;}
        private PokerPattern lastChupai1;
        public PokerPattern LastChupai1 {
            get {
                return lastChupai1;
            }
            set
            {
                // Null is ignored, so once a pattern is stored it can only be replaced by another
                // instance, not removed.
                if (value != null)
                {
                    HasLastChupai1 = true;
                    lastChupai1 = value;
                }
            }
        }
        #endregion
        
        #region LastChupai2 = 11(optional, BufferType.Object, null)
        public bool HasLastChupai2 {get; private set;}
        private PokerPattern lastChupai2;
        public PokerPattern LastChupai2 {
            get {
                return lastChupai2;
            }
            set
            {
                if (value != null)
                {
                    HasLastChupai2 = true;
                    lastChupai2 = value;
                }
            }
        }
        #endregion
        
        #region LastChupai3 = 12(optional, BufferType.Object, null)
        public bool HasLastChupai3 {get; private set;}
        private PokerPattern lastChupai3;
        public PokerPattern LastChupai3 {
            get {
                return lastChupai3;
            }
            set
            {
                if (value != null)
                {
                    HasLastChupai3 = true;
                    lastChupai3 = value;
                }
            }
        }
        #endregion
        
        #region LastChupai4 = 13(optional, BufferType.Object, null)
        public bool HasLastChupai4 {get; private set;}
        private PokerPattern lastChupai4;
        public PokerPattern LastChupai4 {
            get {
                return lastChupai4;
            }
            set
            {
                if (value != null)
                {
                    HasLastChupai4 = true;
                    lastChupai4 = value;
                }
            }
        }
        #endregion
        
        #region Period = 21(optional, BufferType.Int32, 0)
        /// <summary>
        /// From field 21 on, every flag is public and every field is optional on the wire: it is
        /// written only after an assignment. Assigning 0 still raises the flag, so Period = 0
        /// produces an explicit field 21 holding 0, whereas never assigning Period leaves field 21
        /// out.
        /// </summary>
        public bool HasPeriod {get; private set;}
        private int period;
        public int Period {
            get {
                return period;
            }
            set
            {
                HasPeriod = true;
                period = value;
            }
        }
        #endregion
        
        #region WinLevel = 22(optional, BufferType.Int32, 0)
        public bool HasWinLevel {get; private set;}
        private int winLevel;
        public int WinLevel {
            get {
                return winLevel;
            }
            set
            {
                HasWinLevel = true;
                winLevel = value;
            }
        }
        #endregion
        
        #region JgSeat1 = 31(optional, BufferType.Int32, 0)
        /// <summary>
        /// Fields 31 to 33 and 34 to 36 form two triples with the same shape (seat, poker, dest).
        /// Each member has its own flag, so a triple can be sent with only some of its members.
        /// </summary>
        public bool HasJgSeat1 {get; private set;}
        private int jgSeat1;
        public int JgSeat1 {
            get {
                return jgSeat1;
            }
            set
            {
                HasJgSeat1 = true;
                jgSeat1 = value;
            }
        }
        #endregion
        
        #region JgPoker1 = 32(optional, BufferType.Int32, 0)
        public bool HasJgPoker1 {get; private set;}
        private int jgPoker1;
        public int JgPoker1 {
            get {
                return jgPoker1;
            }
            set
            {
                HasJgPoker1 = true;
                jgPoker1 = value;
            }
        }
        #endregion
        
        #region JgDest1 = 33(optional, BufferType.Int32, 0)
        public bool HasJgDest1 {get; private set;}
        private int jgDest1;
        public int JgDest1 {
            get {
                return jgDest1;
            }
            set
            {
                HasJgDest1 = true;
                jgDest1 = value;
            }
        }
        #endregion
        
        #region JgSeat2 = 34(optional, BufferType.Int32, 0)
        public bool HasJgSeat2 {get; private set;}
        private int jgSeat2;
        public int JgSeat2 {
            get {
                return jgSeat2;
            }
            set
            {
                HasJgSeat2 = true;
                jgSeat2 = value;
            }
        }
        #endregion
        
        #region JgPoker2 = 35(optional, BufferType.Int32, 0)
        public bool HasJgPoker2 {get; private set;}
        private int jgPoker2;
        public int JgPoker2 {
            get {
                return jgPoker2;
            }
            set
            {
                HasJgPoker2 = true;
                jgPoker2 = value;
            }
        }
        #endregion
        
        #region JgDest2 = 36(optional, BufferType.Int32, 0)
        public bool HasJgDest2 {get; private set;}
        private int jgDest2;
        public int JgDest2 {
            get {
                return jgDest2;
            }
            set
            {
                HasJgDest2 = true;
                jgDest2 = value;
            }
        }
        #endregion
        
        #region HgSeat1 = 41(optional, BufferType.Int32, 0)
        /// <summary>
        /// Fields 41 to 46 repeat the same two-triple layout as the Jg fields under their own
        /// numbers. This class defines nothing for the numbers in the gaps (14 to 20, 23 to 30, 37
        /// to 40, 47 to 50).
        /// </summary>
        public bool HasHgSeat1 {get; private set;}
        private int hgSeat1;
        public int HgSeat1 {
            get {
                return hgSeat1;
            }
            set
            {
                HasHgSeat1 = true;
                hgSeat1 = value;
            }
        }
        #endregion
        
        #region HgPoker1 = 42(optional, BufferType.Int32, 0)
        public bool HasHgPoker1 {get; private set;}
        private int hgPoker1;
        public int HgPoker1 {
            get {
                return hgPoker1;
            }
            set
            {
                HasHgPoker1 = true;
                hgPoker1 = value;
            }
        }
        #endregion
        
        #region HgDest1 = 43(optional, BufferType.Int32, 0)
        public bool HasHgDest1 {get; private set;}
        private int hgDest1;
        public int HgDest1 {
            get {
                return hgDest1;
            }
            set
            {
                HasHgDest1 = true;
                hgDest1 = value;
            }
        }
        #endregion
        
        #region HgSeat2 = 44(optional, BufferType.Int32, 0)
        public bool HasHgSeat2 {get; private set;}
        private int hgSeat2;
        public int HgSeat2 {
            get {
                return hgSeat2;
            }
            set
            {
                HasHgSeat2 = true;
                hgSeat2 = value;
            }
        }
        #endregion
        
        #region HgPoker2 = 45(optional, BufferType.Int32, 0)
        public bool HasHgPoker2 {get; private set;}
        private int hgPoker2;
        public int HgPoker2 {
            get {
                return hgPoker2;
            }
            set
            {
                HasHgPoker2 = true;
                hgPoker2 = value;
            }
        }
        #endregion
        
        #region HgDest2 = 46(optional, BufferType.Int32, 0)
        public bool HasHgDest2 {get; private set;}
        private int hgDest2;
        public int HgDest2 {
            get {
                return hgDest2;
            }
            set
            {
                HasHgDest2 = true;
                hgDest2 = value;
            }
        }
        #endregion
        
        #region Fanbei = 51(optional, BufferType.Int32, 0)
        /// <summary>
        /// Field 51 is the highest number here and the last one written and printed.
        /// </summary>
        public bool HasFanbei {get; private set;}
        private int fanbei;
        public int Fanbei {
            get {
                return fanbei;
            }
            set
            {
                HasFanbei = true;
                fanbei = value;
            }
        }
        #endregion
		
        /// <summary>
        /// Builds a fresh writer on each call and writes fields in ascending field-number order,
        /// which is the same order in which ParseFrom lists them.
        /// </summary>
        public byte[] GetProtoBufferBytes()
        {
            ProtoBufferWriter pbWriter = new ProtoBufferWriter();
            // Fields 1, 3, 4 and 6 to 9 skip any flag test: they are written on every call, as 0
            // when never assigned.
            pbWriter.Write(1, ChupaiKeyOwnerSeat);
            // Reference-typed fields and public-flag fields are written only when their flag is
            // set. A field that never got a non-null value is absent from the bytes rather than
            // encoded as an empty value.
            if (HasChupaiKey)
            {
                pbWriter.Write(2, ChupaiKey);
            }
            pbWriter.Write(3, LeftTime);
            pbWriter.Write(4, MustChupai);
            if (HasMyPokers)
            {
                pbWriter.Write(5, MyPokers);
            }
            pbWriter.Write(6, LeftCount1);
            pbWriter.Write(7, LeftCount2);
            pbWriter.Write(8, LeftCount3);
            pbWriter.Write(9, LeftCount4);
            // The nested PokerPattern object itself is handed to the writer. On the read side the
            // same field arrives as a byte array, which ParseFrom decodes into a new PokerPattern.
            if (HasLastChupai1)
            {
                pbWriter.Write(10, LastChupai1);
            }
            if (HasLastChupai2)
            {
                pbWriter.Write(11, LastChupai2);
            }
            if (HasLastChupai3)
            {
                pbWriter.Write(12, LastChupai3);
            }
            if (HasLastChupai4)
            {
                pbWriter.Write(13, LastChupai4);
            }
            if (HasPeriod)
            {
                pbWriter.Write(21, Period);
            }
            if (HasWinLevel)
            {
                pbWriter.Write(22, WinLevel);
            }
            if (HasJgSeat1)
            {
                pbWriter.Write(31, JgSeat1);
            }
            if (HasJgPoker1)
            {
                pbWriter.Write(32, JgPoker1);
            }
            if (HasJgDest1)
            {
                pbWriter.Write(33, JgDest1);
            }
            if (HasJgSeat2)
            {
                pbWriter.Write(34, JgSeat2);
            }
            if (HasJgPoker2)
            {
                pbWriter.Write(35, JgPoker2);
            }
            if (HasJgDest2)
            {
                pbWriter.Write(36, JgDest2);
            }
            if (HasHgSeat1)
            {
                pbWriter.Write(41, HgSeat1);
            }
            if (HasHgPoker1)
            {
                pbWriter.Write(42, HgPoker1);
            }
            if (HasHgDest1)
            {
                pbWriter.Write(43, HgDest1);
            }
            if (HasHgSeat2)
            {
                pbWriter.Write(44, HgSeat2);
            }
            if (HasHgPoker2)
            {
                pbWriter.Write(45, HgPoker2);
            }
            if (HasHgDest2)
            {
                pbWriter.Write(46, HgDest2);
            }
            if (HasFanbei)
            {
                pbWriter.Write(51, Fanbei);
            }
            // Returns whatever bytes the writer has accumulated. Nothing is cached, so each call
            // reflects the current field values.
            return pbWriter.GetProtoBufferBytes();
        }

        /// <summary>
        /// Parses the whole array, from offset 0 through its length, by delegating to the windowed
        /// overload.
        /// </summary>
        public void ParseFrom(byte[] buffer)
        {
            ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Decodes into this instance without clearing it first. Fields absent from the buffer keep
        /// the values and flags they already had, so parsing into a fresh instance is what gives a
        /// clean result.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size)
        {
            // A null buffer leaves the object untouched instead of reaching the reader.
            if (buffer == null)
                return;

            // Only the window that starts at offset and runs for size bytes is handed to the
            // reader.
            var reader = new ProtoBufferReader(buffer, offset, size);
            // Items are applied in the order the reader yields them. If a field number occurs
            // twice, the later item overwrites the earlier one, because each case simply assigns.
            foreach (var item in reader.ProtoBufferObjs)
            {
                switch (item.FieldNumber)
                {
                    case 1:
                        // Every assignment goes through the public setter, which is what raises
                        // the matching Has flag. The (int) cast unboxes, so it only succeeds when
                        // the reader produced a boxed int for this field; any other boxed type
                        // throws InvalidCastException.
                        ChupaiKeyOwnerSeat = (int)item.Value;
                        break;
                    case 2:
                        // A null from the reader would hit the setter's null check and leave
                        // ChupaiKey and its flag unchanged.
                        ChupaiKey = (string)item.Value;
                        break;
                    case 3:
                        LeftTime = (int)item.Value;
                        break;
                    case 4:
                        MustChupai = (int)item.Value;
                        break;
                    case 5:
                        // The decoded array is stored by reference, not copied.
                        MyPokers = (byte[])item.Value;
                        break;
                    case 6:
                        LeftCount1 = (int)item.Value;
                        break;
                    case 7:
                        LeftCount2 = (int)item.Value;
                        break;
                    case 8:
                        LeftCount3 = (int)item.Value;
                        break;
                    case 9:
                        LeftCount4 = (int)item.Value;
                        break;
                    case 10:
                        // A new PokerPattern is created for every occurrence and replaces any
                        // previous object. The setter raises HasLastChupai1 before the nested
                        // bytes are parsed into it.
                        LastChupai1 = new PokerPattern();
                        // The nested value must be a byte array. Its contents are decoded by
                        // PokerPattern.ParseFrom, so a field missing from those bytes keeps that
                        // pattern's defaults.
                        LastChupai1.ParseFrom((byte[])item.Value);
                        break;
                    case 11:
                        LastChupai2 = new PokerPattern();
                        LastChupai2.ParseFrom((byte[])item.Value);
                        break;
                    case 12:
                        LastChupai3 = new PokerPattern();
                        LastChupai3.ParseFrom((byte[])item.Value);
                        break;
                    case 13:
                        LastChupai4 = new PokerPattern();
                        LastChupai4.ParseFrom((byte[])item.Value);
                        break;
                    case 21:
                        Period = (int)item.Value;
                        break;
                    case 22:
                        WinLevel = (int)item.Value;
                        break;
                    case 31:
                        JgSeat1 = (int)item.Value;
                        break;
                    case 32:
                        JgPoker1 = (int)item.Value;
                        break;
                    case 33:
                        JgDest1 = (int)item.Value;
                        break;
                    case 34:
                        JgSeat2 = (int)item.Value;
                        break;
                    case 35:
                        JgPoker2 = (int)item.Value;
                        break;
                    case 36:
                        JgDest2 = (int)item.Value;
                        break;
                    case 41:
                        HgSeat1 = (int)item.Value;
                        break;
                    case 42:
                        HgPoker1 = (int)item.Value;
                        break;
                    case 43:
                        HgDest1 = (int)item.Value;
                        break;
                    case 44:
                        HgSeat2 = (int)item.Value;
                        break;
                    case 45:
                        HgPoker2 = (int)item.Value;
                        break;
                    case 46:
                        HgDest2 = (int)item.Value;
                        break;
                    case 51:
                        Fanbei = (int)item.Value;
                        break;
                    // Field numbers this class does not define are skipped without error.
                    default:
                        break;
                }
            }
        }
		
        /// <summary>
        /// Builds a brace-wrapped debug string of comma-separated "name : value" pairs in
        /// serialization order. The always-written ints always appear; the flagged fields appear
        /// only when set. For example, a fresh instance with Period = 2 prints {ChupaiKeyOwnerSeat
        /// : 0,LeftTime : 0,MustChupai : 0,LeftCount1 : 0,LeftCount2 : 0,LeftCount3 : 0,LeftCount4
        /// : 0,Period : 2,}.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append("ChupaiKeyOwnerSeat : " + ChupaiKeyOwnerSeat + ",");
            if (HasChupaiKey)
            {
                sb.Append("ChupaiKey : " + ChupaiKey + ",");
            }
            sb.Append("LeftTime : " + LeftTime + ",");
            sb.Append("MustChupai : " + MustChupai + ",");
            if (HasMyPokers)
            {
                sb.Append("MyPokers : " + MyPokers + ",");
            }
            sb.Append("LeftCount1 : " + LeftCount1 + ",");
            sb.Append("LeftCount2 : " + LeftCount2 + ",");
            sb.Append("LeftCount3 : " + LeftCount3 + ",");
            sb.Append("LeftCount4 : " + LeftCount4 + ",");
            if (HasLastChupai1)
            {
                // String concatenation renders the PokerPattern through its own ToString override.
                sb.Append("LastChupai1 : " + LastChupai1 + ",");
            }
            if (HasLastChupai2)
            {
                sb.Append("LastChupai2 : " + LastChupai2 + ",");
            }
            if (HasLastChupai3)
            {
                sb.Append("LastChupai3 : " + LastChupai3 + ",");
            }
            if (HasLastChupai4)
            {
                sb.Append("LastChupai4 : " + LastChupai4 + ",");
            }
            if (HasPeriod)
            {
                sb.Append("Period : " + Period + ",");
            }
            if (HasWinLevel)
            {
                sb.Append("WinLevel : " + WinLevel + ",");
            }
            if (HasJgSeat1)
            {
                sb.Append("JgSeat1 : " + JgSeat1 + ",");
            }
            if (HasJgPoker1)
            {
                sb.Append("JgPoker1 : " + JgPoker1 + ",");
            }
            if (HasJgDest1)
            {
                sb.Append("JgDest1 : " + JgDest1 + ",");
            }
            if (HasJgSeat2)
            {
                sb.Append("JgSeat2 : " + JgSeat2 + ",");
            }
            if (HasJgPoker2)
            {
                sb.Append("JgPoker2 : " + JgPoker2 + ",");
            }
            if (HasJgDest2)
            {
                sb.Append("JgDest2 : " + JgDest2 + ",");
            }
            if (HasHgSeat1)
            {
                sb.Append("HgSeat1 : " + HgSeat1 + ",");
            }
            if (HasHgPoker1)
            {
                sb.Append("HgPoker1 : " + HgPoker1 + ",");
            }
            if (HasHgDest1)
            {
                sb.Append("HgDest1 : " + HgDest1 + ",");
            }
            if (HasHgSeat2)
            {
                sb.Append("HgSeat2 : " + HgSeat2 + ",");
            }
            if (HasHgPoker2)
            {
                sb.Append("HgPoker2 : " + HgPoker2 + ",");
            }
            if (HasHgDest2)
            {
                sb.Append("HgDest2 : " + HgDest2 + ",");
            }
            if (HasFanbei)
            {
                // Fanbei is the only entry appended without a trailing comma. When it is absent,
                // the comma of the last appended entry stays before the closing brace, as in the
                // example above.
                sb.Append("Fanbei : " + Fanbei);
            }
            sb.Append("}");
            return sb.ToString();
        }
    }
    #endregion
}
