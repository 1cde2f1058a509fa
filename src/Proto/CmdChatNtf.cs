/*
 * A protobuf-net message with one repeated ChatField list and ten optional fields: signed and
 * unsigned integers, 64-bit unsigned ids, and raw byte arrays whose text encoding is left to the
 * caller. Each optional field has a backing store, a Specified flag over it, and private
 * ShouldSerialize and Reset methods. protobuf-net finds these methods by name and uses them to
 * decide what to write and how to clear. Wire tags, not member order, identify fields: pos is tag
 * 2 even though it is declared after tags 5 and 6.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChatNtf")]
  public class CmdChatNtf : global::ProtoBuf.IExtensible
  {
    public CmdChatNtf() {}

    /// <summary>
    /// Stays null until set or read from a stream. The getter then reports 0, so use
    /// roleIdSpecified to tell an absent id from an id of 0.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // Acts only when presence changes: true on an absent field stores the default 0, false
      // clears it, and repeating the current state does nothing.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Unlike the integer fields, the array reference itself marks presence, so assigning null
    /// through roleName makes the field absent and it is not written.
    /// </summary>
    private byte[] _roleName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] roleName
    {
      get { return _roleName ?? default(byte[]); }
      set { _roleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified
    {
      get { return _roleName != null; }
      // While the array is null, setting true stores roleName, which is still null, so the field
      // stays absent. A non-null array must be assigned to make it present.
      set { if (value == (_roleName == null)) _roleName = value ? roleName : (byte[])null; }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    private uint? _occupation;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified
    {
      get { return _occupation != null; }
      set { if (value == (_occupation == null)) _occupation = value ? this.occupation : (uint?)null; }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    private int? _pos;
    /// <summary>
    /// Uses TwosComplement, so a negative pos such as -1 goes on the wire as a ten-byte varint,
    /// while 0 to 127 take one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos ?? default(int); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      set { if (value == (_pos == null)) _pos = value ? this.pos : (int?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    private byte[] _msg;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    /// <summary>
    /// Has no setter and no Specified flag. An empty list writes nothing, and protobuf-net adds
    /// items it reads to this same list, so reading into an object that already holds items appends
    /// to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatField> _field = new global::System.Collections.Generic.List<ChatField>();
    [global::ProtoBuf.ProtoMember(4, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatField> field
    {
      get { return _field; }
    }

    private uint? _roleVip;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"roleVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint roleVip
    {
      get { return _roleVip ?? default(uint); }
      set { _roleVip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleVipSpecified
    {
      get { return _roleVip != null; }
      set { if (value == (_roleVip == null)) _roleVip = value ? this.roleVip : (uint?)null; }
    }
    private bool ShouldSerializeroleVip() { return roleVipSpecified; }
    private void ResetroleVip() { roleVipSpecified = false; }

    private ulong? _roleGuildUid;
    /// <summary>
    /// Ids of 2^63 or more still encode, but each then takes a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"roleGuildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleGuildUid
    {
      get { return _roleGuildUid ?? default(ulong); }
      set { _roleGuildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleGuildUidSpecified
    {
      get { return _roleGuildUid != null; }
      set { if (value == (_roleGuildUid == null)) _roleGuildUid = value ? this.roleGuildUid : (ulong?)null; }
    }
    private bool ShouldSerializeroleGuildUid() { return roleGuildUidSpecified; }
    private void ResetroleGuildUid() { roleGuildUidSpecified = false; }

    private byte[] _roleGuildName;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"roleGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] roleGuildName
    {
      get { return _roleGuildName ?? default(byte[]); }
      // The setter keeps the caller's array rather than a copy, so changing that array later
      // changes what this message serializes.
      set { _roleGuildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleGuildNameSpecified
    {
      get { return _roleGuildName != null; }
      set { if (value == (_roleGuildName == null)) _roleGuildName = value ? roleGuildName : (byte[])null; }
    }
    private bool ShouldSerializeroleGuildName() { return roleGuildNameSpecified; }
    private void ResetroleGuildName() { roleGuildNameSpecified = false; }

    private byte[] _serverName;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"serverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] serverName
    {
      get { return _serverName ?? default(byte[]); }
      set { _serverName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool serverNameSpecified
    {
      get { return _serverName != null; }
      set { if (value == (_serverName == null)) _serverName = value ? serverName : (byte[])null; }
    }
    private bool ShouldSerializeserverName() { return serverNameSpecified; }
    private void ResetserverName() { serverNameSpecified = false; }

    /// <summary>
    /// Tag 11 still fits a one-byte field key, as every tag from 1 to 15 does.
    /// </summary>
    private int? _headIcon;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon ?? default(int); }
      set { _headIcon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool headIconSpecified
    {
      get { return _headIcon != null; }
      set { if (value == (_headIcon == null)) _headIcon = value ? this.headIcon : (int?)null; }
    }
    private bool ShouldSerializeheadIcon() { return headIconSpecified; }
    private void ResetheadIcon() { headIconSpecified = false; }

    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject, and only when createIfMissing is true. It
    /// holds any fields read with undeclared tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
