/*
 * A protobuf-net message pairing two sides of the same shape, each with an optional 64-bit
 * unsigned id, a byte-array name and an unsigned integer. The src side uses tags 1, 2 and 7, and
 * the dst side uses tags 3, 4 and 8. An optional byte-array msg sits at tag 5 and a repeated
 * ChatField list at tag 6. Integer fields keep presence in nullable backing fields and arrays keep
 * it in their reference. The private ShouldSerialize methods pass that presence to protobuf-net,
 * so unset fields are skipped on write and read back as absent.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChatSingleRes")]
  public class CmdChatSingleRes : global::ProtoBuf.IExtensible
  {
    public CmdChatSingleRes() {}

    private ulong? _srcRoleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"srcRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong srcRoleId
    {
      // An absent id reads as 0, so code that must know whether the id arrived should test
      // srcRoleIdSpecified first.
      get { return _srcRoleId ?? default(ulong); }
      set { _srcRoleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool srcRoleIdSpecified
    {
      get { return _srcRoleId != null; }
      // For example, on a fresh object, setting srcRoleIdSpecified to true stores 0, and the field
      // is then written as 0. Setting it back to false restores the absent state.
      set { if (value == (_srcRoleId == null)) _srcRoleId = value ? this.srcRoleId : (ulong?)null; }
    }
    private bool ShouldSerializesrcRoleId() { return srcRoleIdSpecified; }
    private void ResetsrcRoleId() { srcRoleIdSpecified = false; }

    private byte[] _srcRoleName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"srcRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] srcRoleName
    {
      // Returns null when the field is absent, so check for null before decoding the bytes.
      get { return _srcRoleName ?? default(byte[]); }
      set { _srcRoleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool srcRoleNameSpecified
    {
      get { return _srcRoleName != null; }
      // Setting true leaves a null array null, since there is nothing to store; presence comes
      // only from assigning an array.
      set { if (value == (_srcRoleName == null)) _srcRoleName = value ? srcRoleName : (byte[])null; }
    }
    private bool ShouldSerializesrcRoleName() { return srcRoleNameSpecified; }
    private void ResetsrcRoleName() { srcRoleNameSpecified = false; }

    private ulong? _dstRoleId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dstRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong dstRoleId
    {
      get { return _dstRoleId ?? default(ulong); }
      set { _dstRoleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dstRoleIdSpecified
    {
      get { return _dstRoleId != null; }
      set { if (value == (_dstRoleId == null)) _dstRoleId = value ? this.dstRoleId : (ulong?)null; }
    }
    private bool ShouldSerializedstRoleId() { return dstRoleIdSpecified; }
    private void ResetdstRoleId() { dstRoleIdSpecified = false; }

    private byte[] _dstRoleName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dstRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] dstRoleName
    {
      // The getter hands out the stored array itself, so writing into it changes what this message
      // will serialize.
      get { return _dstRoleName ?? default(byte[]); }
      set { _dstRoleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dstRoleNameSpecified
    {
      get { return _dstRoleName != null; }
      set { if (value == (_dstRoleName == null)) _dstRoleName = value ? dstRoleName : (byte[])null; }
    }
    private bool ShouldSerializedstRoleName() { return dstRoleNameSpecified; }
    private void ResetdstRoleName() { dstRoleNameSpecified = false; }

    private byte[] _msg;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] msg
    {
      get { return _msg ?? default(byte[]); }
      set { _msg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool msgSpecified
    {
      get { return _msg != null; }
      set { if (value == (_msg == null)) _msg = value ? msg : (byte[])null; }
    }
    private bool ShouldSerializemsg() { return msgSpecified; }
    private void Resetmsg() { msgSpecified = false; }

    private readonly global::System.Collections.Generic.List<ChatField> _field = new global::System.Collections.Generic.List<ChatField>();
    /// <summary>
    /// Tag 6 sits between msg at 5 and the two unsigned fields at 7 and 8. The list has no setter,
    /// so change its contents with Clear and Add.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatField> field
    {
      get { return _field; }
    }

    private uint? _srcRoleVip;
    /// <summary>
    /// Written as an unsigned varint: values from 0 to 127 take one byte, and the largest uint
    /// takes five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"srcRoleVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint srcRoleVip
    {
      get { return _srcRoleVip ?? default(uint); }
      set { _srcRoleVip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool srcRoleVipSpecified
    {
      get { return _srcRoleVip != null; }
      set { if (value == (_srcRoleVip == null)) _srcRoleVip = value ? this.srcRoleVip : (uint?)null; }
    }
    private bool ShouldSerializesrcRoleVip() { return srcRoleVipSpecified; }
    private void ResetsrcRoleVip() { srcRoleVipSpecified = false; }

    private uint? _dstRoleVip;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dstRoleVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dstRoleVip
    {
      get { return _dstRoleVip ?? default(uint); }
      set { _dstRoleVip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dstRoleVipSpecified
    {
      get { return _dstRoleVip != null; }
      // Does nothing when the requested presence matches the current one, so setting true again
      // does not overwrite a stored dstRoleVip with 0.
      set { if (value == (_dstRoleVip == null)) _dstRoleVip = value ? this.dstRoleVip : (uint?)null; }
    }
    private bool ShouldSerializedstRoleVip() { return dstRoleVipSpecified; }
    private void ResetdstRoleVip() { dstRoleVipSpecified = false; }

    /// <summary>
    /// Created only when first needed, and it keeps any undeclared fields seen on read.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
  }
}
