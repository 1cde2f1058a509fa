/*
 * A protobuf-net message with two optional fields, a signed pos at tag 1 and a byte-array msg at
 * tag 2, plus a repeated ChatField list at tag 3. Presence of pos lives in a nullable int, and
 * presence of msg lives in the array reference itself. The private ShouldSerialize methods return
 * those flags, so protobuf-net writes only the fields that were set.
 */
using System;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChatReq")]
  public class CmdChatReq : global::ProtoBuf.IExtensible
  {
    public CmdChatReq() {}


    private int? _pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      // Setting true while pos is absent stores 0 so that it will be written, and setting false
      // clears it. Repeating the current state changes nothing.
      set { if (value == (_pos == null)) _pos = value ? this.pos : (int?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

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
      set { if (value == (_msg == null)) _msg = value ? msg : (byte[])null; }
    }
    private bool ShouldSerializemsg() { return msgSpecified; }
    private void Resetmsg() { msgSpecified = false; }

    /// <summary>
    /// The list reference is read-only, so callers add and remove items directly. Each item becomes
    /// one tag-3 entry, written in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatField> _field = new global::System.Collections.Generic.List<ChatField>();
    [global::ProtoBuf.ProtoMember(3, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatField> field
    {
      get { return _field; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject,createIfMissing);}
  }
}
