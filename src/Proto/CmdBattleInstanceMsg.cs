/*
 * Message classes for a battle instance exchange: a notification with two uint time values, an
 * enter request carrying an int infoId, and an enter response carrying infoId plus two uint
 * remaining-time values. Each scalar sits in a nullable backing field so "never set" and "set to
 * 0" stay distinct. The public property returns the default when unset, the ...Specified property
 * reports and toggles presence, and the private ShouldSerialize/Reset pair lets protobuf-net leave
 * absent members out when writing.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBattleInstanceDataNtf")]
  public class CmdBattleInstanceDataNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was never set or was cleared; an explicit 0 is kept as a value and is
    /// still written.
    /// </summary>
    private uint? _leftTime;
    private uint? _time;
    /// <summary>
    /// Tag 1 is how peers identify the field, so renumbering breaks compatibility. TwosComplement
    /// writes a plain varint: leftTime = 300 goes out as tag byte 0x08, then 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leftTime
    {
      // An unset field reads as 0 here, so callers that must tell "absent" from 0 check
      // leftTimeSpecified instead.
      get { return _leftTime ?? default(uint); }
      set { _leftTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftTimeSpecified {
      get { return _leftTime != null; }
      set {
        // Acts only when the request changes state. True on an unset field stores the getter's
        // current value, 0, so the field becomes present as 0. False on a set field clears it to
        // null. True on a field already holding 7 leaves 7 as it is.
        if (value == (_leftTime == null))
          _leftTime = value ? this.leftTime : (uint?)null;    
      }
    }
    /// <summary>
    /// protobuf-net finds these hooks by the name pattern ShouldSerialize/Reset plus the member
    /// name, so renaming the property alone unhooks them. While the field is null, tag 1 is not
    /// written.
    /// </summary>
    private bool ShouldSerializeleftTime() { return leftTimeSpecified; }
    private void ResetleftTime() { leftTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified {
      get { return _time != null; }
      set {
        if (value == (_time == null))
          _time = value ? this.time : (uint?)null;    
      }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    /// <summary>
    /// Created on demand by Extensible.GetExtensionObject when createIfMissing is true. It keeps
    /// tags this class does not declare, so they survive a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBattleInstanceEnterReq")]
  public class CmdBattleInstanceEnterReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// infoId is a signed int written as a plain varint, not zigzag, so a negative value takes ten
    /// bytes on the wire.
    /// </summary>
    private int? _infoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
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

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBattleInstanceEnterRes")]
  public class CmdBattleInstanceEnterRes : global::ProtoBuf.IExtensible {
    private int? _infoId;
    /// <summary>
    /// Each of the three optional members tracks its presence on its own, so a response may carry
    /// any subset of them.
    /// </summary>
    private uint? _insLeftTime;
    private uint? _roleLeftTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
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

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"insLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint insLeftTime
    {
      get { return _insLeftTime ?? default(uint); }
      set { _insLeftTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insLeftTimeSpecified {
      get { return _insLeftTime != null; }
      set {
        if (value == (_insLeftTime == null))
          _insLeftTime = value ? this.insLeftTime : (uint?)null;    
      }
    }
    private bool ShouldSerializeinsLeftTime() { return insLeftTimeSpecified; }
    private void ResetinsLeftTime() { insLeftTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint roleLeftTime
    {
      get { return _roleLeftTime ?? default(uint); }
      set { _roleLeftTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleLeftTimeSpecified {
      get { return _roleLeftTime != null; }
      set {
        if (value == (_roleLeftTime == null))
          _roleLeftTime = value ? this.roleLeftTime : (uint?)null;    
      }
    }
    private bool ShouldSerializeroleLeftTime() { return roleLeftTimeSpecified; }
    private void ResetroleLeftTime() { roleLeftTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
