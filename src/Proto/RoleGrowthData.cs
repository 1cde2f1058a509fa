/*
 * Defines role-growth messages: a passive skill entry, a rune cell, and an occupation talent
 * record whose nested Talent holds a point count, a list of class ids and a list of TalentUnit
 * entries. All follow the same contract pattern: nullable scalars with Specified and
 * ShouldSerialize/Reset pairs for presence, readonly lists filled in place, and an extension store
 * for unrecognised fields. Nested Talent messages are written inside OccupationTalent under its
 * tag 3, each with its own field numbering.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoPassiveSkill")]
  public class DtoPassiveSkill : global::ProtoBuf.IExtensible {
    /// <summary>
    /// passiveSkillId is signed and type is unsigned; a negative passiveSkillId takes ten bytes on
    /// the wire.
    /// </summary>
    private int? _passiveSkillId;
    private uint? _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"passiveSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int passiveSkillId
    {
      get { return _passiveSkillId ?? default(int); }
      set { _passiveSkillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool passiveSkillIdSpecified {
      get { return _passiveSkillId != null; }
      set {
        if (value == (_passiveSkillId == null))
          _passiveSkillId = value ? this.passiveSkillId : (int?)null;    
      }
    }
    private bool ShouldSerializepassiveSkillId() { return passiveSkillIdSpecified; }
    private void ResetpassiveSkillId() { passiveSkillIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified {
      get { return _type != null; }
      set {
        if (value == (_type == null))
          _type = value ? this.type : (uint?)null;    
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// Declared after the other members but bound to tag 3; protobuf-net orders fields by their
    /// ProtoMember number, not by their position in the class.
    /// </summary>
    private uint? _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        // Acts only on a change of state: true on an absent level stores 0, and false on a present
        // level stores null.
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RuneCell")]
  public class RuneCell : global::ProtoBuf.IExtensible {
    /// <summary>
    /// bool? lets activated hold three states: absent, false and true. With DataFormat.Default, a
    /// present value is a one-byte varint, 0 or 1.
    /// </summary>
    private bool? _activated;
    private int? _level;
    private int? _runeInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activated", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool activated
    {
      // Absent reads as false, the same as an explicit false; activatedSpecified distinguishes
      // them.
      get { return _activated ?? default(bool); }
      set { _activated = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool activatedSpecified {
      get { return _activated != null; }
      set {
        // Example: with _activated null, activatedSpecified = true stores this.activated, which is
        // false, so an explicit false is now written.
        if (value == (_activated == null))
          _activated = value ? this.activated : (bool?)null;    
      }
    }
    private bool ShouldSerializeactivated() { return activatedSpecified; }
    private void Resetactivated() { activatedSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"runeInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int runeInfoId
    {
      // Absent reads as 0; runeInfoIdSpecified tells an unset rune apart from an id of 0.
      get { return _runeInfoId ?? default(int); }
      set { _runeInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool runeInfoIdSpecified {
      get { return _runeInfoId != null; }
      set {
        if (value == (_runeInfoId == null))
          _runeInfoId = value ? this.runeInfoId : (int?)null;    
      }
    }
    private bool ShouldSerializeruneInfoId() { return runeInfoIdSpecified; }
    private void ResetruneInfoId() { runeInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OccupationTalent")]
  public class OccupationTalent : global::ProtoBuf.IExtensible {
    /// <summary>
    /// openpage and curpage are independent tags 1 and 2; the class does not check that one stays
    /// within the other.
    /// </summary>
    private uint? _openpage;
    private uint? _curpage;
    /// <summary>
    /// Readonly list of nested Talent messages; deserialization appends one entry per tag 3
    /// occurrence, in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OccupationTalent.Talent> _talent = new global::System.Collections.Generic.List<OccupationTalent.Talent>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint openpage
    {
      get { return _openpage ?? default(uint); }
      set { _openpage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool openpageSpecified {
      get { return _openpage != null; }
      set {
        if (value == (_openpage == null))
          _openpage = value ? this.openpage : (uint?)null;    
      }
    }
    private bool ShouldSerializeopenpage() { return openpageSpecified; }
    private void Resetopenpage() { openpageSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curpage
    {
      get { return _curpage ?? default(uint); }
      set { _curpage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curpageSpecified {
      get { return _curpage != null; }
      set {
        if (value == (_curpage == null))
          _curpage = value ? this.curpage : (uint?)null;    
      }
    }
    private bool ShouldSerializecurpage() { return curpageSpecified; }
    private void Resetcurpage() { curpageSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, Name=@"talent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OccupationTalent.Talent> talent
    {
      get { return _talent; }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Talent")]
    public class Talent : global::ProtoBuf.IExtensible {
      private uint? _point;
      /// <summary>
      /// Not marked packed, so each uint in talentclass is written under tag 2 with its own key.
      /// </summary>
      private readonly global::System.Collections.Generic.List<uint> _talentclass = new global::System.Collections.Generic.List<uint>();
      /// <summary>
      /// Each TalentUnit is a nested message under tag 3; an empty list writes nothing.
      /// </summary>
      private readonly global::System.Collections.Generic.List<TalentUnit> _unit = new global::System.Collections.Generic.List<TalentUnit>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint point
      {
        get { return _point ?? default(uint); }
        set { _point = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool pointSpecified {
        get { return _point != null; }
        set {
          if (value == (_point == null))
            _point = value ? this.point : (uint?)null;    
        }
      }
      /// <summary>
      /// point is written only while _point is non-null, including an explicit 0.
      /// </summary>
      private bool ShouldSerializepoint() { return pointSpecified; }
      private void Resetpoint() { pointSpecified = false; }

      [global::ProtoBuf.ProtoMember(2, Name=@"talentclass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> talentclass
      {
        get { return _talentclass; }
      }

      [global::ProtoBuf.ProtoMember(3, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<TalentUnit> unit
      {
        get { return _unit; }
      }

      /// <summary>
      /// Each Talent keeps its own unknown fields, separate from the outer OccupationTalent.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Extension store for OccupationTalent itself; fields inside nested Talent messages are held
    /// by each Talent.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
