/*
 * Carries one optional unsigned count, field 1, written as a plain varint. Presence lives in a
 * nullable field, so an unsent count and a sent zero stay distinct.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsConKillNtf")]
  [global::System.Serializable]
  public class CmdDragonFightInsConKillNtf : pb::IExtensible {
    /// <summary>
    /// Null until assigned or decoded; while null, conkill reads 0.
    /// </summary>
    private uint? _conkill;
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsConKillNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"conkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint conkill {
      get { return _conkill ?? default(uint); }
      set { _conkill = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool conkillSpecified {
      get { return _conkill != null; }
      set { if (value == (_conkill == null)) _conkill = value ? this.conkill : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by name to decide whether to write field 1, so a 0 that was set
    /// explicitly is still sent.
    /// </summary>
    private bool ShouldSerializeconkill() { return conkillSpecified; }
    private void Resetconkill() { conkillSpecified = false; }
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
