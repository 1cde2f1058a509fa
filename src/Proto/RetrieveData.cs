/*
 * Carries one retrieve-data entry: a signed id plus four unsigned counters, each optional and
 * tracked by a nullable backing field so that absence and zero stay distinct. protobuf-net writes
 * a field only when its ShouldSerialize method, tied to the Specified property, reports it
 * present. Unknown incoming fields are kept in the extension store for re-serialization.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetrieveData")]
  public class RetrieveData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Five nullable fields map in order to tags 1 to 5; a field left unassigned is left off the
    /// message.
    /// </summary>
    private int? _infoId;
    private uint? _leftTimes;
    private uint? _costType;
    private uint? _expbycoin;
    private uint? _expbycyanite;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      // Reads as 0 when absent; check infoIdSpecified before treating 0 as a real id.
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leftTimes
    {
      // Being unsigned, leftTimes decremented from 0 in an unchecked context wraps to 4294967295
      // rather than going negative.
      get { return _leftTimes ?? default(uint); }
      set { _leftTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftTimesSpecified {
      get { return _leftTimes != null; }
      set {
        // Example: on an absent field, leftTimesSpecified = true stores 0 and marks it present, so
        // 0 is written explicitly; false stores null again.
        if (value == (_leftTimes == null))
          _leftTimes = value ? this.leftTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializeleftTimes() { return leftTimesSpecified; }
    private void ResetleftTimes() { leftTimesSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint costType
    {
      get { return _costType ?? default(uint); }
      set { _costType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool costTypeSpecified {
      get { return _costType != null; }
      set {
        if (value == (_costType == null))
          _costType = value ? this.costType : (uint?)null;    
      }
    }
    private bool ShouldSerializecostType() { return costTypeSpecified; }
    private void ResetcostType() { costTypeSpecified = false; }

    /// <summary>
    /// expbycoin and expbycyanite are independent tags 4 and 5; setting one never touches the
    /// other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expbycoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint expbycoin
    {
      get { return _expbycoin ?? default(uint); }
      set { _expbycoin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expbycoinSpecified {
      get { return _expbycoin != null; }
      set {
        if (value == (_expbycoin == null))
          _expbycoin = value ? this.expbycoin : (uint?)null;    
      }
    }
    private bool ShouldSerializeexpbycoin() { return expbycoinSpecified; }
    private void Resetexpbycoin() { expbycoinSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"expbycyanite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint expbycyanite
    {
      get { return _expbycyanite ?? default(uint); }
      set { _expbycyanite = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expbycyaniteSpecified {
      get { return _expbycyanite != null; }
      set {
        if (value == (_expbycyanite == null))
          _expbycyanite = value ? this.expbycyanite : (uint?)null;    
      }
    }
    /// <summary>
    /// The ShouldSerialize and Reset pairs are matched by exact name, so they must follow any
    /// rename of their property.
    /// </summary>
    private bool ShouldSerializeexpbycyanite() { return expbycyaniteSpecified; }
    private void Resetexpbycyanite() { expbycyaniteSpecified = false; }

    /// <summary>
    /// Keeps unrecognised fields from an incoming RetrieveData so that writing the object back out
    /// preserves them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
