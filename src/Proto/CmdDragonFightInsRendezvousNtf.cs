/*
 * Defines a notification carrying an optional signed position as two integers, posx in field 1 and
 * posy in field 2. Each axis is tracked for presence separately, so one can be sent without the
 * other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsRendezvousNtf")]
  [global::System.Serializable]
  public class CmdDragonFightInsRendezvousNtf : pb::IExtensible {
    /// <summary>
    /// Both coordinates are null until set; an unsent axis reads 0, the same as a real position of
    /// 0.
    /// </summary>
    private int? _posx;
    private int? _posy;
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsRendezvousNtf() {}
    
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative coordinate such as -1 takes ten bytes on
    /// the wire, while small positive values take one or two.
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
      // Setting posxSpecified to true on an absent value stores 0 so it is sent; setting it to
      // false drops it.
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
      get { return _posy != null; }
      set { if (value == (_posy == null)) _posy = value ? this.posy : (int?)null; }
    }
    private bool ShouldSerializeposy() { return posySpecified; }
    private void Resetposy() { posySpecified = false; }
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
