/*
 * Response message with a 64-bit unsigned guildUid and three signed 32-bit values (res, limitType
 * and limitLevel) as optional varint fields 1 through 4. Each is stored nullable, so the receiver
 * can tell a field the sender left out (Specified false, getter 0) from one explicitly set to 0.
 * Signed values use plain two's-complement varints rather than zigzag, which matters for negative
 * numbers.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRequestJoinRes")]
  public class CmdGuildRequestJoinRes : global::ProtoBuf.IExtensible
  {
    public CmdGuildRequestJoinRes() {}
    
    private ulong? _guildUid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildUid
    {
      get { return _guildUid ?? default(ulong); }
      set { _guildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildUidSpecified
    {
      get { return _guildUid != null; }
      set 
      { 
        if (value == (_guildUid== null))
          _guildUid = value ? this.guildUid : (ulong?)null;
      }
    }
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }
    
    /// <summary>
    /// With TwosComplement a negative int is sign-extended to 64 bits. So res = -1 takes ten bytes
    /// after its tag 0x10, while res = 1 takes one.
    /// </summary>
    private int? _res;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res
    {
      // A missing res reads as 0, so code that gives 0 a meaning cannot tell it from absence
      // without checking resSpecified.
      get { return _res ?? default(int); }
      set { _res = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resSpecified
    {
      get { return _res != null; }
      set 
      { 
        if (value == (_res== null))
          _res = value ? this.res : (int?)null;
      }
    }
    private bool ShouldSerializeres() { return resSpecified; }
    private void Resetres() { resSpecified = false; }
    
    /// <summary>
    /// Field 3 is set independently of the others, so a message may carry limitType without
    /// limitLevel, or the other way round.
    /// </summary>
    private int? _limitType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"limitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitType
    {
      get { return _limitType ?? default(int); }
      set { _limitType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool limitTypeSpecified
    {
      get { return _limitType != null; }
      set 
      { 
        // Assigning true while unset pins the current getter value, 0, as an explicit value;
        // assigning true again changes nothing.
        if (value == (_limitType== null))
          _limitType = value ? this.limitType : (int?)null;
      }
    }
    private bool ShouldSerializelimitType() { return limitTypeSpecified; }
    private void ResetlimitType() { limitTypeSpecified = false; }
    
    private int? _limitLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"limitLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitLevel
    {
      get { return _limitLevel ?? default(int); }
      set { _limitLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool limitLevelSpecified
    {
      get { return _limitLevel != null; }
      set 
      { 
        if (value == (_limitLevel== null))
          _limitLevel = value ? this.limitLevel : (int?)null;
      }
    }
    /// <summary>
    /// Returning false here omits field 4, so only a limitLevel that was set reaches the wire.
    /// </summary>
    private bool ShouldSerializelimitLevel() { return limitLevelSpecified; }
    private void ResetlimitLevel() { limitLevelSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
