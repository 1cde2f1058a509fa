/*
 * Defines a reply with an optional uint ret at field 1 and optional bytes hash at field 2, each
 * written only when present.
 */
using System;

using Proto;

namespace WorldSvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdServerAuthRes")]
  public class CmdServerAuthRes : global::ProtoBuf.IExtensible
  {
    public CmdServerAuthRes() {}
    
    /// <summary>
    /// Null marks absence; ret reads 0 both when absent and when set to 0, so use retSpecified to
    /// tell them apart.
    /// </summary>
    private uint? _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret
    {
      get { return _ret?? default(uint); }
      set { _ret = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool retSpecified
    {
      get { return _ret != null; }
      // Example: retSpecified = true on an unset field stores 0 and makes it present; setting it
      // true again does nothing, because the state already matches.
      set { if (value == (_ret == null)) _ret = value ? this.ret : (uint?)null; }
    }
    private bool ShouldSerializeret() { return retSpecified; }
    private void Resetret() { retSpecified = false; }
    
    private byte[] _hash;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] hash
    {
      get { return _hash?? default(byte[]); }
      set { _hash = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hashSpecified
    {
      get { return _hash != null; }
      // Setting true while _hash is null leaves it null, so hash becomes present only when an
      // array is assigned.
      set { if (value == (_hash == null)) _hash = value ? this.hash : (byte[])null; }
    }
    private bool ShouldSerializehash() { return hashSpecified; }
    private void Resethash() { hashSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
