/*
 * Response message holding an optional lastOpenTime and a repeated list of LuoLanInstanceIns
 * entries. The nullable backing field records whether lastOpenTime was present, and protobuf-net
 * calls ShouldSerializelastOpenTime to decide whether to write it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdLuoLanInstanceSignUpInfoRes")]
  public partial class CmdLuoLanInstanceSignUpInfoRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means the field was absent on the wire or never assigned. Any assignment, even 0, makes
    /// it present.
    /// </summary>
    private uint? _lastOpenTime;
    private readonly global::System.Collections.Generic.List<Proto.LuoLanInstanceIns> _insInfos = new global::System.Collections.Generic.List<Proto.LuoLanInstanceIns>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastOpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastOpenTime
    {
      get { return _lastOpenTime ?? default(uint); }
      set { _lastOpenTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastOpenTimeSpecified
    {
      get { return _lastOpenTime != null; }
      // Acts only when the requested state differs from the current one. Setting true on an unset
      // field stores the getter's 0, setting false clears it, and a repeated true keeps the held
      // value.
      set { if (value == (_lastOpenTime == null)) _lastOpenTime = value ? this.lastOpenTime : (uint?)null; }
    }
    private bool ShouldSerializelastOpenTime() { return lastOpenTimeSpecified; }
    private void ResetlastOpenTime() { lastOpenTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, Name=@"insInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.LuoLanInstanceIns> insInfos
    {
      get { return _insInfos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
