/*
 * Defines a notification with the same two optional uint fields as the enhance reply: level at
 * field 1 and enhancevalue at field 2. Each has a nullable backing store, so presence survives a
 * round trip.
 */
using System;

using Proto;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGodWingListNtf")]
  public class CmdGodWingListNtf : global::ProtoBuf.IExtensible
  {
    public CmdGodWingListNtf() {}
    
    private uint? _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      // Example: with _level null, levelSpecified = true leaves level reading 0 but now present,
      // so field 1 is serialized with value 0; levelSpecified = false then returns it to null.
      set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }
    
    private uint? _enhancevalue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enhancevalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enhancevalue
    {
      // Reads 0 both when unset and when explicitly 0; check enhancevalueSpecified to tell the two
      // apart.
      get { return _enhancevalue?? default(uint); }
      set { _enhancevalue = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enhancevalueSpecified
    {
      get { return _enhancevalue != null; }
      set { if (value == (_enhancevalue == null)) _enhancevalue = value ? this.enhancevalue : (uint?)null; }
    }
    private bool ShouldSerializeenhancevalue() { return enhancevalueSpecified; }
    private void Resetenhancevalue() { enhancevalueSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Lazily creates the unknown-field store only when protobuf-net passes createIfMissing as
    /// true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
