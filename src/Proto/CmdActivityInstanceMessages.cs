/*
 * Defines protobuf-net message contracts for an activity-instance exchange: an end notification
 * with results and a list of reward items to display, a reward request and its response, a cave-in
 * notification, a buy-times request, and a request with no fields. Each optional scalar lives in a
 * nullable backing field, so an absent value can be told apart from zero. The public property
 * reads zero or false when the field is unset, a paired Specified flag exposes presence, and
 * ShouldSerialize methods let the serializer skip unset fields. Repeated fields are read-only
 * lists created with the object and filled in place. Every type keeps an extension store, so
 * fields it does not declare survive a read-then-write round trip.
 */
#pragma warning disable CS1591, CS0612
#region Designer generated code

using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdActivityInstanceEndNtf")]
  public partial class CmdActivityInstanceEndNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs a parameterless constructor to create the instance before it fills it in.
    /// Every scalar starts unset (null) and the list starts empty.
    /// </summary>
    public CmdActivityInstanceEndNtf() {}
    
    /// <summary>
    /// Null means the field was absent on the wire or was never assigned. Reading infoId then gives
    /// 0, so check infoIdSpecified wherever 0 is a meaningful value.
    /// </summary>
    private int? _infoId;
    /// <summary>
    /// Field number 1 is the wire identity: changing it breaks compatibility with peers, while the
    /// property name can change freely. TwosComplement writes a plain varint, so a negative value
    /// costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      // Falls back to 0 for an unset field, so callers never see the null.
      get { return _infoId ?? default(int); }
      // Any assignment, including 0, marks the field present, so it will be written.
      set { _infoId = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      // Only changes state when the requested presence differs from the current one. For example,
      // true on an unset field stores the current getter value 0, making it present. False on a
      // set field nulls it. True on a set field, or false on an unset one, leaves it untouched.
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by naming convention and calls it to decide whether to emit
    /// field 1. An unset field is omitted rather than written as 0.
    /// </summary>
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    /// <summary>
    /// Named by the component-model Reset convention. It returns the field to unset through the
    /// Specified setter rather than assigning 0.
    /// </summary>
    private void ResetinfoId() { infoIdSpecified = false; }
    
    /// <summary>
    /// Same presence pattern as infoId. A score explicitly set to 0 is still sent, while an unset
    /// one is not.
    /// </summary>
    private int? _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score ?? default(int); }
      set { _score = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool scoreSpecified
    {
      get { return _score != null; }
      set { if (value == (_score == null)) _score = value ? this.score : (int?)null; }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }
    
    private uint? _dmg;
    /// <summary>
    /// Unsigned, so values above int.MaxValue fit. It is encoded as an unsigned varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dmg
    {
      get { return _dmg ?? default(uint); }
      set { _dmg = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool dmgSpecified
    {
      get { return _dmg != null; }
      // Setting true on an unset dmg stores 0u, so the field is then written with value zero.
      set { if (value == (_dmg == null)) _dmg = value ? this.dmg : (uint?)null; }
    }
    private bool ShouldSerializedmg() { return dmgSpecified; }
    private void Resetdmg() { dmgSpecified = false; }
    
    private uint? _dmgRank;
    /// <summary>
    /// Another unsigned optional field; unset and 0 both read as 0 through the property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dmgRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dmgRank
    {
      get { return _dmgRank ?? default(uint); }
      set { _dmgRank = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool dmgRankSpecified
    {
      get { return _dmgRank != null; }
      set { if (value == (_dmgRank == null)) _dmgRank = value ? this.dmgRank : (uint?)null; }
    }
    private bool ShouldSerializedmgRank() { return dmgRankSpecified; }
    private void ResetdmgRank() { dmgRankSpecified = false; }
    
    /// <summary>
    /// Signed optional field: a negative totalExp is accepted and, under TwosComplement, encoded in
    /// ten bytes.
    /// </summary>
    private int? _totalExp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalExp
    {
      get { return _totalExp ?? default(int); }
      set { _totalExp = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool totalExpSpecified
    {
      get { return _totalExp != null; }
      set { if (value == (_totalExp == null)) _totalExp = value ? this.totalExp : (int?)null; }
    }
    private bool ShouldSerializetotalExp() { return totalExpSpecified; }
    private void ResettotalExp() { totalExpSpecified = false; }
    
    /// <summary>
    /// Field 6, handled exactly like the other optional ints: null until assigned or received.
    /// </summary>
    private int? _wave;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"wave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wave
    {
      get { return _wave ?? default(int); }
      set { _wave = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool waveSpecified
    {
      get { return _wave != null; }
      set { if (value == (_wave == null)) _wave = value ? this.wave : (int?)null; }
    }
    private bool ShouldSerializewave() { return waveSpecified; }
    private void Resetwave() { waveSpecified = false; }
    
    private int? _evaluation;
    /// <summary>
    /// Field 7 follows the same nullable-with-presence rule, so an evaluation of 0 that was
    /// actually sent is distinguishable via evaluationSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"evaluation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int evaluation
    {
      get { return _evaluation ?? default(int); }
      set { _evaluation = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool evaluationSpecified
    {
      get { return _evaluation != null; }
      set { if (value == (_evaluation == null)) _evaluation = value ? this.evaluation : (int?)null; }
    }
    private bool ShouldSerializeevaluation() { return evaluationSpecified; }
    private void Resetevaluation() { evaluationSpecified = false; }
    
    private uint? _canReliveTimes;
    /// <summary>
    /// Field 8; unsigned, so a negative count cannot be represented here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"canReliveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint canReliveTimes
    {
      get { return _canReliveTimes ?? default(uint); }
      set { _canReliveTimes = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool canReliveTimesSpecified
    {
      get { return _canReliveTimes != null; }
      set { if (value == (_canReliveTimes == null)) _canReliveTimes = value ? this.canReliveTimes : (uint?)null; }
    }
    private bool ShouldSerializecanReliveTimes() { return canReliveTimesSpecified; }
    private void ResetcanReliveTimes() { canReliveTimesSpecified = false; }
    
    private uint? _winflag;
    /// <summary>
    /// Field 9 is a uint, not a bool, so any unsigned value is carried as sent; only presence is
    /// tracked separately.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"winflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint winflag
    {
      get { return _winflag ?? default(uint); }
      set { _winflag = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool winflagSpecified
    {
      get { return _winflag != null; }
      set { if (value == (_winflag == null)) _winflag = value ? this.winflag : (uint?)null; }
    }
    private bool ShouldSerializewinflag() { return winflagSpecified; }
    private void Resetwinflag() { winflagSpecified = false; }
    
    private int? _totalCoin;
    /// <summary>
    /// Field 10 uses the same nullable backing as the other scalars, so the deserializer sets it
    /// only when the field appears on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"totalCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalCoin
    {
      get { return _totalCoin ?? default(int); }
      set { _totalCoin = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool totalCoinSpecified
    {
      get { return _totalCoin != null; }
      set { if (value == (_totalCoin == null)) _totalCoin = value ? this.totalCoin : (int?)null; }
    }
    private bool ShouldSerializetotalCoin() { return totalCoinSpecified; }
    private void ResettotalCoin() { totalCoinSpecified = false; }
    
    private int? _pannelShowCoin;
    /// <summary>
    /// Fields 11 to 13 repeat the optional-int pattern; each is written only when its Specified
    /// flag is true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"pannelShowCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pannelShowCoin
    {
      get { return _pannelShowCoin ?? default(int); }
      set { _pannelShowCoin = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool pannelShowCoinSpecified
    {
      get { return _pannelShowCoin != null; }
      set { if (value == (_pannelShowCoin == null)) _pannelShowCoin = value ? this.pannelShowCoin : (int?)null; }
    }
    private bool ShouldSerializepannelShowCoin() { return pannelShowCoinSpecified; }
    private void ResetpannelShowCoin() { pannelShowCoinSpecified = false; }
    
    private int? _pannelShowExp;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pannelShowExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pannelShowExp
    {
      get { return _pannelShowExp ?? default(int); }
      set { _pannelShowExp = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool pannelShowExpSpecified
    {
      get { return _pannelShowExp != null; }
      set { if (value == (_pannelShowExp == null)) _pannelShowExp = value ? this.pannelShowExp : (int?)null; }
    }
    private bool ShouldSerializepannelShowExp() { return pannelShowExpSpecified; }
    private void ResetpannelShowExp() { pannelShowExpSpecified = false; }
    
    private int? _pannelShowStar;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"pannelShowStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pannelShowStar
    {
      get { return _pannelShowStar ?? default(int); }
      set { _pannelShowStar = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool pannelShowStarSpecified
    {
      get { return _pannelShowStar != null; }
      set { if (value == (_pannelShowStar == null)) _pannelShowStar = value ? this.pannelShowStar : (int?)null; }
    }
    private bool ShouldSerializepannelShowStar() { return pannelShowStarSpecified; }
    private void ResetpannelShowStar() { pannelShowStarSpecified = false; }
    
    /// <summary>
    /// Repeated field 14 is readonly and created with the object, so it is never null. The
    /// deserializer appends each incoming item, so merging into an existing instance adds to the
    /// list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityRewardItem> _panelShowItem = new global::System.Collections.Generic.List<ActivityRewardItem>();
    /// <summary>
    /// There is no Specified pair here. An empty list writes nothing, so an absent list and an
    /// empty one cannot be told apart. Each item is a nested message written length-prefixed under
    /// field 14.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, Name=@"panelShowItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityRewardItem> panelShowItem
    {
      // There is no setter, so callers fill or clear the list in place rather than swapping it
      // out.
      get { return _panelShowItem; }
    }
  
    /// <summary>
    /// Holds fields read from the wire that this type does not declare. It stays null until
    /// something asks for it to be created.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation used by protobuf-net. With createIfMissing true it lazily
    /// allocates the store; with false it returns the existing store or null, so a message without
    /// unknown data allocates nothing.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdActivityInstanceRewardReq")]
  public partial class CmdActivityInstanceRewardReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request with two optional ints. Any field left unset is left out of the encoded bytes
    /// entirely.
    /// </summary>
    public CmdActivityInstanceRewardReq() {}
    
    /// <summary>
    /// Field numbers are scoped to each contract, so field 1 here is independent of field 1 in the
    /// end notification, even though the name matches.
    /// </summary>
    private int? _infoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }
    
    /// <summary>
    /// Field 2. Like every optional scalar here, an unset param and one set to 0 both read as 0.
    /// </summary>
    private int? _param;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int param
    {
      get { return _param ?? default(int); }
      set { _param = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool paramSpecified
    {
      get { return _param != null; }
      // Same toggle rule: true on an unset param stores 0, and false clears it.
      set { if (value == (_param == null)) _param = value ? this.param : (int?)null; }
    }
    private bool ShouldSerializeparam() { return paramSpecified; }
    private void Resetparam() { paramSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdActivityInstanceRewardRes")]
  public partial class CmdActivityInstanceRewardRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Response pairing an id and a bool flag with a list of reward items. Any field missing from
    /// the incoming bytes keeps its unset or empty state.
    /// </summary>
    public CmdActivityInstanceRewardRes() {}
    
    private int? _infoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }
    
    /// <summary>
    /// A nullable bool gives three states: unset, false and true. The reward property reads false
    /// for both unset and false, so use rewardSpecified to tell them apart.
    /// </summary>
    private bool? _reward;
    /// <summary>
    /// Default format for a bool writes a varint of 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool reward
    {
      get { return _reward ?? default(bool); }
      set { _reward = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool rewardSpecified
    {
      get { return _reward != null; }
      // Setting true on an unset reward stores false, which is then sent explicitly rather than
      // omitted.
      set { if (value == (_reward == null)) _reward = value ? this.reward : (bool?)null; }
    }
    private bool ShouldSerializereward() { return rewardSpecified; }
    private void Resetreward() { rewardSpecified = false; }
    
    /// <summary>
    /// Uses the same element type as panelShowItem in the end notification. It is likewise never
    /// null and is appended to during deserialization.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityRewardItem> _rewarditem = new global::System.Collections.Generic.List<ActivityRewardItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rewarditem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityRewardItem> rewarditem
    {
      // Read-only reference; add or remove items on this list directly.
      get { return _rewarditem; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdActivityInstanceRoleDeadByCaveReq")]
  public partial class CmdActivityInstanceRoleDeadByCaveReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declares no fields, so a fresh instance serializes to zero bytes and the message type alone
    /// carries its meaning. Unknown fields received are still kept in the extension store.
    /// </summary>
    public CmdActivityInstanceRoleDeadByCaveReq() {}
  
    /// <summary>
    /// Even with no declared fields, this store lets the type keep and re-emit data it does not
    /// understand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdActivityInstanceSceneCaveInNtf")]
  public partial class CmdActivityInstanceSceneCaveInNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Notification with two optional ints; a receiver should check the Specified flags before
    /// trusting a 0.
    /// </summary>
    public CmdActivityInstanceSceneCaveInNtf() {}
    
    private int? _infoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }
    
    /// <summary>
    /// Field 2, with the same nullable backing and presence tracking as infoId.
    /// </summary>
    private int? _caveCircle;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"caveCircle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int caveCircle
    {
      get { return _caveCircle ?? default(int); }
      set { _caveCircle = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool caveCircleSpecified
    {
      get { return _caveCircle != null; }
      // True on an unset caveCircle stores 0 and marks it present; false clears it.
      set { if (value == (_caveCircle == null)) _caveCircle = value ? this.caveCircle : (int?)null; }
    }
    private bool ShouldSerializecaveCircle() { return caveCircleSpecified; }
    private void ResetcaveCircle() { caveCircleSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdActivityInstanceBuyTimesReq")]
  public partial class CmdActivityInstanceBuyTimesReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries a single optional unsigned id. If it is left unset, the message encodes to zero
    /// bytes.
    /// </summary>
    public CmdActivityInstanceBuyTimesReq() {}
    
    /// <summary>
    /// Keyed by an unsigned activityId rather than a signed infoId, so ids above int.MaxValue fit
    /// and negatives cannot be expressed.
    /// </summary>
    private uint? _activityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activityId
    {
      get { return _activityId ?? default(uint); }
      set { _activityId = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool activityIdSpecified
    {
      get { return _activityId != null; }
      // Follows the shared toggle: true on an unset field stores 0u, and false nulls it.
      set { if (value == (_activityId == null)) _activityId = value ? this.activityId : (uint?)null; }
    }
    private bool ShouldSerializeactivityId() { return activityIdSpecified; }
    private void ResetactivityId() { activityIdSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Same lazy extension store as the other contracts: nothing is allocated until an unknown
    /// field is read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612
#endregion
