/*
 * Describes one equipment set as a protobuf-net message. It has two optional numbers, an optional
 * nested Wing message, and two repeated lists of nested Body messages, with Body and Wing declared
 * inside the class. Scalar fields keep nullable backing fields, so absence shows through their
 * Specified flags, and the wing is absent when its reference is null. The lists are never null and
 * write nothing when empty. The outer class, Body and Wing each keep their own extension store for
 * undeclared fields.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Top1EquipInfo")]
  public class Top1EquipInfo : global::ProtoBuf.IExtensible {
    private uint? _occupation;
    private uint? _fashionId;
    /// <summary>
    /// Null means there is no wing field. The DefaultValue(null) on the property tells protobuf-net
    /// the same, so a null wing is not written.
    /// </summary>
    private Top1EquipInfo.Wing _wing;
    /// <summary>
    /// Both lists are readonly and created here, so their getters never return null. protobuf-net
    /// adds decoded items into these same instances.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Top1EquipInfo.Body> _body = new global::System.Collections.Generic.List<Top1EquipInfo.Body>();
    /// <summary>
    /// _Bodys is a separate list from _body with the same element type, and filling one never
    /// touches the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Top1EquipInfo.Body> _Bodys = new global::System.Collections.Generic.List<Top1EquipInfo.Body>();
    /// <summary>
    /// TwosComplement writes the number as a plain varint; for example, 300 takes two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        // This acts only on a change of state. Switching on while the field is absent stores
        // occupation's default, making it present as 0. Switching on while present, or off while
        // absent, does nothing.
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (uint?)null;    
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fashionId
    {
      get { return _fashionId ?? default(uint); }
      set { _fashionId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fashionIdSpecified {
      get { return _fashionId != null; }
      set {
        if (value == (_fashionId == null))
          _fashionId = value ? this.fashionId : (uint?)null;    
      }
    }
    /// <summary>
    /// protobuf-net finds this method by its name. Returning false keeps an absent fashionId out of
    /// the output, rather than writing 0.
    /// </summary>
    private bool ShouldSerializefashionId() { return fashionIdSpecified; }
    private void ResetfashionId() { fashionIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public Top1EquipInfo.Wing wing
    {
      get { return _wing; }
      set { _wing = value; }
    }

    /// <summary>
    /// Each Body is written as its own length-prefixed entry under tag 4, and an empty list writes
    /// nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Top1EquipInfo.Body> body
    {
      get { return _body; }
    }

    /// <summary>
    /// Tag 5 keeps Bodys apart on the wire. A decoder puts tag-4 entries into body and tag-5
    /// entries into Bodys.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"Bodys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Top1EquipInfo.Body> Bodys
    {
      get { return _Bodys; }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Body")]
    public class Body : global::ProtoBuf.IExtensible {
      private uint? _pos;
      private int? _infoId;
      private uint? _enhancelvl;
      private uint? _powerOnlvl;
      /// <summary>
      /// _Pos has its own backing field, separate from _pos. pos is tag 1 and Pos is tag 5, and
      /// setting one leaves the other unchanged.
      /// </summary>
      private BodyPosition? _Pos;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint pos
      {
        get { return _pos ?? default(uint); }
        set { _pos = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool posSpecified {
        get { return _pos != null; }
        set {
          if (value == (_pos == null))
            _pos = value ? this.pos : (uint?)null;    
        }
      }
      private bool ShouldSerializepos() { return posSpecified; }
      private void Resetpos() { posSpecified = false; }

      /// <summary>
      /// infoId is signed but uses TwosComplement rather than ZigZag, so a negative value such as
      /// -1 takes ten bytes on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int infoId
      {
        get { return _infoId ?? default(int); }
        set { _infoId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool infoIdSpecified {
        get { return _infoId != null; }
        set {
          if (value == (_infoId == null))
            _infoId = value ? this.infoId : (int?)null;    
        }
      }
      private bool ShouldSerializeinfoId() { return infoIdSpecified; }
      private void ResetinfoId() { infoIdSpecified = false; }

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enhancelvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint enhancelvl
      {
        get { return _enhancelvl ?? default(uint); }
        set { _enhancelvl = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool enhancelvlSpecified {
        get { return _enhancelvl != null; }
        set {
          if (value == (_enhancelvl == null))
            _enhancelvl = value ? this.enhancelvl : (uint?)null;    
        }
      }
      private bool ShouldSerializeenhancelvl() { return enhancelvlSpecified; }
      private void Resetenhancelvl() { enhancelvlSpecified = false; }

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"powerOnlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint powerOnlvl
      {
        get { return _powerOnlvl ?? default(uint); }
        set { _powerOnlvl = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool powerOnlvlSpecified {
        get { return _powerOnlvl != null; }
        set {
          if (value == (_powerOnlvl == null))
            _powerOnlvl = value ? this.powerOnlvl : (uint?)null;    
        }
      }
      private bool ShouldSerializepowerOnlvl() { return powerOnlvlSpecified; }
      private void ResetpowerOnlvl() { powerOnlvlSpecified = false; }

      /// <summary>
      /// Pos is written as the enum's underlying number. An absent Pos reads as
      /// default(BodyPosition), which is the enum's zero value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public BodyPosition Pos
      {
        get { return _Pos ?? default(BodyPosition); }
        set { _Pos = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool PosSpecified {
        get { return _Pos != null; }
        set {
          // The cast on null gives the conditional the type BodyPosition?, and the enum branch
          // converts to it.
          if (value == (_Pos == null))
            _Pos = value ? this.Pos : (BodyPosition?)null;    
        }
      }
      private bool ShouldSerializePos() { return PosSpecified; }
      private void ResetPos() { PosSpecified = false; }

      /// <summary>
      /// Body keeps its own extension store, separate from the outer message's, so undeclared
      /// fields inside one body entry stay with that entry.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Wing")]
    public class Wing : global::ProtoBuf.IExtensible {
      private int? _wingId;
      private uint? _level;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int wingId
      {
        get { return _wingId ?? default(int); }
        set { _wingId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool wingIdSpecified {
        get { return _wingId != null; }
        set {
          if (value == (_wingId == null))
            _wingId = value ? this.wingId : (int?)null;    
        }
      }
      private bool ShouldSerializewingId() { return wingIdSpecified; }
      private void ResetwingId() { wingIdSpecified = false; }

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint level
      {
        // An absent level reads as 0, so check levelSpecified to tell it apart from a level set to
        // 0.
        get { return _level ?? default(uint); }
        set { _level = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool levelSpecified {
        get { return _level != null; }
        set {
          if (value == (_level == null))
            _level = value ? this.level : (uint?)null;    
        }
      }
      private bool ShouldSerializelevel() { return levelSpecified; }
      private void Resetlevel() { levelSpecified = false; }

      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This is the outer message's extension store; each nested Body and Wing instance holds its
    /// own.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
