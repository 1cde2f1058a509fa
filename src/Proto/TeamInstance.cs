/*
 * TeamInstance is a protobuf-net message with five optional scalars (ints at tags 1 and 2, a bool
 * at tag 3, uints at tags 4 and 5) and a repeated TeamInstanceItem list at tag 6. The scalars use
 * nullable backing fields, so presence round-trips and unset ones are skipped on write. The list
 * is created along with the instance and is only ever changed in place, never replaced.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamInstance")]
  public class TeamInstance : global::ProtoBuf.IExtensible {
    private int? _insInfoId;
    private int? _lastResult;
    private bool? _reward;
    private uint? _exp;
    private uint? _money;
    /// <summary>
    /// Created once and readonly, so the getter never returns null, and deserialization adds
    /// decoded items into this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TeamInstanceItem> _item = new global::System.Collections.Generic.List<TeamInstanceItem>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified {
      get { return _insInfoId != null; }
      set {
        if (value == (_insInfoId == null))
          _insInfoId = value ? this.insInfoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    /// <summary>
    /// lastResult is a signed int with no range check here; negative values encode as ten-byte
    /// varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastResult
    {
      get { return _lastResult ?? default(int); }
      set { _lastResult = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastResultSpecified {
      get { return _lastResult != null; }
      set {
        if (value == (_lastResult == null))
          _lastResult = value ? this.lastResult : (int?)null;    
      }
    }
    private bool ShouldSerializelastResult() { return lastResultSpecified; }
    private void ResetlastResult() { lastResultSpecified = false; }

    /// <summary>
    /// reward reads false both when absent and when explicitly false; rewardSpecified tells the two
    /// apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool reward
    {
      get { return _reward ?? default(bool); }
      set { _reward = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rewardSpecified {
      get { return _reward != null; }
      set {
        // Setting true on an unset reward stores false explicitly, and ShouldSerializereward then
        // reports it as present.
        if (value == (_reward == null))
          _reward = value ? this.reward : (bool?)null;    
      }
    }
    private bool ShouldSerializereward() { return rewardSpecified; }
    private void Resetreward() { rewardSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exp
    {
      get { return _exp ?? default(uint); }
      set { _exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expSpecified {
      get { return _exp != null; }
      set {
        if (value == (_exp == null))
          _exp = value ? this.exp : (uint?)null;    
      }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint money
    {
      get { return _money ?? default(uint); }
      set { _money = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool moneySpecified {
      get { return _money != null; }
      set {
        if (value == (_money == null))
          _money = value ? this.money : (uint?)null;    
      }
    }
    private bool ShouldSerializemoney() { return moneySpecified; }
    private void Resetmoney() { moneySpecified = false; }

    /// <summary>
    /// There is no IsRequired and no Specified pair; the field is present exactly when the list is
    /// non-empty. Each element goes out as a separate length-prefixed TeamInstanceItem under tag 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamInstanceItem> item
    {
      get { return _item; }
    }

    /// <summary>
    /// Keeps unrecognised tags so they are emitted again on write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
