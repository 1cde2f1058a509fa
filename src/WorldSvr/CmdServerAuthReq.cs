/*
 * Defines a request with six optional fields: id, port and port2 as varint uints at 1, 4 and 5,
 * and data, hash and key as byte arrays at 2, 3 and 6. Each uint keeps presence in a nullable
 * field, so 0 can be sent on purpose, while each array is absent exactly when it is null.
 * protobuf-net calls the ShouldSerialize methods to skip absent fields and stores any undeclared
 * fields it reads in the extension object.
 */
using System;

using Proto;

namespace WorldSvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdServerAuthReq")]
  public class CmdServerAuthReq : global::ProtoBuf.IExtensible
  {
    public CmdServerAuthReq() {}
    
    /// <summary>
    /// Null until assigned or read from field 1; id reads 0 while null.
    /// </summary>
    private uint? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }
    
    /// <summary>
    /// Absent exactly when null; for an unset field the getter's ?? default(byte[]) returns null,
    /// not an empty array.
    /// </summary>
    private byte[] _data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] data
    {
      get { return _data?? default(byte[]); }
      set { _data = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dataSpecified
    {
      get { return _data != null; }
      // Setting true on a null field re-stores null, so dataSpecified stays false until an array
      // is assigned; setting false drops the stored array.
      set { if (value == (_data == null)) _data = value ? this.data : (byte[])null; }
    }
    private bool ShouldSerializedata() { return dataSpecified; }
    private void Resetdata() { dataSpecified = false; }
    
    private byte[] _hash;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
      set { if (value == (_hash == null)) _hash = value ? this.hash : (byte[])null; }
    }
    private bool ShouldSerializehash() { return hashSpecified; }
    private void Resethash() { hashSpecified = false; }
    
    /// <summary>
    /// TwosComplement on a uint is a plain varint, so a value such as 100 takes one byte and 300
    /// takes two; the full uint range fits.
    /// </summary>
    private uint? _port;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint port
    {
      get { return _port?? default(uint); }
      set { _port = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool portSpecified
    {
      get { return _port != null; }
      set { if (value == (_port == null)) _port = value ? this.port : (uint?)null; }
    }
    private bool ShouldSerializeport() { return portSpecified; }
    private void Resetport() { portSpecified = false; }
    
    /// <summary>
    /// Independent of port: either, both or neither may be present, and a 0 here is sent only when
    /// port2 was assigned or port2Specified was set true.
    /// </summary>
    private uint? _port2;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"port2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint port2
    {
      get { return _port2?? default(uint); }
      set { _port2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool port2Specified
    {
      get { return _port2 != null; }
      set { if (value == (_port2 == null)) _port2 = value ? this.port2 : (uint?)null; }
    }
    private bool ShouldSerializeport2() { return port2Specified; }
    private void Resetport2() { port2Specified = false; }
    
    /// <summary>
    /// Stored by reference, like data and hash; altering the array after assignment alters what is
    /// later serialized as field 6.
    /// </summary>
    private byte[] _key;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] key
    {
      get { return _key?? default(byte[]); }
      set { _key = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool keySpecified
    {
      get { return _key != null; }
      set { if (value == (_key == null)) _key = value ? this.key : (byte[])null; }
    }
    private bool ShouldSerializekey() { return keySpecified; }
    private void Resetkey() { keySpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
