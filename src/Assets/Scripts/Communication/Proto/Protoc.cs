/*
 * Defines protocol-buffer message classes for gifts, heartbeats, login, registration and hall
 * data; each one can turn itself into bytes and rebuild itself from bytes. Every class keeps
 * private backing fields plus Has flags that the property setters raise, and GetProtoBufferBytes
 * checks those flags to decide which optional fields reach the ProtoBufferWriter. ParseFrom walks
 * the field objects produced by a ProtoBufferReader, switches on the field number, and passes each
 * value back through the same setters, so parsed fields raise their flags too. Nested messages are
 * written as ISendable and read by constructing the child type and calling its own ParseFrom on
 * the field's byte array, which is how Gift, GiftResult, HLoginResult and HallData embed their
 * child messages.
 */
using ProtoBuffer;
using System.Text;

namespace Assets.Scripts.Communication.Proto
{


	/// <summary>
	/// 超级赠送礼包
	/// </summary>
	public class Gift : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Backing field for Exp; it reaches the wire only when HasExp is true, which the Exp
		/// setter raises on any assignment, including zero.
		/// </summary>
		private int exp;
		/// <summary>
		/// Storage for a repeated field. The constructor fills it with an empty list so the loops
		/// in GetProtoBufferBytes, ParseFrom and ToString can enumerate it without a null check.
		/// </summary>
		private System.Collections.Generic.List<BagItem> itemList;
		private string giftName;
		private System.Collections.Generic.List<Currency> currenyList;
	
		/// <summary>
		/// Creates both lists through the property setters; because those setters ignore null, the
		/// lists can only be replaced by other non-null lists afterwards.
		/// </summary>
		public Gift() {
			ItemList = new System.Collections.Generic.List<BagItem>();
			CurrenyList = new System.Collections.Generic.List<Currency>();
		}
	
	
		/// <summary>
		/// 超级赠送经验
		/// </summary>
		public bool HasExp{get; private set;}
		/// <summary>
		/// Any assignment marks the field present, so Exp = 0 still causes field 2 to be written
		/// with value 0, and nothing in this class resets HasExp to false.
		/// </summary>
		public int Exp { 
			get{ return this.exp; }
			set { 
				this.HasExp = true;
				this.exp = value; 
			}
		}
	
	
		/// <summary>
		/// 超级赠送道具
		/// </summary>
		public System.Collections.Generic.List<BagItem> ItemList { 
			get{ return this.itemList; }
			// A null assignment is ignored and the previous list is kept. Repeated fields have no
			// Has flag because an empty list already means nothing is sent.
			set { 
				if (value == null)
					return;
				this.itemList = value; 
			}
		}
	
	
		/// <summary>
		/// 超级赠送礼包名称
		/// </summary>
		public bool HasGiftName{get; private set;}
		public string GiftName { 
			get{ return this.giftName; }
			// Null returns before the flag is raised, so HasGiftName becomes true only once a
			// non-null string has been stored.
			set { 
				if (value == null)
					return;
				this.HasGiftName = true;
				this.giftName = value; 
			}
		}
	
	
		/// <summary>
		/// 超级赠送货币
		/// </summary>
		public System.Collections.Generic.List<Currency> CurrenyList { 
			get{ return this.currenyList; }
			set { 
				if (value == null)
					return;
				this.currenyList = value; 
			}
		}
	
		/// <summary>
		/// Emits fields in the order 2, 3, 5, 6. Scalars are written only when their Has flag is
		/// set, and each list element is written as one nested message under the list's field
		/// number, so three BagItems produce three field-3 entries and an empty list produces none.
		/// </summary>
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			if(this.HasExp)
				Writer.Write((int)2, (int)this.Exp);
			foreach (BagItem var in this.ItemList) {
				Writer.Write((int)3, (ISendable)var);
			}
			if(this.HasGiftName)
				Writer.Write((int)5, (string)this.GiftName);
			foreach (Currency var in this.CurrenyList) {
				Writer.Write((int)6, (ISendable)var);
			}
			return Writer.GetProtoBufferBytes();
		}
	
		/// <summary>
		/// Parses the whole array by delegating with offset 0 and the array's full length.
		/// </summary>
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		/// <summary>
		/// Reads the byte range from offset for size bytes and applies each decoded field through
		/// the property setters; a null buffer returns here with the object unchanged.
		/// </summary>
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			// Field numbers without a case fall to default and are skipped, so input carrying
			// extra fields still parses. For a scalar that appears twice, the later value wins.
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)2:
					// This unboxing cast needs the reader to have produced a boxed int for field
					// 2; a boxed value of any other type throws InvalidCastException.
					this.Exp = (int)obj.Value;
					break;
				case (int)3:
					// Each field-3 occurrence is decoded into a fresh BagItem and appended, so
					// entries accumulate in wire order. Parsing into an instance whose list
					// already holds items keeps those items ahead of the new ones.
					BagItem tempItemList = new BagItem();
					tempItemList.ParseFrom((byte[])obj.Value);
					this.ItemList.Add(tempItemList);
					break;
				case (int)5:
					this.GiftName = (string)obj.Value;
					break;
				case (int)6:
					Currency tempCurrenyList = new Currency();
					tempCurrenyList.ParseFrom((byte[])obj.Value);
					this.CurrenyList.Add(tempCurrenyList);
					break;
				default:
					break;
				}
			}
		}
	
		/// <summary>
		/// Builds a debug string such as {Exp : 10,ItemList : [a,b],GiftName : x,CurrenyList : []}.
		/// Optional scalars appear only when their Has flag is set, while both lists are always
		/// printed, even when empty.
		/// </summary>
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
	
			if(this.HasExp)
				strBuild.Append ("Exp : " + this.Exp + ",");
	
			strBuild.Append ("ItemList : [");
			for (int i=0; i< this.ItemList.Count; i++)
			{
				// The last element is appended without a trailing comma. For a two-item list the
				// loop appends "a," then "b", giving [a,b].
				if(i == this.ItemList.Count - 1)
					strBuild.Append(this.ItemList[i]);
				else
					strBuild.Append (this.ItemList[i] + ",");
			}
			strBuild.Append ("],");
			if(this.HasGiftName)
				strBuild.Append ("GiftName : " + this.GiftName + ",");
	
			strBuild.Append ("CurrenyList : [");
			for (int i=0; i< this.CurrenyList.Count; i++)
			{
				if(i == this.CurrenyList.Count - 1)
					strBuild.Append(this.CurrenyList[i]);
				else
					strBuild.Append (this.CurrenyList[i] + ",");
			}
			strBuild.Append ("]");
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}
    
	/// <summary>
	/// 赠送道具结果
	/// </summary>
	public class GiftResult : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Result is included unconditionally by GetProtoBufferBytes and ToString, so a GiftResult
		/// built with the parameterless constructor serializes field 1 with value 0.
		/// </summary>
		private int result;
		private Gift gift;
	
		public GiftResult() {
	
		}
	
		/// <summary>
		/// Sets Result through the property after the parameterless constructor runs; Gift stays
		/// null and HasGift false until one is assigned.
		/// </summary>
		public GiftResult(int result) : this() {
			this.Result = result;
		}
	
		private bool HasResult{get; set;}
	
	
		/// <summary>
		/// 操作结果
		/// </summary>
		public int Result { 
			get{ return this.result; }
			set { 
				this.HasResult = true;
				this.result = value; 
			}
		}
	
	
		/// <summary>
		/// 超级赠送道具
		/// </summary>
		public bool HasGift{get; private set;}
		public Gift Gift { 
			get{ return this.gift; }
			// Ignoring null keeps HasGift and a non-null stored gift in step. Once set, HasGift
			// has no path back to false.
			set { 
				if (value == null)
					return;
				this.HasGift = true;
				this.gift = value; 
			}
		}
	
		/// <summary>
		/// Field 1 is written every time. Field 2, the nested Gift, is written only after a gift
		/// has been assigned or parsed.
		/// </summary>
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			Writer.Write((int)1, (int)this.Result);
			if(this.HasGift)
				Writer.Write((int)2, (ISendable)this.Gift);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					this.Result = (int)obj.Value;
					break;
				case (int)2:
					// A fresh Gift replaces any previous one before parsing, so a second field-2
					// entry overwrites the first instead of merging into it.
					this.Gift = new Gift();
					this.Gift.ParseFrom((byte[])obj.Value);
					break;
				default:
					break;
				}
			}
		}
	
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
			// Result is printed even if it was never set. The Gift text comes from Gift.ToString
			// through string concatenation.
			strBuild.Append ("Result : " + this.Result + ",");
			if(this.HasGift)
				strBuild.Append ("Gift : " + this.Gift);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}

    
	/// <summary>
	/// 心跳请求
	/// </summary>
	public class HBReq : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Heartbeat payload holding one 64-bit timestamp on field 1, which is serialized and
		/// printed whether or not it was assigned.
		/// </summary>
		private long timestamp;
	
		public HBReq() {
	
		}
	
		public HBReq(long timestamp) : this() {
			this.Timestamp = timestamp;
		}
	
		private bool HasTimestamp{get; set;}
	
	
		/// <summary>
		/// 时间戳
		/// </summary>
		public long Timestamp { 
			get{ return this.timestamp; }
			set { 
				this.HasTimestamp = true;
				this.timestamp = value; 
			}
		}
	
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			// The long cast selects the writer's 64-bit overload; an instance that was never
			// assigned a timestamp still sends field 1 with 0.
			Writer.Write((int)1, (long)this.Timestamp);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					// Needs a boxed long from the reader; a boxed int here would make the unboxing
					// cast throw.
					this.Timestamp = (long)obj.Value;
					break;
				default:
					break;
				}
			}
		}
	
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
			strBuild.Append ("Timestamp : " + this.Timestamp);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}

    
	/// <summary>
	/// 心跳应答
	/// </summary>
	public class HBRes : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Same layout as HBReq: one 64-bit timestamp on field 1, written and printed whether or
		/// not it was set.
		/// </summary>
		private long timestamp;
	
		public HBRes() {
	
		}
	
		public HBRes(long timestamp) : this() {
			this.Timestamp = timestamp;
		}
	
		private bool HasTimestamp{get; set;}
	
	
		/// <summary>
		/// 时间戳
		/// </summary>
		public long Timestamp { 
			get{ return this.timestamp; }
			set { 
				this.HasTimestamp = true;
				this.timestamp = value; 
			}
		}
	
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			// Field 1 is always written, so an HBRes built with the parameterless constructor
			// still carries timestamp 0.
			Writer.Write((int)1, (long)this.Timestamp);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					// Later occurrences of field 1 overwrite earlier ones, and every other field
					// number is ignored.
					this.Timestamp = (long)obj.Value;
					break;
				default:
					break;
				}
			}
		}
	
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
			strBuild.Append ("Timestamp : " + this.Timestamp);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}
	/// <summary>
	/// 登录请求
	/// </summary>
	public class HLogin : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Username and Token are written on every serialization. Type, field 3, goes out only when
		/// HasType has been raised by an assignment.
		/// </summary>
		private string username;
		private string token;
		private int type;
	
		public HLogin() {
	
		}
	
		/// <summary>
		/// Type is left unset here, so a login built with this constructor omits field 3 unless
		/// Type is assigned afterwards.
		/// </summary>
		public HLogin(string username, string token) : this() {
			this.Username = username;
			this.Token = token;
		}
	
		private bool HasUsername{get; set;}
	
	
		/// <summary>
		/// 用户名
		/// </summary>
		public string Username { 
			get{ return this.username; }
			set { 
				if (value == null)
					return;
				this.HasUsername = true;
				this.username = value; 
			}
		}
	
		private bool HasToken{get; set;}
	
	
		/// <summary>
		/// 密码
		/// </summary>
		public string Token { 
			get{ return this.token; }
			set { 
				if (value == null)
					return;
				this.HasToken = true;
				this.token = value; 
			}
		}
	
	
		/// <summary>
		/// 登陆类型，1 -- 游客登陆， 2 -- 普通登陆，3 -- facebook登陆
		/// </summary>
		public bool HasType{get; private set;}
		public int Type { 
			get{ return this.type; }
			set { 
				// Any int marks Type present; the setter makes no range check against the values
				// listed in the summary.
				this.HasType = true;
				this.type = value; 
			}
		}
	
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			// Fields 1 and 2 are written without checking HasUsername or HasToken.
			Writer.Write((int)1, (string)this.Username);
			Writer.Write((int)2, (string)this.Token);
			if(this.HasType)
				Writer.Write((int)3, (int)this.Type);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					this.Username = (string)obj.Value;
					break;
				case (int)2:
					// If the reader yields null, the setter ignores it and any earlier Token is
					// kept. A value of another type makes the cast throw InvalidCastException.
					this.Token = (string)obj.Value;
					break;
				case (int)3:
					this.Type = (int)obj.Value;
					break;
				default:
					break;
				}
			}
		}
	
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
			strBuild.Append ("Username : " + this.Username + ",");
			// The token is masked: the output shows *** when a token was set and nothing
			// otherwise, so this method never prints the token's text.
			strBuild.Append ("Token : " + (this.HasToken ? "***" : "") + ",");
			if(this.HasType)
				strBuild.Append ("Type : " + this.Type);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}
    
	/// <summary>
	/// 登录响应
	/// </summary>
	public class HLoginResult : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Result is always written and printed. User, HallData and RoomData are nested messages
		/// included only after a non-null value has been assigned or parsed.
		/// </summary>
		private int result;
		private User user;
		private HallData hallData;
		private RoomData roomData;
	
		public HLoginResult() {
	
		}
	
		public HLoginResult(int result) : this() {
			this.Result = result;
		}
	
		private bool HasResult{get; set;}
	
	
		/// <summary>
		/// 操作结果
		/// </summary>
		public int Result { 
			get{ return this.result; }
			set { 
				this.HasResult = true;
				this.result = value; 
			}
		}

		/// <summary>
		/// 用户信息
		/// </summary>
		public bool HasUser{get; private set;}
		public User User { 
			get{ return this.user; }
			set { 
				if (value == null)
					return;
				// Once a User is stored, HasUser stays true, because a null assignment returns
				// before either field is touched.
				this.HasUser = true;
				this.user = value; 
			}
		}
	
	
		/// <summary>
		/// 大厅信息
		/// </summary>
		public bool HasHallData{get; private set;}
		public HallData HallData { 
			get{ return this.hallData; }
			set { 
				if (value == null)
					return;
				this.HasHallData = true;
				this.hallData = value; 
			}
		}
	
	
		/// <summary>
		/// 玩家桌牌房信息
		/// </summary>
		public bool HasRoomData{get; private set;}
		public RoomData RoomData { 
			get{ return this.roomData; }
			set { 
				if (value == null)
					return;
				this.HasRoomData = true;
				this.roomData = value; 
			}
		}
	
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			// Writes fields 1 to 4 in order, skipping each nested message whose Has flag is false.
			Writer.Write((int)1, (int)this.Result);
			if(this.HasUser)
				Writer.Write((int)2, (ISendable)this.User);
			if(this.HasHallData)
				Writer.Write((int)3, (ISendable)this.HallData);
			if(this.HasRoomData)
				Writer.Write((int)4, (ISendable)this.RoomData);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					this.Result = (int)obj.Value;
					break;
				case (int)2:
					// Each nested field is decoded into a new instance that is assigned before its
					// ParseFrom runs, so the Has flag is raised even when the nested bytes carry
					// no fields.
					this.User = new User();
					this.User.ParseFrom((byte[])obj.Value);
					break;
				case (int)3:
					this.HallData = new HallData();
					this.HallData.ParseFrom((byte[])obj.Value);
					break;
				case (int)4:
					this.RoomData = new RoomData();
					this.RoomData.ParseFrom((byte[])obj.Value);
					break;
				default:
					break;
				}
			}
		}
	
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
			// Each present part is followed by a comma except RoomData. With only Result = 0 set,
			// the output is {Result : 0,}.
			strBuild.Append ("Result : " + this.Result + ",");
			if(this.HasUser)
				strBuild.Append ("User : " + this.User + ",");
			if(this.HasHallData)
				strBuild.Append ("HallData : " + this.HallData + ",");
			if(this.HasRoomData)
				strBuild.Append ("RoomData : " + this.RoomData);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}
	/// <summary>
	/// 注册请求 
	/// </summary>
	public class HRegister : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Fields 1 to 4 are written on every serialization; only InviteCode, field 5, depends on
		/// its Has flag.
		/// </summary>
		private string username;
		private string password;
		private int sex;
		private string nickname;
		private string inviteCode;
	
		public HRegister() {
	
		}
	
		/// <summary>
		/// Fills the four fields that are always sent; InviteCode must be assigned separately if
		/// field 5 is to be included.
		/// </summary>
		public HRegister(string username, string password, int sex, string nickname) : this() {
			this.Username = username;
			this.Password = password;
			this.Sex = sex;
			this.Nickname = nickname;
		}
	
		private bool HasUsername{get; set;}
	
	
		/// <summary>
		/// 用户名
		/// </summary>
		public string Username { 
			get{ return this.username; }
			set { 
				if (value == null)
					return;
				this.HasUsername = true;
				this.username = value; 
			}
		}
	
		private bool HasPassword{get; set;}
	
	
		/// <summary>
		/// 密码
		/// </summary>
		public string Password { 
			get{ return this.password; }
			set { 
				if (value == null)
					return;
				this.HasPassword = true;
				this.password = value; 
			}
		}
	
		private bool HasSex{get; set;}
	
	
		/// <summary>
		/// 玩家性别 0表示女性，1表示男性
		/// </summary>
		public int Sex { 
			get{ return this.sex; }
			set { 
				// Sex is stored as given. The summary's 0 and 1 are not enforced, and any
				// assignment raises HasSex.
				this.HasSex = true;
				this.sex = value; 
			}
		}
	
		private bool HasNickname{get; set;}
	
	
		/// <summary>
		/// 玩家昵称
		/// </summary>
		public string Nickname { 
			get{ return this.nickname; }
			set { 
				if (value == null)
					return;
				this.HasNickname = true;
				this.nickname = value; 
			}
		}
	
	
		/// <summary>
		/// 推荐码
		/// </summary>
		public bool HasInviteCode{get; private set;}
		public string InviteCode { 
			get{ return this.inviteCode; }
			set { 
				if (value == null)
					return;
				this.HasInviteCode = true;
				this.inviteCode = value; 
			}
		}
	
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			Writer.Write((int)1, (string)this.Username);
			Writer.Write((int)2, (string)this.Password);
			// Sex goes out even when never assigned, in which case field 3 carries 0.
			Writer.Write((int)3, (int)this.Sex);
			Writer.Write((int)4, (string)this.Nickname);
			if(this.HasInviteCode)
				Writer.Write((int)5, (string)this.InviteCode);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					this.Username = (string)obj.Value;
					break;
				case (int)2:
					this.Password = (string)obj.Value;
					break;
				case (int)3:
					this.Sex = (int)obj.Value;
					break;
				case (int)4:
					this.Nickname = (string)obj.Value;
					break;
				case (int)5:
					// A null InviteCode from the reader is ignored by the setter, so HasInviteCode
					// keeps its earlier state.
					this.InviteCode = (string)obj.Value;
					break;
				default:
					break;
				}
			}
		}
	
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
			strBuild.Append ("Username : " + this.Username + ",");
			// The password is masked the same way as HLogin's token: *** when set, empty
			// otherwise.
			strBuild.Append ("Password : " + (this.HasPassword ? "***" : "") + ",");
			strBuild.Append ("Sex : " + this.Sex + ",");
			strBuild.Append ("Nickname : " + this.Nickname + ",");
			if(this.HasInviteCode)
				strBuild.Append ("InviteCode : " + this.InviteCode);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}
    
	/// <summary>
	/// 注册响应
	/// </summary>
	public class HRegisterResult : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Single-field response whose Result is written and printed whether or not it was
		/// assigned, so a default instance reports 0.
		/// </summary>
		private int result;
	
		public HRegisterResult() {
	
		}
	
		public HRegisterResult(int result) : this() {
			this.Result = result;
		}
	
		private bool HasResult{get; set;}
	
	
		/// <summary>
		/// 操作结果 1 -- 用户名重复，2 -- 邮箱重复，3 -- 其他错误
		/// </summary>
		public int Result { 
			get{ return this.result; }
			set { 
				this.HasResult = true;
				this.result = value; 
			}
		}
	
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			Writer.Write((int)1, (int)this.Result);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					// Later field-1 entries overwrite earlier ones. A buffer without field 1
					// leaves Result unchanged, which is 0 for a new instance.
					this.Result = (int)obj.Value;
					break;
				default:
					break;
				}
			}
		}
	
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
			strBuild.Append ("Result : " + this.Result);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}

    
	/// <summary>
	/// 大厅数据
	/// </summary>
	public class HallData : ISendable, IReceiveable
	{
	
		/// <summary>
		/// Seven repeated fields are kept as lists that the constructor creates, so serialization
		/// and parsing can enumerate them directly. Bag and the three trailing scalars use Has
		/// flags instead.
		/// </summary>
		private System.Collections.Generic.List<Room> roomList;
		private System.Collections.Generic.List<Commodity> commodityList;
		/// <summary>
		/// ChatServerAddr has a private Has flag but is serialized as field 4 on every call,
		/// whether set or not.
		/// </summary>
		private string chatServerAddr;
		private Bag bag;
		private System.Collections.Generic.List<Level> levelList;
		private System.Collections.Generic.List<Prepayment> prepaymentList;
		private System.Collections.Generic.List<PayChannel> payChannelList;
		private System.Collections.Generic.List<VipConfig> vipConfigList;
		private System.Collections.Generic.List<Exchange> exchangeList;
		private int hallSpeakerPrice;
		private bool isFirstCharge;
		private bool hasUpgradeCharge;
	
		public HallData() {
			RoomList = new System.Collections.Generic.List<Room>();
			CommodityList = new System.Collections.Generic.List<Commodity>();
			LevelList = new System.Collections.Generic.List<Level>();
			PrepaymentList = new System.Collections.Generic.List<Prepayment>();
			PayChannelList = new System.Collections.Generic.List<PayChannel>();
			VipConfigList = new System.Collections.Generic.List<VipConfig>();
			ExchangeList = new System.Collections.Generic.List<Exchange>();
		}
	
		public HallData(string chatServerAddr) : this() {
			this.ChatServerAddr = chatServerAddr;
		}
	
	
		/// <summary>
		/// 大厅展示的开通会的房间
		/// </summary>
		public System.Collections.Generic.List<Room> RoomList { 
			get{ return this.roomList; }
			set { 
				if (value == null)
					return;
				this.roomList = value; 
			}
		}
	
	
		/// <summary>
		/// 房间当中的金币不够需要购买的时候，在这里购买，这里会下发商品的id和购买的支付方式
		/// </summary>
		public System.Collections.Generic.List<Commodity> CommodityList { 
			get{ return this.commodityList; }
			set { 
				if (value == null)
					return;
				this.commodityList = value; 
			}
		}
	
	
		/// <summary>
		/// socket长连接的服务器ip地址，服务器定时会往这里发数据
		/// </summary>
		private bool HasChatServerAddr{get; set;}
		public string ChatServerAddr { 
			get{ return this.chatServerAddr; }
			set { 
				if (value == null)
					return;
				this.HasChatServerAddr = true;
				this.chatServerAddr = value; 
			}
		}
	
	
		/// <summary>
		/// 背包列表
		/// </summary>
		public bool HasBag{get; private set;}
		public Bag Bag { 
			get{ return this.bag; }
			set { 
				if (value == null)
					return;
				this.HasBag = true;
				this.bag = value; 
			}
		}
	
	
		/// <summary>
		/// 玩家等级列表
		/// </summary>
		public System.Collections.Generic.List<Level> LevelList { 
			get{ return this.levelList; }
			set { 
				if (value == null)
					return;
				this.levelList = value; 
			}
		}
	
	
		/// <summary>
		/// 预付款列表
		/// </summary>
		public System.Collections.Generic.List<Prepayment> PrepaymentList { 
			get{ return this.prepaymentList; }
			set { 
				if (value == null)
					return;
				this.prepaymentList = value; 
			}
		}
	
	
		/// <summary>
		/// 充值渠道
		/// </summary>
		public System.Collections.Generic.List<PayChannel> PayChannelList { 
			get{ return this.payChannelList; }
			set { 
				if (value == null)
					return;
				this.payChannelList = value; 
			}
		}
	
	
		/// <summary>
		/// VIP配置列表
		/// </summary>
		public System.Collections.Generic.List<VipConfig> VipConfigList { 
			get{ return this.vipConfigList; }
			set { 
				if (value == null)
					return;
				this.vipConfigList = value; 
			}
		}
	
	
		/// <summary>
		/// 批量兑换列表
		/// </summary>
		public System.Collections.Generic.List<Exchange> ExchangeList { 
			get{ return this.exchangeList; }
			set { 
				if (value == null)
					return;
				this.exchangeList = value; 
			}
		}
	
	
		/// <summary>
		/// 大厅广播喇叭的价格
		/// </summary>
		public bool HasHallSpeakerPrice{get; private set;}
		/// <summary>
		/// Any assignment, including 0, marks the price present so field 16 is sent.
		/// </summary>
		public int HallSpeakerPrice { 
			get{ return this.hallSpeakerPrice; }
			set { 
				this.HasHallSpeakerPrice = true;
				this.hallSpeakerPrice = value; 
			}
		}
	
	
		/// <summary>
		/// 是否是第一次充值
		/// </summary>
		public bool HasIsFirstCharge{get; private set;}
		public bool IsFirstCharge { 
			get{ return this.isFirstCharge; }
			set { 
				this.HasIsFirstCharge = true;
				this.isFirstCharge = value; 
			}
		}
	
	
		/// <summary>
		/// 是否可以进行晋级充值
		/// </summary>
		public bool HasHasUpgradeCharge{get; private set;}
		/// <summary>
		/// HasHasUpgradeCharge records whether HasUpgradeCharge was assigned and is separate from
		/// the bool value itself. Assigning false therefore still sends field 21 carrying false.
		/// </summary>
		public bool HasUpgradeCharge { 
			get{ return this.hasUpgradeCharge; }
			set { 
				this.HasHasUpgradeCharge = true;
				this.hasUpgradeCharge = value; 
			}
		}
	
		/// <summary>
		/// Field numbers are not contiguous: 1, 2, 4, 5, 8 to 11, 15, 16, 20, 21. They identify
		/// fields on the wire and must agree with the peer, so a new field needs a number not
		/// already in this list.
		/// </summary>
		public byte[] GetProtoBufferBytes() {
			ProtoBufferWriter Writer = new ProtoBufferWriter();
			foreach (Room var in this.RoomList) {
				Writer.Write((int)1, (ISendable)var);
			}
			foreach (Commodity var in this.CommodityList) {
				Writer.Write((int)2, (ISendable)var);
			}
			// Written without a flag check; string concatenation elsewhere treats a null value as
			// empty, but here the value is passed straight to the writer.
			Writer.Write((int)4, (string)this.ChatServerAddr);
			if(this.HasBag)
				Writer.Write((int)5, (ISendable)this.Bag);
			foreach (Level var in this.LevelList) {
				Writer.Write((int)8, (ISendable)var);
			}
			foreach (Prepayment var in this.PrepaymentList) {
				Writer.Write((int)9, (ISendable)var);
			}
			foreach (PayChannel var in this.PayChannelList) {
				Writer.Write((int)10, (ISendable)var);
			}
			foreach (VipConfig var in this.VipConfigList) {
				Writer.Write((int)11, (ISendable)var);
			}
			foreach (Exchange var in this.ExchangeList) {
				Writer.Write((int)15, (ISendable)var);
			}
			if(this.HasHallSpeakerPrice)
				Writer.Write((int)16, (int)this.HallSpeakerPrice);
			// IsFirstCharge = false still raises the flag, so field 20 is sent carrying false;
			// only a never-assigned flag omits the field.
			if(this.HasIsFirstCharge)
				Writer.Write((int)20, (bool)this.IsFirstCharge);
			if(this.HasHasUpgradeCharge)
				Writer.Write((int)21, (bool)this.HasUpgradeCharge);
			return Writer.GetProtoBufferBytes();
		}
	
		public void ParseFrom(byte[] buffer){
			this.ParseFrom (buffer, 0, buffer.Length);
		}
	
		public void ParseFrom(byte[] buffer, int offset, int size) {
	
			if (null == buffer) {
				return;
			}
	
			ProtoBufferReader reader = new ProtoBufferReader (buffer, offset, size);
			// Each list field appends one decoded element per occurrence, keeping wire order. Bag
			// is replaced by a new instance on every field-5 entry.
			foreach (ProtoBufferObject obj in reader.ProtoBufferObjs) {
				switch(obj.FieldNumber){
				case (int)1:
					Room tempRoomList = new Room();
					tempRoomList.ParseFrom((byte[])obj.Value);
					this.RoomList.Add(tempRoomList);
					break;
				case (int)2:
					Commodity tempCommodityList = new Commodity();
					tempCommodityList.ParseFrom((byte[])obj.Value);
					this.CommodityList.Add(tempCommodityList);
					break;
				case (int)4:
					this.ChatServerAddr = (string)obj.Value;
					break;
				case (int)5:
					this.Bag = new Bag();
					this.Bag.ParseFrom((byte[])obj.Value);
					break;
				case (int)8:
					Level tempLevelList = new Level();
					tempLevelList.ParseFrom((byte[])obj.Value);
					this.LevelList.Add(tempLevelList);
					break;
				case (int)9:
					Prepayment tempPrepaymentList = new Prepayment();
					tempPrepaymentList.ParseFrom((byte[])obj.Value);
					this.PrepaymentList.Add(tempPrepaymentList);
					break;
				case (int)10:
					PayChannel tempPayChannelList = new PayChannel();
					tempPayChannelList.ParseFrom((byte[])obj.Value);
					this.PayChannelList.Add(tempPayChannelList);
					break;
				case (int)11:
					VipConfig tempVipConfigList = new VipConfig();
					tempVipConfigList.ParseFrom((byte[])obj.Value);
					this.VipConfigList.Add(tempVipConfigList);
					break;
				case (int)15:
					Exchange tempExchangeList = new Exchange();
					tempExchangeList.ParseFrom((byte[])obj.Value);
					this.ExchangeList.Add(tempExchangeList);
					break;
				case (int)16:
					this.HallSpeakerPrice = (int)obj.Value;
					break;
				case (int)20:
					// Fields 20 and 21 need a boxed bool from the reader, or the unboxing cast
					// throws.
					this.IsFirstCharge = (bool)obj.Value;
					break;
				case (int)21:
					this.HasUpgradeCharge = (bool)obj.Value;
					break;
				default:
					break;
				}
			}
		}
	
		/// <summary>
		/// All seven lists are printed even when empty, and ChatServerAddr is printed
		/// unconditionally, as empty text when null. Bag and the last three scalars appear only
		/// when their flags are set.
		/// </summary>
		public override string ToString () {
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("{");
	
			strBuild.Append ("RoomList : [");
			for (int i=0; i< this.RoomList.Count; i++)
			{
				if(i == this.RoomList.Count - 1)
					strBuild.Append(this.RoomList[i]);
				else
					strBuild.Append (this.RoomList[i] + ",");
			}
			strBuild.Append ("],");
	
			strBuild.Append ("CommodityList : [");
			for (int i=0; i< this.CommodityList.Count; i++)
			{
				if(i == this.CommodityList.Count - 1)
					strBuild.Append(this.CommodityList[i]);
				else
					strBuild.Append (this.CommodityList[i] + ",");
			}
			strBuild.Append ("],");
			strBuild.Append ("ChatServerAddr : " + this.ChatServerAddr + ",");
			if(this.HasBag)
				strBuild.Append ("Bag : " + this.Bag + ",");
	
			strBuild.Append ("LevelList : [");
			for (int i=0; i< this.LevelList.Count; i++)
			{
				if(i == this.LevelList.Count - 1)
					strBuild.Append(this.LevelList[i]);
				else
					strBuild.Append (this.LevelList[i] + ",");
			}
			strBuild.Append ("],");
	
			strBuild.Append ("PrepaymentList : [");
			for (int i=0; i< this.PrepaymentList.Count; i++)
			{
				if(i == this.PrepaymentList.Count - 1)
					strBuild.Append(this.PrepaymentList[i]);
				else
					strBuild.Append (this.PrepaymentList[i] + ",");
			}
			strBuild.Append ("],");
	
			strBuild.Append ("PayChannelList : [");
			for (int i=0; i< this.PayChannelList.Count; i++)
			{
				if(i == this.PayChannelList.Count - 1)
					strBuild.Append(this.PayChannelList[i]);
				else
					strBuild.Append (this.PayChannelList[i] + ",");
			}
			strBuild.Append ("],");
	
			strBuild.Append ("VipConfigList : [");
			for (int i=0; i< this.VipConfigList.Count; i++)
			{
				if(i == this.VipConfigList.Count - 1)
					strBuild.Append(this.VipConfigList[i]);
				else
					strBuild.Append (this.VipConfigList[i] + ",");
			}
			strBuild.Append ("],");
	
			strBuild.Append ("ExchangeList : [");
			for (int i=0; i< this.ExchangeList.Count; i++)
			{
				if(i == this.ExchangeList.Count - 1)
					strBuild.Append(this.ExchangeList[i]);
				else
					strBuild.Append (this.ExchangeList[i] + ",");
			}
			strBuild.Append ("],");
			// Each optional tail field ends with a comma except HasUpgradeCharge, so output ending
			// in a comma before the brace means that last field was absent.
			if(this.HasHallSpeakerPrice)
				strBuild.Append ("HallSpeakerPrice : " + this.HallSpeakerPrice + ",");
			if(this.HasIsFirstCharge)
				strBuild.Append ("IsFirstCharge : " + this.IsFirstCharge + ",");
			if(this.HasHasUpgradeCharge)
				strBuild.Append ("HasUpgradeCharge : " + this.HasUpgradeCharge);
			strBuild.Append("}");
			return strBuild.ToString();
		}
	}

}
