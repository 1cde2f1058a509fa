/*
 * Defines the protobuf-net message contracts for story instances: an end-of-story notification,
 * quit request and response, a per-instance story record and the list notification carrying it, a
 * target-finish notification, sweep request and response, and a random-reward request. Each
 * optional scalar lives in a nullable backing field, exposed through a value property that reads 0
 * when absent and a Specified flag that reports or toggles presence. protobuf-net calls the
 * ShouldSerialize methods so only present fields are written. Repeated fields are read-only lists
 * filled in place, and every class keeps unrecognised tags in an extension object so they survive
 * re-serialization.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace Proto
{
  /// <summary>
  /// Name sets the contract name apart from the CLR type. Only the tag numbers below travel on the
  /// wire, so renaming a property is harmless, but changing a tag number breaks compatibility with
  /// peers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceEndStoryNtf")]
  [global::System.Serializable]
  public class CmdInstanceEndStoryNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means the field was not present in the decoded message or was never set. Any assignment
    /// through passResult, including 0, marks it present.
    /// </summary>
    private uint? _passResult;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"passResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint passResult
    {
      // Reads 0 when the field is absent, so 0 here cannot tell an explicit zero from a missing
      // field; check passResultSpecified for that.
      get { return _passResult ?? default(uint); }
      set { _passResult = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool passResultSpecified
    {
      get { return _passResult != null; }
      // Acts only when the requested state differs from the current one. Setting true on an absent
      // field stores this.passResult, which is 0, so the field becomes present with value 0.
      // Setting false on a present field clears it to null. Setting true on a field already
      // holding 7 leaves 7 unchanged.
      set { if (value == (_passResult == null)) _passResult = value ? this.passResult : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by name before writing tag 1, so an absent field produces no bytes
    /// at all rather than an encoded 0.
    /// </summary>
    private bool ShouldSerializepassResult() { return passResultSpecified; }
    /// <summary>
    /// Clears presence through the Specified setter, leaving the field as if it had never been
    /// received.
    /// </summary>
    private void ResetpassResult() { passResultSpecified = false; }

    /// <summary>
    /// Follows the same nullable, zero-on-read, Specified pattern as passResult. The same rules
    /// about 0 and presence apply to every optional scalar below.
    /// </summary>
    private uint? _passTime;
    /// <summary>
    /// TwosComplement on a uint is a plain varint: values below 128 take one byte, while 300 takes
    /// two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"passTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint passTime
    {
      get { return _passTime ?? default(uint); }
      set { _passTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool passTimeSpecified
    {
      get { return _passTime != null; }
      set { if (value == (_passTime == null)) _passTime = value ? this.passTime : (uint?)null; }
    }
    private bool ShouldSerializepassTime() { return passTimeSpecified; }
    private void ResetpassTime() { passTimeSpecified = false; }

    private uint? _killedTimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"killedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killedTimes
    {
      get { return _killedTimes ?? default(uint); }
      set { _killedTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool killedTimesSpecified
    {
      get { return _killedTimes != null; }
      set { if (value == (_killedTimes == null)) _killedTimes = value ? this.killedTimes : (uint?)null; }
    }
    private bool ShouldSerializekilledTimes() { return killedTimesSpecified; }
    private void ResetkilledTimes() { killedTimesSpecified = false; }

    private uint? _coin;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint coin
    {
      get { return _coin ?? default(uint); }
      set { _coin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool coinSpecified
    {
      get { return _coin != null; }
      set { if (value == (_coin == null)) _coin = value ? this.coin : (uint?)null; }
    }
    private bool ShouldSerializecoin() { return coinSpecified; }
    private void Resetcoin() { coinSpecified = false; }

    private uint? _exp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exp
    {
      get { return _exp ?? default(uint); }
      set { _exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expSpecified
    {
      get { return _exp != null; }
      set { if (value == (_exp == null)) _exp = value ? this.exp : (uint?)null; }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }

    private uint? _leftTime;
    /// <summary>
    /// The tag jumps from 5 to 8, so tags 6 and 7 are not declared on this contract. If a sender
    /// includes them, they map to no property and end up in extensionObject.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leftTime
    {
      get { return _leftTime ?? default(uint); }
      set { _leftTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftTimeSpecified
    {
      get { return _leftTime != null; }
      set { if (value == (_leftTime == null)) _leftTime = value ? this.leftTime : (uint?)null; }
    }
    private bool ShouldSerializeleftTime() { return leftTimeSpecified; }
    private void ResetleftTime() { leftTimeSpecified = false; }

    /// <summary>
    /// Unlike the other scalars in this class, this one is signed. With TwosComplement, a negative
    /// value is sign-extended and encoded as a ten-byte varint: -1 takes ten bytes while 1 takes
    /// one.
    /// </summary>
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    /// <summary>
    /// The list is read-only and created eagerly, so reward is never null, and callers add to it
    /// rather than replacing it. An empty list writes nothing for tag 10.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.StoryAwardItem> _reward = new global::System.Collections.Generic.List<global::Proto.StoryAwardItem>();
    /// <summary>
    /// A repeated field's presence is just its item count, so no Specified flag or ShouldSerialize
    /// is needed. Merging a payload into an existing instance appends to the items already held.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.StoryAwardItem> reward
    {
      get { return _reward; }
    }

    /// <summary>
    /// This has the same name and type as totalstar on CmdInstanceStoryDataNtf, but it is tag 11
    /// here and tag 2 there. Tags are per contract, so the two are unrelated on the wire.
    /// </summary>
    private uint? _totalstar;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"totalstar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalstar
    {
      get { return _totalstar ?? default(uint); }
      set { _totalstar = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalstarSpecified
    {
      get { return _totalstar != null; }
      set { if (value == (_totalstar == null)) _totalstar = value ? this.totalstar : (uint?)null; }
    }
    private bool ShouldSerializetotalstar() { return totalstarSpecified; }
    private void Resettotalstar() { totalstarSpecified = false; }

    /// <summary>
    /// Holds unknown fields and stays null until protobuf-net asks for it with createIfMissing
    /// true, so messages without unknown data allocate nothing extra.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit interface implementation is reachable only through IExtensible. It delegates
    /// to Extensible.GetExtensionObject, which creates the store on demand and otherwise returns
    /// whatever is already stored, possibly null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Declares no fields, so a freshly built instance serializes to an empty payload. Any content it
  /// carries comes from unknown fields kept in extensionObject.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceQuitReq")]
  [global::System.Serializable]
  public class CmdInstanceQuitReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Like the request, this is an empty contract. Decoding any payload into it succeeds, with every
  /// field parked in the extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceQuitRes")]
  [global::System.Serializable]
  public class CmdInstanceQuitRes : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// This is the element type of CmdInstanceStoryDataNtf.story. Here insInfoId sits at tag 1,
  /// whereas CmdInstanceEndStoryNtf carries it at tag 9.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"InstanceStory")]
  [global::System.Serializable]
  public class InstanceStory : global::ProtoBuf.IExtensible
  {
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    /// <summary>
    /// Being unsigned 32-bit, it holds 0 to 4294967295. An unchecked cast from a negative or wider
    /// value wraps around instead of failing.
    /// </summary>
    private uint? _lastPassTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastPassTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastPassTime
    {
      get { return _lastPassTime ?? default(uint); }
      set { _lastPassTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastPassTimeSpecified
    {
      get { return _lastPassTime != null; }
      set { if (value == (_lastPassTime == null)) _lastPassTime = value ? this.lastPassTime : (uint?)null; }
    }
    private bool ShouldSerializelastPassTime() { return lastPassTimeSpecified; }
    private void ResetlastPassTime() { lastPassTimeSpecified = false; }

    private uint? _passTimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"passTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint passTimes
    {
      get { return _passTimes ?? default(uint); }
      set { _passTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool passTimesSpecified
    {
      get { return _passTimes != null; }
      set { if (value == (_passTimes == null)) _passTimes = value ? this.passTimes : (uint?)null; }
    }
    private bool ShouldSerializepassTimes() { return passTimesSpecified; }
    private void ResetpassTimes() { passTimesSpecified = false; }

    /// <summary>
    /// The absent default of 0 reads the same as a stored 0 result; bestResultSpecified is the only
    /// way to tell them apart.
    /// </summary>
    private uint? _bestResult;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"bestResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bestResult
    {
      get { return _bestResult ?? default(uint); }
      set { _bestResult = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bestResultSpecified
    {
      get { return _bestResult != null; }
      set { if (value == (_bestResult == null)) _bestResult = value ? this.bestResult : (uint?)null; }
    }
    private bool ShouldSerializebestResult() { return bestResultSpecified; }
    private void ResetbestResult() { bestResultSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceStoryDataNtf")]
  [global::System.Serializable]
  public class CmdInstanceStoryDataNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list instance is fixed for the object's lifetime, so code holding a reference sees later
    /// decoded entries. Merging a second payload into the same instance appends, so story would
    /// then hold entries from both.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.InstanceStory> _story = new global::System.Collections.Generic.List<global::Proto.InstanceStory>();
    [global::ProtoBuf.ProtoMember(1, Name = @"story", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.InstanceStory> story
    {
      get { return _story; }
    }

    /// <summary>
    /// Nothing in this class sums the story entries into totalstar. The value is whatever the
    /// sender put on the wire, or 0 if absent.
    /// </summary>
    private uint? _totalstar;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"totalstar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalstar
    {
      get { return _totalstar ?? default(uint); }
      set { _totalstar = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalstarSpecified
    {
      get { return _totalstar != null; }
      set { if (value == (_totalstar == null)) _totalstar = value ? this.totalstar : (uint?)null; }
    }
    private bool ShouldSerializetotalstar() { return totalstarSpecified; }
    private void Resettotalstar() { totalstarSpecified = false; }

    /// <summary>
    /// Because the absent default of 0 looks like a valid id, use targetstaridSpecified to tell the
    /// two apart.
    /// </summary>
    private uint? _targetstarid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"targetstarid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint targetstarid
    {
      get { return _targetstarid ?? default(uint); }
      set { _targetstarid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetstaridSpecified
    {
      get { return _targetstarid != null; }
      set { if (value == (_targetstarid == null)) _targetstarid = value ? this.targetstarid : (uint?)null; }
    }
    private bool ShouldSerializetargetstarid() { return targetstaridSpecified; }
    private void Resettargetstarid() { targetstaridSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries only insInfoId. If that field is unset, the message serializes to nothing and the
  /// receiver reads insInfoId as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceStoryTargetFinishNtf")]
  [global::System.Serializable]
  public class CmdInstanceStoryTargetFinishNtf : global::ProtoBuf.IExtensible
  {
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// This sweep request is keyed by insInfoId alone. The response below uses the same tag 1 for its
  /// insInfoId.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceStorySweepReq")]
  [global::System.Serializable]
  public class CmdInstanceStorySweepReq : global::ProtoBuf.IExtensible
  {
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// exp, coin and the item list are all optional on the wire. A response with none of them decodes
  /// to zero values and an empty list, never null.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceStorySweepRes")]
  [global::System.Serializable]
  public class CmdInstanceStorySweepRes : global::ProtoBuf.IExtensible
  {
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    /// <summary>
    /// Here exp is tag 2, while in CmdInstanceEndStoryNtf it is tag 5. Each contract numbers its
    /// own fields, so the two bodies cannot be decoded as each other.
    /// </summary>
    private uint? _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exp
    {
      get { return _exp ?? default(uint); }
      set { _exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expSpecified
    {
      get { return _exp != null; }
      set { if (value == (_exp == null)) _exp = value ? this.exp : (uint?)null; }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }

    private uint? _coin;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint coin
    {
      get { return _coin ?? default(uint); }
      set { _coin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool coinSpecified
    {
      get { return _coin != null; }
      set { if (value == (_coin == null)) _coin = value ? this.coin : (uint?)null; }
    }
    private bool ShouldSerializecoin() { return coinSpecified; }
    private void Resetcoin() { coinSpecified = false; }

    /// <summary>
    /// Uses the same StoryAwardItem element type as CmdInstanceEndStoryNtf.reward, but under tag 4
    /// and a different name. Code handling both messages must read the matching property of each
    /// class.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.StoryAwardItem> _item = new global::System.Collections.Generic.List<global::Proto.StoryAwardItem>();
    [global::ProtoBuf.ProtoMember(4, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.StoryAwardItem> item
    {
      get { return _item; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Has the same layout as the sweep request and target-finish notification, with only insInfoId
  /// at tag 1. Their bytes are identical, so only the contract type chosen for decoding tells them
  /// apart.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdInstanceStoryRandRewardReq")]
  [global::System.Serializable]
  public class CmdInstanceStoryRandRewardReq : global::ProtoBuf.IExtensible
  {
    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    /// <summary>
    /// As in every contract here, unknown tags received with this request are retained and written
    /// again if the same instance is re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}

#pragma warning restore CS1591, CS0612, CS3021
