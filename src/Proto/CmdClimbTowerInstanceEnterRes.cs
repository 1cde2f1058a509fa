/*
 * A protobuf-net message with one optional signed integer at tag 1. Its presence is kept in a
 * nullable backing field, so an unset value and a sent 0 stay distinct, although both read back as
 * 0.
 */
using System;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdClimbTowerInstanceEnterRes")]
  public class CmdClimbTowerInstanceEnterRes : global::ProtoBuf.IExtensible
  {
    public CmdClimbTowerInstanceEnterRes() {}

    private int? _insInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      // Turning the flag on stores the getter's 0, and turning it off removes the value;
      // ResetinsInfoId relies on the off case.
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
