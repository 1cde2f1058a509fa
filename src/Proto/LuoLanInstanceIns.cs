/*
 * Groups an optional infoId with a repeated list of LuoLanInstanceGuild records, and is itself
 * collected in CmdLuoLanInstanceSignUpInfoRes.insInfos. infoId uses the nullable presence pattern
 * with a Specified flag. guildInfos is a get-only list that protobuf-net appends to on decode.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanInstanceIns")]
  public partial class LuoLanInstanceIns : global::ProtoBuf.IExtensible
  {
    private int? _infoId;
    /// <summary>
    /// Never null, and an empty list is not written. A decoded message with no guild entries
    /// therefore also yields an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.LuoLanInstanceGuild> _guildInfos = new global::System.Collections.Generic.List<Proto.LuoLanInstanceGuild>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      // Setting true on an unset infoId stores 0, and setting false clears it. The setter ignores
      // calls that match the current state.
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, Name=@"guildInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.LuoLanInstanceGuild> guildInfos
    {
      get { return _guildInfos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
