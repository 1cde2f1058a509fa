/*
 * Carries one optional boolean, field 1, as a protobuf-net message. A nullable backing field
 * records whether the value was sent, kept apart from the value itself.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsChaosStateNtf")]
  [global::System.Serializable]
  public class CmdDragonFightInsChaosStateNtf : pb::IExtensible {
    /// <summary>
    /// Null means field 1 is absent, so bOpen reads false and nothing is written.
    /// </summary>
    private bool? _bOpen;
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsChaosStateNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bOpen {
      get { return _bOpen ?? default(bool); }
      set { _bOpen = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bOpenSpecified {
      get { return _bOpen != null; }
      // Acts only when the requested state differs from the current presence. Setting true on an
      // absent field stores false and makes it present; setting false clears it; a matching value
      // leaves it unchanged.
      set { if (value == (_bOpen == null)) _bOpen = value ? this.bOpen : (bool?)null; }
    }
    private bool ShouldSerializebOpen() { return bOpenSpecified; }
    private void ResetbOpen() { bOpenSpecified = false; }
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
