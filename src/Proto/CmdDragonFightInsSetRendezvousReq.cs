/*
 * Defines a request holding two optional signed coordinates, posx as field 1 and posy as field 2.
 * It is laid out the same way as CmdDragonFightInsRendezvousNtf but is a separate type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsSetRendezvousReq")]
  [global::System.Serializable]
  public class CmdDragonFightInsSetRendezvousReq : pb::IExtensible {
    /// <summary>
    /// Null marks a coordinate that was not assigned; it is then left out of the message and reads
    /// back as 0.
    /// </summary>
    private int? _posx;
    private int? _posy;
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsSetRendezvousReq() {}
    
    /// <summary>
    /// Assigning any value, including 0, makes the field present, so posx = 0 is still written as
    /// field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posx {
      get { return _posx ?? default(int); }
      set { _posx = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posxSpecified {
      get { return _posx != null; }
      set { if (value == (_posx == null)) _posx = value ? this.posx : (int?)null; }
    }
    private bool ShouldSerializeposx() { return posxSpecified; }
    private void Resetposx() { posxSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posy {
      get { return _posy ?? default(int); }
      set { _posy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posySpecified {
      // Presence is judged by the backing field alone, not by whether the coordinate is nonzero.
      get { return _posy != null; }
      set { if (value == (_posy == null)) _posy = value ? this.posy : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention; returning false leaves field 2 out of the
    /// output entirely.
    /// </summary>
    private bool ShouldSerializeposy() { return posySpecified; }
    private void Resetposy() { posySpecified = false; }
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
