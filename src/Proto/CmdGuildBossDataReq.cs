/*
 * Defines a protobuf-net message holding one optional integer in field 1. A nullable backing field
 * records whether the value was set, so an unset value is left off the wire while an explicit zero
 * is still written.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildBossDataReq")]
  public class CmdGuildBossDataReq : global::ProtoBuf.IExtensible
  {
    private int? _actId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified
    {
      get { return _actId != null; }
      // Acts only when the request differs from the current state: true on an unset field stores
      // 0, and false clears a set field to null.
      set { if (value == (_actId == null)) _actId = value ? this.actId : (int?)null; }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
