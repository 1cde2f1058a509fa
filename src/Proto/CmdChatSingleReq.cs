/*
 * A protobuf-net message holding an optional 64-bit unsigned roleId at tag 1, an optional
 * byte-array msg at tag 2 and a repeated ChatField list at tag 3. Reading an absent field returns
 * 0 for the id and null for the array. The Specified flags and private ShouldSerialize methods,
 * built on the backing fields, decide which fields protobuf-net writes.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChatSingleReq")]
  public class CmdChatSingleReq : global::ProtoBuf.IExtensible
  {
    public CmdChatSingleReq() {}

    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      // Returns 0 both when roleId was sent as 0 and when it was never set; only roleIdSpecified
      // tells the two apart.
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private byte[] _msg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
      // Setting true on a null msg leaves it null, because only assigning a non-null array through
      // msg makes the field present. Setting false clears it.
      set { if (value == (_msg == null)) _msg = value ? msg : (byte[])null; }
    }
    private bool ShouldSerializemsg() { return msgSpecified; }
    private void Resetmsg() { msgSpecified = false; }

    private readonly global::System.Collections.Generic.List<ChatField> _field = new global::System.Collections.Generic.List<ChatField>();
    [global::ProtoBuf.ProtoMember(3, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatField> field
    {
      get { return _field; }
    }

    /// <summary>
    /// Fields read with unknown tags land here, so they can be written back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
  }
}
