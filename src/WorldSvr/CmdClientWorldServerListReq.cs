/*
 * Defines a request with seven optional fields: chanel, hversion, mversion and lversion as varint
 * uints, userId and checkHash as length-delimited byte arrays, and isIos as a bool. Value-type
 * fields keep presence in a nullable backing field, while the byte-array fields use null itself as
 * the marker for absence. protobuf-net consults each ShouldSerialize method, so only assigned
 * fields reach the wire. Reading an absent field yields 0, false or null.
 */
using System;

using Proto;

namespace WorldSvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdClientWorldServerListReq")]
  public class CmdClientWorldServerListReq : global::ProtoBuf.IExtensible
  {
    public CmdClientWorldServerListReq() {}
    
    /// <summary>
    /// Null until assigned; setting chanel to 0 still counts as present and is written as field 1.
    /// </summary>
    private uint? _chanel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chanel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chanel
    {
      get { return _chanel?? default(uint); }
      set { _chanel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool chanelSpecified
    {
      get { return _chanel != null; }
      set { if (value == (_chanel == null)) _chanel = value ? this.chanel : (uint?)null; }
    }
    private bool ShouldSerializechanel() { return chanelSpecified; }
    private void Resetchanel() { chanelSpecified = false; }
    
    /// <summary>
    /// The array is held by reference: the getter hands back this same instance, so changing its
    /// bytes afterward changes what gets serialized.
    /// </summary>
    private byte[] _userId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] userId
    {
      // The ?? default(byte[]) yields null, so an unset userId reads as null rather than as an
      // empty array, and readers must allow for null.
      get { return _userId?? default(byte[]); }
      set { _userId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool userIdSpecified
    {
      get { return _userId != null; }
      // Unlike the uint fields, setting userIdSpecified to true while unset has no effect: it
      // stores this.userId, which is still null. Only assigning an array makes the field present,
      // and false clears it.
      set { if (value == (_userId == null)) _userId = value ? this.userId : (byte[])null; }
    }
    private bool ShouldSerializeuserId() { return userIdSpecified; }
    private void ResetuserId() { userIdSpecified = false; }
    
    /// <summary>
    /// Same null-as-absent rule as userId; an empty non-null array counts as present and is written
    /// as field 3 with zero length.
    /// </summary>
    private byte[] _checkHash;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"checkHash", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] checkHash
    {
      get { return _checkHash?? default(byte[]); }
      set { _checkHash = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool checkHashSpecified
    {
      get { return _checkHash != null; }
      set { if (value == (_checkHash == null)) _checkHash = value ? this.checkHash : (byte[])null; }
    }
    private bool ShouldSerializecheckHash() { return checkHashSpecified; }
    private void ResetcheckHash() { checkHashSpecified = false; }
    
    /// <summary>
    /// hversion, mversion and lversion are fields 4, 5 and 6, each an independent optional uint, so
    /// any subset of them may be present.
    /// </summary>
    private uint? _hversion;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hversion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hversion
    {
      get { return _hversion?? default(uint); }
      set { _hversion = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hversionSpecified
    {
      get { return _hversion != null; }
      set { if (value == (_hversion == null)) _hversion = value ? this.hversion : (uint?)null; }
    }
    private bool ShouldSerializehversion() { return hversionSpecified; }
    private void Resethversion() { hversionSpecified = false; }
    
    private uint? _mversion;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mversion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mversion
    {
      get { return _mversion?? default(uint); }
      set { _mversion = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mversionSpecified
    {
      get { return _mversion != null; }
      set { if (value == (_mversion == null)) _mversion = value ? this.mversion : (uint?)null; }
    }
    private bool ShouldSerializemversion() { return mversionSpecified; }
    private void Resetmversion() { mversionSpecified = false; }
    
    private uint? _lversion;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lversion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lversion
    {
      get { return _lversion?? default(uint); }
      set { _lversion = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lversionSpecified
    {
      get { return _lversion != null; }
      set { if (value == (_lversion == null)) _lversion = value ? this.lversion : (uint?)null; }
    }
    private bool ShouldSerializelversion() { return lversionSpecified; }
    private void Resetlversion() { lversionSpecified = false; }
    
    /// <summary>
    /// isIos reads false when unset; isIosSpecified separates an explicit false, which is written,
    /// from an absent field, which is not.
    /// </summary>
    private bool? _isIos;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isIos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isIos
    {
      get { return _isIos?? default(bool); }
      set { _isIos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isIosSpecified
    {
      get { return _isIos != null; }
      set { if (value == (_isIos == null)) _isIos = value ? this.isIos : (bool?)null; }
    }
    private bool ShouldSerializeisIos() { return isIosSpecified; }
    private void ResetisIos() { isIosSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
