/*
 * Defines message classes that each turn their fields into protocol-buffer bytes through
 * ProtoBufferWriter and rebuild themselves from bytes through ProtoBufferReader. Every field has a
 * fixed field number, and sender and receiver must agree on it, because GetProtoBufferBytes writes
 * by number and ParseFrom switches on obj.FieldNumber. Property setters turn on a per-field Has
 * flag when they accept a value, and those flags decide which optional fields are written and
 * which appear in ToString. Nested messages and list entries travel as byte arrays, and a fresh
 * instance of the nested type parses each one through its own ParseFrom.
 */
using ProtoBuffer;
using System;
using System.Collections.Generic;
using System.Text;
namespace Assets.Scripts.Communication.Proto {
/// <summary>
/// Field 1 (Result) is handed to the writer on every call, while fields 2 to 6 are written only
/// when their Has flag is true; a setter raises its flag the first time it accepts a value.
/// </summary>
public class SFriendDetailResult : ISendable, IReceiveable {
public SFriendDetailResult() {
}
/// <summary>
/// Chains to the parameterless constructor first; passing null leaves Result null and its flag
/// false, because the setter drops null.
/// </summary>
public SFriendDetailResult(MsgResult result):this()
{
this.Result = result;

}
        /// <summary>
        /// This flag is private and is not consulted when writing, so field 1 goes to the writer
        /// whether or not a result was ever assigned.
        /// </summary>
        private bool HasResult { get; set; }
        private MsgResult result;
        public MsgResult Result
        {
            get { return result; }
            // A null assignment is ignored, so Result cannot be cleared through this setter and
            // its flag never returns to false.
            set {
                if (value != null) {
                    this.HasResult = true; result = value;
                }
            }
        }
        
        /// <summary>
        /// Reference-type flags like this one become true only on a non-null assignment and then
        /// stay true for the object's lifetime.
        /// </summary>
        public bool HasUserbase { get; private set; }
        private UserBase userbase;
        public UserBase Userbase
        {
            get { return userbase; }
            set {
                if (value != null) {
                    this.HasUserbase = true; userbase = value;
                }
            }
        }
        
        public bool HasTraceRoomId { get; private set; }
        private long traceRoomId;
        public long TraceRoomId
        {
            get { return traceRoomId; }
            // Value-type setters mark the field present for any value, including 0; after
            // TraceRoomId = 0, GetProtoBufferBytes still emits field 3 carrying 0.
            set { this.HasTraceRoomId = true; traceRoomId = value; }
        }
        
        public bool HasTraceTableId { get; private set; }
        private long traceTableId;
        public long TraceTableId
        {
            get { return traceTableId; }
            set { this.HasTraceTableId = true; traceTableId = value; }
        }
        
        public bool HasState { get; private set; }
        private int state;
        public int State
        {
            get { return state; }
            set { this.HasState = true; state = value; }
        }
        
        public bool HasTimestamp { get; private set; }
        private long timestamp;
        public long Timestamp
        {
            get { return timestamp; }
            set { this.HasTimestamp = true; timestamp = value; }
        }
        
        /// <summary>
        /// Fields are written in ascending number order, but the receiving ParseFrom matches them
        /// by number, so their order in the buffer does not matter to it.
        /// </summary>
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            // No flag check here: if Result was never set, a null reference reaches the writer,
            // and what it emits for that is up to ProtoBufferWriter.
            protoWriter.Write(1, this.Result);

            if (this.HasUserbase) {
                protoWriter.Write(2, this.Userbase);

            }

            if (this.HasTraceRoomId) {
                protoWriter.Write(3, this.TraceRoomId);

            }

            if (this.HasTraceTableId) {
                protoWriter.Write(4, this.TraceTableId);

            }

            if (this.HasState) {
                protoWriter.Write(5, this.State);

            }

            if (this.HasTimestamp) {
                protoWriter.Write(6, this.Timestamp);

            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        /// <summary>
        /// Parses the whole array by passing offset 0 and the array's full length to the
        /// three-argument overload.
        /// </summary>
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Fills this instance in place: fields absent from the buffer keep their current values
        /// and Has flags can only go from false to true, so parsing into a reused object merges the
        /// two messages instead of replacing the old one.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            // The reader is built over the slice starting at offset and spanning size bytes, and
            // exposes it as ProtoBufferObjs, each holding a field number and a boxed value.
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            // When a field number appears twice, the later record overwrites the earlier one,
            // because each case assigns rather than accumulates.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        // A nested message arrives as raw bytes; a new MsgResult replaces any
                        // previous Result object and is then filled from those bytes.
                        this.Result = new MsgResult();
                        this.Result.ParseFrom((byte[])obj.Value);
                        break;
                    case 2: 
                        this.Userbase = new UserBase();
                        this.Userbase.ParseFrom((byte[])obj.Value);
                        break;
                    case 3: 
                        // Unboxing with (long) needs the boxed value to be exactly a long; a boxed
                        // int would throw InvalidCastException, so the reader's decoded type for
                        // field 3 must match.
                        this.TraceRoomId = (long)obj.Value;
                        break;
                    case 4: 
                        this.TraceTableId = (long)obj.Value;
                        break;
                    case 5: 
                        // State is unboxed as int while the other numeric fields here use long, so
                        // the reader has to produce a boxed int for field 5.
                        this.State = (int)obj.Value;
                        break;
                    case 6: 
                        this.Timestamp = (long)obj.Value;
                        break;
                    // Unrecognised field numbers are skipped, so a buffer carrying extra fields
                    // still parses the known ones.
                    default: 
                        break;
                }
            }
        }

        /// <summary>
        /// Builds debug text such as {Result : R,State : 2,}; Result always appears, optional
        /// fields only when flagged, nested objects print through their own ToString, and a null
        /// Result leaves nothing after its label.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            if(this.HasUserbase) {
                 stringBuilder.Append("Userbase : " + this.Userbase + ",");
            }
            if(this.HasTraceRoomId) {
                 stringBuilder.Append("TraceRoomId : " + this.TraceRoomId + ",");
            }
            if(this.HasTraceTableId) {
                 stringBuilder.Append("TraceTableId : " + this.TraceTableId + ",");
            }
            if(this.HasState) {
                 stringBuilder.Append("State : " + this.State + ",");
            }
            if(this.HasTimestamp) {
                 // Timestamp is the only entry without a trailing comma, so when it is absent the
                 // text ends with the previous entry's comma before the brace.
                 stringBuilder.Append("Timestamp : " + this.Timestamp);
            }
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Pairs a result with repeated field 2, a list of FriendInfo entries; the list has no presence
/// flag, so an empty list simply adds no field-2 records.
/// </summary>
public class SFriendListResult : ISendable, IReceiveable {
public SFriendListResult() {
// Allocating the list here, together with the setter's null guard, keeps InfoList non-null, which
// the write loop, the parse Add and ToString all rely on.
InfoList = new List<FriendInfo>();

}
/// <summary>
/// this() runs first so the list already exists before Result is assigned.
/// </summary>
public SFriendListResult(MsgResult result):this()
{
this.Result = result;

}
        private bool HasResult { get; set; }
        private MsgResult result;
        public MsgResult Result
        {
            get { return result; }
            set {
                if (value != null) {
                    this.HasResult = true; result = value;
                }
            }
        }
        
        private List<FriendInfo> infoList;
        public List<FriendInfo> InfoList
        {
            get { return infoList; }
            // Assigning a list stores the caller's reference, so later changes to that list show
            // up here; null is ignored and the old list stays.
            set { if (value != null) { infoList = value; } }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            protoWriter.Write(1, this.Result);

            // Each entry becomes its own field-2 record in list order; three friends produce three
            // field-2 records after field 1.
            foreach (FriendInfo _item in this.InfoList) {
                protoWriter.Write(2, _item);
            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Entries are appended to the existing InfoList, so parsing into an object that already
        /// holds entries adds to them instead of replacing them.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        this.Result = new MsgResult();
                        this.Result.ParseFrom((byte[])obj.Value);
                        break;
                    case 2: 
                        // Every field-2 record is parsed into a separate FriendInfo, and list
                        // order follows the order of the records in the buffer.
                        FriendInfo _infoList = new FriendInfo();
                        _infoList.ParseFrom((byte[])obj.Value);
                        this.InfoList.Add(_infoList);
                        break;
                    default: 
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            stringBuilder.Append("InfoList : [");
            // Commas go between entries only: for entries A, B, C the output is [A,B,C], and an
            // empty list prints [].
            for(int i=0; i<this.InfoList.Count; ++i) {
                if(i == this.InfoList.Count - 1) {
                    stringBuilder.Append(this.InfoList[i]);
                }
                else {
                    stringBuilder.Append(this.InfoList[i] + ",");
                }
            }
            stringBuilder.Append("]");
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Both names are sent every time: GetProtoBufferBytes writes fields 1 and 2 with no flag check,
/// and their flags are private.
/// </summary>
public class SFriendRemovedToReceiver : ISendable, IReceiveable {
public SFriendRemovedToReceiver() {
}
/// <summary>
/// A null argument leaves the matching field null, because both setters ignore null.
/// </summary>
public SFriendRemovedToReceiver(string removerUsername,string removerNickname):this()
{
this.RemoverUsername = removerUsername;
this.RemoverNickname = removerNickname;

}
        private bool HasRemoverUsername { get; set; }
        private string removerUsername;
        public string RemoverUsername
        {
            get { return removerUsername; }
            set {
                if (value != null) {
                    this.HasRemoverUsername = true; removerUsername = value;
                }
            }
        }
        
        private bool HasRemoverNickname { get; set; }
        private string removerNickname;
        public string RemoverNickname
        {
            get { return removerNickname; }
            set {
                if (value != null) {
                    this.HasRemoverNickname = true; removerNickname = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            // Both strings reach the writer whether or not they were set; handling of a null
            // string is up to ProtoBufferWriter.
            protoWriter.Write(1, this.RemoverUsername);
            protoWriter.Write(2, this.RemoverNickname);

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            // Fields 1 and 2 are unboxed as strings; if a number repeats, the last value wins.
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        this.RemoverUsername = (string)obj.Value;
                        break;
                    case 2: 
                        this.RemoverNickname = (string)obj.Value;
                        break;
                    default: 
                        break;
                }
            }
        }

        /// <summary>
        /// Both fields always print; a null name leaves its label followed by nothing.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("RemoverUsername : " + this.RemoverUsername + ",");
            stringBuilder.Append("RemoverNickname : " + this.RemoverNickname);
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Unlike the friend messages, Result here is a plain int, and the mails travel as repeated field
/// 2.
/// </summary>
public class SMailBox : ISendable, IReceiveable {
public SMailBox() {
// The list is created here and the setter rejects null, so MailListList stays non-null for
// writing, parsing and printing.
MailListList = new List<Mail>();

}
public SMailBox(int result):this()
{
this.Result = result;

}
        private bool HasResult { get; set; }
        private int result;
        public int Result
        {
            get { return result; }
            // Any int, including 0, marks Result present; field 1 is written regardless of the
            // flag.
            set { this.HasResult = true; result = value; }
        }
        
        private List<Mail> mailListList;
        public List<Mail> MailListList
        {
            get { return mailListList; }
            set { if (value != null) { mailListList = value; } }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            // An int result that was never assigned is still handed to the writer, as its default
            // value 0.
            protoWriter.Write(1, this.Result);

            // Every mail becomes its own field-2 record; an empty list writes no field-2 records,
            // leaving only field 1.
            foreach (Mail _item in this.MailListList) {
                protoWriter.Write(2, _item);
            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Parsed mails are appended to the current list, so a reused instance accumulates mails
        /// across calls.
        /// </summary>
        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        // The (int) unbox requires the reader to decode field 1 as a boxed int;
                        // any other boxed type throws InvalidCastException.
                        this.Result = (int)obj.Value;
                        break;
                    case 2: 
                        // Each field-2 record yields a separate Mail parsed from that record's
                        // bytes.
                        Mail _mailListList = new Mail();
                        _mailListList.ParseFrom((byte[])obj.Value);
                        this.MailListList.Add(_mailListList);
                        break;
                    default: 
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            stringBuilder.Append("MailListList : [");
            // Same join as the friend list: for two mails A and B the text is MailListList :
            // [A,B], and none gives [].
            for(int i=0; i<this.MailListList.Count; ++i) {
                if(i == this.MailListList.Count - 1) {
                    stringBuilder.Append(this.MailListList[i]);
                }
                else {
                    stringBuilder.Append(this.MailListList[i] + ",");
                }
            }
            stringBuilder.Append("]");
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Pairs an int result with one optional Mail under field 2, written only after a non-null Mail has
/// been assigned.
/// </summary>
public class SMailDetail : ISendable, IReceiveable {
public SMailDetail() {
}
public SMailDetail(int result):this()
{
this.Result = result;

}
        private bool HasResult { get; set; }
        private int result;
        public int Result
        {
            get { return result; }
            set { this.HasResult = true; result = value; }
        }
        
        public bool HasMail { get; private set; }
        private Mail mail;
        public Mail Mail
        {
            get { return mail; }
            set {
                if (value != null) {
                    this.HasMail = true; mail = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            // The result goes to the writer unconditionally, as 0 when never set.
            protoWriter.Write(1, this.Result);

            if (this.HasMail) {
                protoWriter.Write(2, this.Mail);

            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        this.Result = (int)obj.Value;
                        break;
                    case 2: 
                        // Field 2 always installs a new Mail, so any Mail reference taken from
                        // this object earlier no longer belongs to it.
                        this.Mail = new Mail();
                        this.Mail.ParseFrom((byte[])obj.Value);
                        break;
                    default: 
                        break;
                }
            }
        }

        /// <summary>
        /// With no Mail this prints {Result : 3,}, keeping the comma that follows Result.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            if(this.HasMail) {
                 stringBuilder.Append("Mail : " + this.Mail);
            }
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Wraps a single FriendInfo as field 1; its flag is private and the field is written with no
/// check.
/// </summary>
public class SNewFriend : ISendable, IReceiveable {
public SNewFriend() {
}
public SNewFriend(FriendInfo newFriend):this()
{
this.NewFriend = newFriend;

}
        private bool HasNewFriend { get; set; }
        private FriendInfo newFriend;
        public FriendInfo NewFriend
        {
            get { return newFriend; }
            set {
                if (value != null) {
                    this.HasNewFriend = true; newFriend = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            // A never-assigned NewFriend reaches the writer as null; what is emitted then is up to
            // ProtoBufferWriter.
            protoWriter.Write(1, this.NewFriend);

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        // A new FriendInfo replaces any previous one and is filled from the
                        // field's bytes.
                        this.NewFriend = new FriendInfo();
                        this.NewFriend.ParseFrom((byte[])obj.Value);
                        break;
                    default: 
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            // A null NewFriend prints as {NewFriend : }.
            stringBuilder.Append("NewFriend : " + this.NewFriend);
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// An int result (field 1) with two optional fields: a Description string (2) and a nested Gift
/// (3).
/// </summary>
public class SPromtCodeResult : ISendable, IReceiveable {
public SPromtCodeResult() {
}
public SPromtCodeResult(int result):this()
{
this.Result = result;

}
        private bool HasResult { get; set; }
        private int result;
        public int Result
        {
            get { return result; }
            // Setting any int, 0 included, marks the result present.
            set { this.HasResult = true; result = value; }
        }
        
        public bool HasDescription { get; private set; }
        private string description;
        public string Description
        {
            get { return description; }
            set {
                if (value != null) {
                    this.HasDescription = true; description = value;
                }
            }
        }
        
        public bool HasGift { get; private set; }
        private Gift gift;
        public Gift Gift
        {
            get { return gift; }
            set {
                if (value != null) {
                    this.HasGift = true; gift = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            protoWriter.Write(1, this.Result);

            // Description is written only after a non-null string has been assigned; an empty
            // string counts as assigned.
            if (this.HasDescription) {
                protoWriter.Write(2, this.Description);

            }

            if (this.HasGift) {
                protoWriter.Write(3, this.Gift);

            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        this.Result = (int)obj.Value;
                        break;
                    case 2: 
                        this.Description = (string)obj.Value;
                        break;
                    case 3: 
                        // A new Gift is created and filled from field 3's bytes, replacing any
                        // earlier Gift.
                        this.Gift = new Gift();
                        this.Gift.ParseFrom((byte[])obj.Value);
                        break;
                    default: 
                        break;
                }
            }
        }

        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            if(this.HasDescription) {
                 // When Gift is absent, the comma after Description remains before the closing
                 // brace.
                 stringBuilder.Append("Description : " + this.Description + ",");
            }
            if(this.HasGift) {
                 stringBuilder.Append("Gift : " + this.Gift);
            }
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Result (1) is always written; FriendUsername (2) and FriendNickname (3) only after a non-null
/// value was assigned to them.
/// </summary>
public class SRemoveFriendResultToSender : ISendable, IReceiveable {
public SRemoveFriendResultToSender() {
}
/// <summary>
/// this() runs first; a null result leaves Result unset, since the setter ignores null.
/// </summary>
public SRemoveFriendResultToSender(MsgResult result):this()
{
this.Result = result;

}
        private bool HasResult { get; set; }
        private MsgResult result;
        public MsgResult Result
        {
            get { return result; }
            set {
                if (value != null) {
                    this.HasResult = true; result = value;
                }
            }
        }
        
        public bool HasFriendUsername { get; private set; }
        private string friendUsername;
        public string FriendUsername
        {
            get { return friendUsername; }
            set {
                if (value != null) {
                    this.HasFriendUsername = true; friendUsername = value;
                }
            }
        }
        
        public bool HasFriendNickname { get; private set; }
        private string friendNickname;
        public string FriendNickname
        {
            get { return friendNickname; }
            set {
                if (value != null) {
                    this.HasFriendNickname = true; friendNickname = value;
                }
            }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            // Field 1 reaches the writer even when Result is null; only the two name fields are
            // guarded by flags.
            protoWriter.Write(1, this.Result);

            if (this.HasFriendUsername) {
                protoWriter.Write(2, this.FriendUsername);

            }

            if (this.HasFriendNickname) {
                protoWriter.Write(3, this.FriendNickname);

            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        // A fresh MsgResult replaces any previous one before parsing field 1's
                        // bytes.
                        this.Result = new MsgResult();
                        this.Result.ParseFrom((byte[])obj.Value);
                        break;
                    case 2: 
                        this.FriendUsername = (string)obj.Value;
                        break;
                    case 3: 
                        this.FriendNickname = (string)obj.Value;
                        break;
                    default: 
                        break;
                }
            }
        }

        /// <summary>
        /// Prints only the names that were assigned; without FriendNickname the username entry's
        /// comma stays before the brace.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            if(this.HasFriendUsername) {
                 stringBuilder.Append("FriendUsername : " + this.FriendUsername + ",");
            }
            if(this.HasFriendNickname) {
                 stringBuilder.Append("FriendNickname : " + this.FriendNickname);
            }
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Result and Content are sent on every call as fields 1 and 2; ToUsername, Timestamp and
/// ChatChannel (3 to 5) are written only when flagged.
/// </summary>
public class STextMsgResult : ISendable, IReceiveable {
public STextMsgResult() {
}
/// <summary>
/// Sets the two fields that are always written; null arguments leave them null, since the setters
/// drop null.
/// </summary>
public STextMsgResult(MsgResult result,string content):this()
{
this.Result = result;
this.Content = content;

}
        private bool HasResult { get; set; }
        private MsgResult result;
        public MsgResult Result
        {
            get { return result; }
            set {
                if (value != null) {
                    this.HasResult = true; result = value;
                }
            }
        }
        
        private bool HasContent { get; set; }
        private string content;
        public string Content
        {
            get { return content; }
            set {
                if (value != null) {
                    this.HasContent = true; content = value;
                }
            }
        }
        
        public bool HasToUsername { get; private set; }
        private string toUsername;
        public string ToUsername
        {
            get { return toUsername; }
            set {
                if (value != null) {
                    this.HasToUsername = true; toUsername = value;
                }
            }
        }
        
        public bool HasTimestamp { get; private set; }
        private long timestamp;
        public long Timestamp
        {
            get { return timestamp; }
            // Any long, including 0, marks the timestamp present and causes field 4 to be written.
            set { this.HasTimestamp = true; timestamp = value; }
        }
        
        public bool HasChatChannel { get; private set; }
        private ChatChannel chatChannel;
        public ChatChannel ChatChannel
        {
            get { return chatChannel; }
            // The enum setter flags the field for any value, including values that match no
            // ChatChannel member.
            set { this.HasChatChannel = true; chatChannel = value; }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            protoWriter.Write(1, this.Result);
            // Content is written with no flag check, so a null Content still reaches the writer.
            protoWriter.Write(2, this.Content);

            if (this.HasToUsername) {
                protoWriter.Write(3, this.ToUsername);

            }

            if (this.HasTimestamp) {
                protoWriter.Write(4, this.Timestamp);

            }

            if (this.HasChatChannel) {
                // The enum travels as its underlying int value.
                protoWriter.Write(5, (int)this.ChatChannel);

            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        this.Result = new MsgResult();
                        this.Result.ParseFrom((byte[])obj.Value);
                        break;
                    case 2: 
                        this.Content = (string)obj.Value;
                        break;
                    case 3: 
                        this.ToUsername = (string)obj.Value;
                        break;
                    case 4: 
                        this.Timestamp = (long)obj.Value;
                        break;
                    case 5: 
                        // Unboxes to int first, then converts to ChatChannel; C# enum casts do not
                        // check definedness, so an unknown number is stored as-is.
                        this.ChatChannel = (ChatChannel)(int)obj.Value;
                        break;
                    default: 
                        break;
                }
            }
        }

        /// <summary>
        /// Result and Content always print; ChatChannel prints by member name when defined,
        /// otherwise as its number.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            stringBuilder.Append("Content : " + this.Content + ",");
            if(this.HasToUsername) {
                 stringBuilder.Append("ToUsername : " + this.ToUsername + ",");
            }
            if(this.HasTimestamp) {
                 stringBuilder.Append("Timestamp : " + this.Timestamp + ",");
            }
            if(this.HasChatChannel) {
                 stringBuilder.Append("ChatChannel : " + this.ChatChannel);
            }
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Int result (1) plus optional SpeakerLeftCount (2), ToUsername (3) and ChatChannel (4).
/// </summary>
public class SVoiceResult : ISendable, IReceiveable {
public SVoiceResult() {
}
public SVoiceResult(int result):this()
{
this.Result = result;

}
        private bool HasResult { get; set; }
        private int result;
        public int Result
        {
            get { return result; }
            set { this.HasResult = true; result = value; }
        }
        
        public bool HasSpeakerLeftCount { get; private set; }
        private int speakerLeftCount;
        public int SpeakerLeftCount
        {
            get { return speakerLeftCount; }
            // Setting 0 still flags the count, so a count of zero is written as field 2 rather
            // than being left out.
            set { this.HasSpeakerLeftCount = true; speakerLeftCount = value; }
        }
        
        public bool HasToUsername { get; private set; }
        private string toUsername;
        public string ToUsername
        {
            get { return toUsername; }
            set {
                if (value != null) {
                    this.HasToUsername = true; toUsername = value;
                }
            }
        }
        
        public bool HasChatChannel { get; private set; }
        private ChatChannel chatChannel;
        public ChatChannel ChatChannel
        {
            get { return chatChannel; }
            set { this.HasChatChannel = true; chatChannel = value; }
        }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            // Result is written on every call; the three optional fields follow only when their
            // flags are true.
            protoWriter.Write(1, this.Result);

            if (this.HasSpeakerLeftCount) {
                protoWriter.Write(2, this.SpeakerLeftCount);

            }

            if (this.HasToUsername) {
                protoWriter.Write(3, this.ToUsername);

            }

            if (this.HasChatChannel) {
                // Sent as the enum's underlying int, matching the (int) unbox in ParseFrom.
                protoWriter.Write(4, (int)this.ChatChannel);

            }

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        this.Result = (int)obj.Value;
                        break;
                    case 2: 
                        this.SpeakerLeftCount = (int)obj.Value;
                        break;
                    case 3: 
                        this.ToUsername = (string)obj.Value;
                        break;
                    case 4: 
                        // The boxed value must be an int before the enum conversion; undefined
                        // numbers are kept unchanged.
                        this.ChatChannel = (ChatChannel)(int)obj.Value;
                        break;
                    default: 
                        break;
                }
            }
        }

        /// <summary>
        /// With only Result and SpeakerLeftCount set the text is {Result : 0,SpeakerLeftCount :
        /// 5,}.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            if(this.HasSpeakerLeftCount) {
                 stringBuilder.Append("SpeakerLeftCount : " + this.SpeakerLeftCount + ",");
            }
            if(this.HasToUsername) {
                 stringBuilder.Append("ToUsername : " + this.ToUsername + ",");
            }
            if(this.HasChatChannel) {
                 stringBuilder.Append("ChatChannel : " + this.ChatChannel);
            }
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// Cname and Count are both written on every call as fields 1 and 2; their presence flags are
/// private.
/// </summary>
public class SaleCommodity : ISendable, IReceiveable {
public SaleCommodity() {
}
/// <summary>
/// this() runs first; a null cname leaves Cname unset while Count is always flagged.
/// </summary>
public SaleCommodity(string cname,int count):this()
{
this.Cname = cname;
this.Count = count;

}
        private bool HasCname {get; set;}
        
        private string cname;
        
        public string Cname
        {
            get { return cname; }
            set {
                if (value != null) {
                    this.HasCname = true; cname = value;
                }
            } }
        
        private bool HasCount {get; set;}
        
        private int count;
        
        public int Count
        {
            get { return count; }
            // Any int, 0 included, flags the count.
            set { this.HasCount = true; count = value; } }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            
            // A null Cname still reaches the writer; what it emits then is up to
            // ProtoBufferWriter.
            protoWriter.Write(1, this.Cname);
            protoWriter.Write(2, this.Count);
            
            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }
        
        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }
            
            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
            
            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                        
                    case 1: 
                        // Field 1 is unboxed as a string; a repeated record overwrites the earlier
                        // name.
                        this.Cname = (string)obj.Value;
                        break;
                        
                    case 2: 
                        // The reader must deliver field 2 as a boxed int, or the unbox throws
                        // InvalidCastException.
                        this.Count = (int)obj.Value;
                        break;
                        
                    default: 
                        break;
                }
            }
        }
        
        /// <summary>
        /// Both fields always print, e.g. {Cname : x,Count : 3}.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Cname : " + this.Cname + ",");
            stringBuilder.Append("Count : " + this.Count);
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
/// <summary>
/// On the wire come Result (1), then each ProfitList entry as repeated field 2, then Cname (3); two
/// currencies give four records in all.
/// </summary>
public class SaleCommodityResult : ISendable, IReceiveable {
public SaleCommodityResult() {
// Creating the list here, and the setter's null guard, keep ProfitList non-null for the write
// loop, parsing and ToString.
ProfitList = new List<Currency>();
}
/// <summary>
/// this() runs first so ProfitList exists before the other fields are set.
/// </summary>
public SaleCommodityResult(MsgResult result,string cname):this()
{
this.Result = result;
this.Cname = cname;

}
        private bool HasResult { get; set; }
        private MsgResult result;
        public MsgResult Result
        {
            get { return result; }
            set {
                if (value != null) {
                    this.HasResult = true; result = value;
                }
            }
        }
        
        private List<Currency> profitList;
        public List<Currency> ProfitList
        {
            get { return profitList; }
            set { if (value != null) { profitList = value; } }
        }
        
        private bool HasCname {get; set;}
        
        private string cname;
        
        public string Cname
        {
            get { return cname; }
            set {
                if (value != null) {
                    this.HasCname = true; cname = value;
                }
            } }
        
        public byte[] GetProtoBufferBytes() {
            ProtoBufferWriter protoWriter = new ProtoBufferWriter();
            protoWriter.Write(1, this.Result);

            // Each Currency is a separate field-2 record; an empty list writes none, so field 3
            // follows field 1 directly.
            foreach (Currency _item in this.ProfitList) {
                protoWriter.Write(2, _item);
            }
            // Cname follows the list with no flag check.
            protoWriter.Write(3, this.Cname);

            return protoWriter.GetProtoBufferBytes();
        }
        
        public void ParseFrom(byte[] buffer) {
            this.ParseFrom(buffer, 0, buffer.Length);
        }

        public void ParseFrom(byte[] buffer, int offset, int size) {
            if (buffer == null) {
                return;
            }

            ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);

            foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
                switch(obj.FieldNumber) {
                    case 1: 
                        this.Result = new MsgResult();
                        this.Result.ParseFrom((byte[])obj.Value);
                        break;
                    case 2: 
                        // Parsed currencies are appended, so a reused instance keeps earlier
                        // entries.
                        Currency _profitList = new Currency();
                        _profitList.ParseFrom((byte[])obj.Value);
                        this.ProfitList.Add(_profitList);
                        break;
                    case 3: 
                        // A repeated field 3 overwrites the earlier name.
                        this.Cname = (string)obj.Value;
                        break;
                    default: 
                        break;
                }
            }
        }

        /// <summary>
        /// The list closes with "]," because Cname follows, e.g. {Result : R,ProfitList :
        /// [A,B],Cname : c}.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("{");
            
            stringBuilder.Append("Result : " + this.Result + ",");
            stringBuilder.Append("ProfitList : [");
            for(int i=0; i<this.ProfitList.Count; ++i) {
                if(i == this.ProfitList.Count - 1) {
                    stringBuilder.Append(this.ProfitList[i]);
                }
                else {
                    stringBuilder.Append(this.ProfitList[i] + ",");
                }
            }
            stringBuilder.Append("],");
            stringBuilder.Append("Cname : " + this.Cname);
            stringBuilder.Append("}");
            return stringBuilder.ToString();
        }
}
}
