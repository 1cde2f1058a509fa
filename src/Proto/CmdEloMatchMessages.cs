/*
 * Defines the wire contracts for the Elo match panel and its two reward claims: one response
 * carrying the player's panel data, plus request/response pairs for today's reward and the last
 * season reward. Each optional scalar is held in a nullable backing field, so "never set" and "set
 * to the default" stay distinct. The public property hides the null behind a default, and the
 * paired Specified property reports whether a value is present. protobuf-net calls the
 * ShouldSerialize methods, so absent fields are skipped on write. Repeated data lives in read-only
 * lists filled in place, and every class keeps an extension object so undeclared fields survive a
 * read and re-write.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

#region Messages
namespace Proto {
/*
 * 玩家得到的周战面板数据
【语法】CmdEloMatchInfoRes
{  
	optional uint32 elovalue = 1[default = 0]; //玩家战场荣耀值
	repeated uint32 gradinginfo = 2; //玩家战场评级信息
	optional uint32 todayRewardInfo = 3[default = 0]; //今日战场到场领取奖励情况
	optional uint32 horseCoin = 4[default = 0]; //战马币
	optional uint32 todayJoinTime = 5[default = 0]; //今日参加战场次数
	optional uint32 lastSeasonEloValue = 6[default = 0];//上赛季战场荣耀值
	optional bool bGetLastSeasonReward = 7[default = true];//是否领取上赛季奖励
	optional uint32 dataLastTime = 8[default = 0];//数据剩余时间，大于0才开放
}
 */
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEloMatchInfoRes")]
public class CmdEloMatchInfoRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null in any of these means the field was neither read nor set. The getters turn null into
    /// the declared default, so absent and zero can only be told apart through the matching
    /// Specified property.
    /// </summary>
    private uint? _elovalue;
    private uint? _todayRewardInfo;
    private uint? _horseCoin;
    private uint? _todayJoinTime;
    private uint? _lastSeasonEloValue;
    private bool? _bGetLastSeasonReward;
    private uint? _dataLastTime;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and never replaced: deserialization appends to this same list, and callers change
    /// it with Add or Clear rather than by assignment. An empty list writes nothing to the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _gradinginfo = new global::System.Collections.Generic.List<uint>();

    public CmdEloMatchInfoRes() {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"elovalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint elovalue {
      // Returns 0 when absent. Assigning any value, including 0, marks the field present so it
      // will be written.
      get { return _elovalue ?? 0u; }
      set { _elovalue = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool elovalueSpecified {
      get { return _elovalue != null; }
      // The setter acts only when the requested state differs from the current one. Setting true
      // on an absent field stores the current getter result (0u), so the field becomes present
      // with value 0. Setting false clears it to null. Setting true when already present keeps the
      // stored value.
      set { if (value == (_elovalue == null)) {
        _elovalue = value ? elovalue : (uint?) null;
      } }
    }
    /// <summary>
    /// protobuf-net finds this method by its name and skips the field on write when it returns
    /// false. Reset below returns the field to absent by going through the Specified setter.
    /// </summary>
    private bool ShouldSerializeelovalue() { return elovalueSpecified; }
    private void Resetelovalue() { elovalueSpecified = false; }

    /// <summary>
    /// IsPacked is not set, so each element is written as its own tag-2 varint. A list of [3, 7]
    /// produces two tagged entries, and their order is kept on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"gradinginfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> gradinginfo {
      get { return _gradinginfo; }
    }

    /// <summary>
    /// Only the tag numbers matter on the wire, not the order of the properties. Fields 3 to 8
    /// follow the same nullable-plus-Specified scheme as elovalue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"todayRewardInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint todayRewardInfo {
      get { return _todayRewardInfo ?? 0u; }
      set { _todayRewardInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool todayRewardInfoSpecified {
      get { return _todayRewardInfo != null; }
      set { if (value == (_todayRewardInfo == null)) {
        _todayRewardInfo = value ? todayRewardInfo : (uint?) null;
      } }
    }
    private bool ShouldSerializetodayRewardInfo() { return todayRewardInfoSpecified; }
    private void ResettodayRewardInfo() { todayRewardInfoSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"horseCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint horseCoin {
      get { return _horseCoin ?? 0u; }
      set { _horseCoin = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool horseCoinSpecified {
      get { return _horseCoin != null; }
      set { if (value == (_horseCoin == null)) {
        _horseCoin = value ? horseCoin : (uint?) null;
      } }
    }
    private bool ShouldSerializehorseCoin() { return horseCoinSpecified; }
    private void ResethorseCoin() { horseCoinSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"todayJoinTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint todayJoinTime {
      get { return _todayJoinTime ?? 0u; }
      set { _todayJoinTime = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool todayJoinTimeSpecified {
      get { return _todayJoinTime != null; }
      set { if (value == (_todayJoinTime == null)) {
        _todayJoinTime = value ? todayJoinTime : (uint?) null;
      } }
    }
    private bool ShouldSerializetodayJoinTime() { return todayJoinTimeSpecified; }
    private void ResettodayJoinTime() { todayJoinTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lastSeasonEloValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastSeasonEloValue {
      get { return _lastSeasonEloValue ?? 0u; }
      set { _lastSeasonEloValue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastSeasonEloValueSpecified {
      get { return _lastSeasonEloValue != null; }
      set { if (value == (_lastSeasonEloValue == null)) {
        _lastSeasonEloValue = value ? lastSeasonEloValue : (uint?) null;
      } }
    }
    private bool ShouldSerializelastSeasonEloValue() { return lastSeasonEloValueSpecified; }
    private void ResetlastSeasonEloValue() { lastSeasonEloValueSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"bGetLastSeasonReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bGetLastSeasonReward {
      // Unlike the uint fields, this one defaults to true. An absent field reads as true, and
      // ResetbGetLastSeasonReward makes the getter return true again rather than false.
      get { return _bGetLastSeasonReward ?? true; }
      set { _bGetLastSeasonReward = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bGetLastSeasonRewardSpecified {
      get { return _bGetLastSeasonReward != null; }
      set { if (value == (_bGetLastSeasonReward == null)) {
        // Setting Specified to true on an absent value stores true, not false, because it copies
        // the getter's default.
        _bGetLastSeasonReward = value ? bGetLastSeasonReward : (bool?) null;
      } }
    }
    private bool ShouldSerializebGetLastSeasonReward() { return bGetLastSeasonRewardSpecified; }
    private void ResetbGetLastSeasonReward() { bGetLastSeasonRewardSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"dataLastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dataLastTime {
      get { return _dataLastTime ?? 0u; }
      set { _dataLastTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dataLastTimeSpecified {
      get { return _dataLastTime != null; }
      set { if (value == (_dataLastTime == null)) {
        _dataLastTime = value ? dataLastTime : (uint?) null;
      } }
    }
    private bool ShouldSerializedataLastTime() { return dataLastTimeSpecified; }
    private void ResetdataLastTime() { dataLastTimeSpecified = false; }

    /// <summary>
    /// Delegates to protobuf-net's Extensible helper, which creates the backing store on first use
    /// only when createIfMissing is true. Fields with tags this class does not declare are kept
    /// there, so a message that is read and rewritten keeps them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
/*
 * 玩家请求领取今日奖励
 */
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEloMatchGetTodayRewardReq")]
public class CmdEloMatchGetTodayRewardReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// With no declared fields, an instance serializes to an empty payload. Only captured extension
    /// data, if any, adds bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public CmdEloMatchGetTodayRewardReq() {
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
/// <summary>
/// Both fields are optional on the wire. If neither arrives, bOk reads as false and todayRewardInfo
/// reads as 0.
/// </summary>
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEloMatchGetTodayRewardRes")]
public class CmdEloMatchGetTodayRewardRes : global::ProtoBuf.IExtensible {
    private bool? _bOk;
    private uint? _todayRewardInfo;
    private global::ProtoBuf.IExtension extensionObject;

    public CmdEloMatchGetTodayRewardRes() {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bOk {
      // Absent reads as false, so a response with no tag 1 looks the same as an explicit false
      // unless bOkSpecified is checked.
      get { return _bOk ?? false; }
      set { _bOk = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool bOkSpecified {
      get { return _bOk != null; }
      set { if (value == (_bOk == null)) {
        _bOk = value ? bOk : (bool?) null;
      } }
    }
    private bool ShouldSerializebOk() { return bOkSpecified; }
    private void ResetbOk() { bOkSpecified = false; }

    /// <summary>
    /// Here the field is tag 2, while CmdEloMatchInfoRes carries a field of the same name as tag 3.
    /// Tag numbers are scoped to each message, so the two contracts decode independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"todayRewardInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint todayRewardInfo {
      get { return _todayRewardInfo ?? 0u; }
      set { _todayRewardInfo = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool todayRewardInfoSpecified {
      get { return _todayRewardInfo != null; }
      set { if (value == (_todayRewardInfo == null)) {
        _todayRewardInfo = value ? todayRewardInfo : (uint?) null;
      } }
    }
    private bool ShouldSerializetodayRewardInfo() { return todayRewardInfoSpecified; }
    private void ResettodayRewardInfo() { todayRewardInfoSpecified = false; }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
/*
 * 玩家请求领取上赛季奖励
 */
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEloMatchGetSeasonRewardReq")]
public class CmdEloMatchGetSeasonRewardReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Has the same shape as CmdEloMatchGetTodayRewardReq, so nothing in the bytes of an instance
    /// tells the two apart.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public CmdEloMatchGetSeasonRewardReq() {
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
/// <summary>
/// Carries only a success flag, with the same false-when-absent rule as the today-reward response.
/// </summary>
[global::System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"CmdEloMatchGetSeasonRewardRes")]
public class CmdEloMatchGetSeasonRewardRes : global::ProtoBuf.IExtensible {
    private bool? _bOk;
    private global::ProtoBuf.IExtension extensionObject;

    public CmdEloMatchGetSeasonRewardRes() {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bOk {
      get { return _bOk ?? false; }
      set { _bOk = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool bOkSpecified {
      get { return _bOk != null; }
      set { if (value == (_bOk == null)) {
        // Setting bOkSpecified to true on an absent field stores false, which makes it an explicit
        // false that will be written.
        _bOk = value ? bOk : (bool?) null;
      } }
    }
    private bool ShouldSerializebOk() { return bOkSpecified; }
    private void ResetbOk() { bOkSpecified = false; }

    /// <summary>
    /// Holds undeclared fields through the same lazy extension store as the other messages.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
}
#endregion


#endregion Designer generated code
