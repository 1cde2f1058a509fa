/*
 * Defines a request with two optional fields, checkHash as bytes at field 1 and checkWhite as a
 * bool at field 2, each written only when present.
 */
using System;

using Proto;

namespace WorldSvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGMWorldGMInfoReq")]
  public class CmdGMWorldGMInfoReq : global::ProtoBuf.IExtensible
  {
    public CmdGMWorldGMInfoReq() {}
    
    private byte[] _checkHash;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkHash", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] checkHash
    {
      // Returns the stored array itself, or null when field 1 was absent or never assigned.
      get { return _checkHash?? default(byte[]); }
      set { _checkHash = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool checkHashSpecified
    {
      get { return _checkHash != null; }
      // Setting true while _checkHash is null copies null back, so the field stays absent until an
      // array is assigned.
      set { if (value == (_checkHash == null)) _checkHash = value ? this.checkHash : (byte[])null; }
    }
    private bool ShouldSerializecheckHash() { return checkHashSpecified; }
    private void ResetcheckHash() { checkHashSpecified = false; }
    
    private bool? _checkWhite;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"checkWhite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool checkWhite
    {
      get { return _checkWhite?? default(bool); }
      set { _checkWhite = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool checkWhiteSpecified
    {
      get { return _checkWhite != null; }
      // Setting true while unset stores false, making an explicit false that is then serialized;
      // setting false clears the value whether it held true or false.
      set { if (value == (_checkWhite == null)) _checkWhite = value ? this.checkWhite : (bool?)null; }
    }
    private bool ShouldSerializecheckWhite() { return checkWhiteSpecified; }
    private void ResetcheckWhite() { checkWhiteSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
