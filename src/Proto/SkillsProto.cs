/*
 * Defines four protobuf-net message contracts for skill effects, each a set of optional fields
 * with no logic beyond serialization. Every field lives in a nullable backing field, so "never
 * set" differs from "set to zero". The public property reads through with a zero or false default.
 * The paired Specified property reports or toggles presence, and the private ShouldSerialize and
 * Reset methods expose that presence by name to serializers. A field is written only while its
 * backing field is non-null, and unrecognised wire fields go into a per-instance extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Proto;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillHitFlyEffect")]
  public partial class DtoSkillHitFlyEffect : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Leaves every backing field null, so a fresh instance has no Specified flag set and
    /// serializes to an empty message of zero bytes.
    /// </summary>
    public DtoSkillHitFlyEffect() {}
    
    /// <summary>
    /// Null means the field was never assigned or was cleared through posxSpecified; any assignment
    /// through posx, even 0f, makes it present.
    /// </summary>
    private float? _posx = default(float?);
    /// <summary>
    /// Field number 1 with FixedSize writes the float as four little-endian bytes after the key
    /// byte (1 &lt;&lt; 3) | 5 = 13. The number, not the name, identifies the field on the wire, so
    /// changing it breaks reading of bytes already written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posx
    {
      // Reading an absent field yields 0f, so posx alone cannot tell an unset position from one
      // set to zero; posxSpecified makes that distinction.
      get { return _posx ?? default(float); }
      set { _posx = value; }
    }
    /// <summary>
    /// XmlIgnore keeps the flag itself out of XML output and Browsable(false) hides it from
    /// property grids, while the posxSpecified name still lets serializers that follow the
    /// Specified convention decide whether posx is emitted.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posxSpecified
    {
      get { return _posx != null; }
      // Acts only when the request flips presence. With _posx null, setting true stores the
      // getter's current value, 0f. With _posx holding 2.5f, setting false nulls it. Setting true
      // on 2.5f, or false on null, changes nothing, so an existing value is never overwritten with
      // zero.
      set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
    }
    /// <summary>
    /// Private is enough because the member is found by its ShouldSerialize name; it returns false
    /// while _posx is null, so an unset field costs no bytes.
    /// </summary>
    private bool ShouldSerializeposx() { return posxSpecified; }
    /// <summary>
    /// Clears presence through the flag setter, so afterwards posx reads 0f and is left out of the
    /// output.
    /// </summary>
    private void Resetposx() { posxSpecified = false; }
    
    private float? _posy = default(float?);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posy
    {
      // Same default-on-absent rule as posx: an unset posy reads 0f.
      get { return _posy ?? default(float); }
      set { _posy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posySpecified
    {
      // Field 2 uses key (2 << 3) | 5 = 21, followed by four bytes whenever this returns true.
      get { return _posy != null; }
      set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
    }
    private bool ShouldSerializeposy() { return posySpecified; }
    private void Resetposy() { posySpecified = false; }
    
    private uint? _height = default(uint?);
    /// <summary>
    /// TwosComplement on a uint is a plain base-128 varint. The key byte is (3 &lt;&lt; 3) | 0 =
    /// 24, then 100 takes one byte and 300 takes two, 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint height
    {
      get { return _height ?? default(uint); }
      set { _height = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool heightSpecified
    {
      get { return _height != null; }
      // Turning the flag on while height is absent stores 0, which is then written as the two
      // bytes 24, 0.
      set { if (value == (_height == null)) _height = value ? this.height : (uint?)null; }
    }
    private bool ShouldSerializeheight() { return heightSpecified; }
    private void Resetheight() { heightSpecified = false; }
    
    private uint? _flyTime = default(uint?);
    /// <summary>
    /// Key (4 &lt;&lt; 3) | 0 = 32; an explicit 0 is still written because presence, not value,
    /// decides emission.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"flyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flyTime
    {
      get { return _flyTime ?? default(uint); }
      set { _flyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool flyTimeSpecified
    {
      get { return _flyTime != null; }
      set { if (value == (_flyTime == null)) _flyTime = value ? this.flyTime : (uint?)null; }
    }
    private bool ShouldSerializeflyTime() { return flyTimeSpecified; }
    private void ResetflyTime() { flyTimeSpecified = false; }
    
    private uint? _hartTime = default(uint?);
    /// <summary>
    /// Field 5 with key 40; the C# name has no effect on the bytes, so only this number must stay
    /// fixed.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"hartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hartTime
    {
      get { return _hartTime ?? default(uint); }
      set { _hartTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool hartTimeSpecified
    {
      get { return _hartTime != null; }
      set { if (value == (_hartTime == null)) _hartTime = value ? this.hartTime : (uint?)null; }
    }
    private bool ShouldSerializehartTime() { return hartTimeSpecified; }
    private void ResethartTime() { hartTimeSpecified = false; }
    
    private uint? _showTime = default(uint?);
    /// <summary>
    /// showTime is field 6 here but field 5 in DtoSkillHitBackOutMapEffect, so a shared name across
    /// these messages does not mean a shared tag.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint showTime
    {
      get { return _showTime ?? default(uint); }
      set { _showTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool showTimeSpecified
    {
      get { return _showTime != null; }
      set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
    }
    private bool ShouldSerializeshowTime() { return showTimeSpecified; }
    private void ResetshowTime() { showTimeSpecified = false; }
    
    private bool? _backAct = default(bool?);
    /// <summary>
    /// Default encoding for bool writes a varint 0 or 1 under key (7 &lt;&lt; 3) | 0 = 56, so an
    /// explicit false still costs two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"backAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool backAct
    {
      // Absent reads as false, the same as an explicit false; backActSpecified separates the two.
      get { return _backAct ?? default(bool); }
      set { _backAct = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool backActSpecified
    {
      get { return _backAct != null; }
      set { if (value == (_backAct == null)) _backAct = value ? this.backAct : (bool?)null; }
    }
    private bool ShouldSerializebackAct() { return backActSpecified; }
    private void ResetbackAct() { backActSpecified = false; }
    
    /// <summary>
    /// Holds wire fields whose numbers this class does not declare. It stays null until it is
    /// requested with createIfMissing true, so messages without unknown fields allocate nothing
    /// extra here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit interface implementation keeps this off the public surface; passing the field
    /// by ref lets the helper create the extension lazily and store it in extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillForwardFlyEffect")]
  public partial class DtoSkillForwardFlyEffect : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Fields 1 to 7 match DtoSkillHitFlyEffect in number, wire format and type, so bytes written
    /// from either class decode cleanly as the other.
    /// </summary>
    public DtoSkillForwardFlyEffect() {}
    
    /// <summary>
    /// Same presence rule as the other fields: null until assigned, and cleared only through
    /// posxSpecified or Resetposx.
    /// </summary>
    private float? _posx = default(float?);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posx
    {
      get { return _posx ?? default(float); }
      set { _posx = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posxSpecified
    {
      get { return _posx != null; }
      set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
    }
    private bool ShouldSerializeposx() { return posxSpecified; }
    private void Resetposx() { posxSpecified = false; }
    
    private float? _posy = default(float?);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posy
    {
      get { return _posy ?? default(float); }
      set { _posy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posySpecified
    {
      get { return _posy != null; }
      set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
    }
    private bool ShouldSerializeposy() { return posySpecified; }
    private void Resetposy() { posySpecified = false; }
    
    private uint? _height = default(uint?);
    /// <summary>
    /// Key 24, the same varint slot as height in DtoSkillHitFlyEffect.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint height
    {
      get { return _height ?? default(uint); }
      set { _height = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool heightSpecified
    {
      get { return _height != null; }
      set { if (value == (_height == null)) _height = value ? this.height : (uint?)null; }
    }
    private bool ShouldSerializeheight() { return heightSpecified; }
    private void Resetheight() { heightSpecified = false; }
    
    private uint? _flyTime = default(uint?);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"flyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flyTime
    {
      get { return _flyTime ?? default(uint); }
      // Assigning any value, including 0, marks flyTime as present.
      set { _flyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool flyTimeSpecified
    {
      get { return _flyTime != null; }
      set { if (value == (_flyTime == null)) _flyTime = value ? this.flyTime : (uint?)null; }
    }
    private bool ShouldSerializeflyTime() { return flyTimeSpecified; }
    private void ResetflyTime() { flyTimeSpecified = false; }
    
    private uint? _hartTime = default(uint?);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"hartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hartTime
    {
      get { return _hartTime ?? default(uint); }
      set { _hartTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool hartTimeSpecified
    {
      get { return _hartTime != null; }
      set { if (value == (_hartTime == null)) _hartTime = value ? this.hartTime : (uint?)null; }
    }
    private bool ShouldSerializehartTime() { return hartTimeSpecified; }
    private void ResethartTime() { hartTimeSpecified = false; }
    
    private uint? _showTime = default(uint?);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint showTime
    {
      get { return _showTime ?? default(uint); }
      set { _showTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool showTimeSpecified
    {
      get { return _showTime != null; }
      set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
    }
    private bool ShouldSerializeshowTime() { return showTimeSpecified; }
    private void ResetshowTime() { showTimeSpecified = false; }
    
    private bool? _backAct = default(bool?);
    /// <summary>
    /// Field 7 here, matching DtoSkillHitFlyEffect; in DtoSkillHitBackOutMapEffect the same name
    /// sits at field 6.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"backAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool backAct
    {
      get { return _backAct ?? default(bool); }
      set { _backAct = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool backActSpecified
    {
      get { return _backAct != null; }
      set { if (value == (_backAct == null)) _backAct = value ? this.backAct : (bool?)null; }
    }
    private bool ShouldSerializebackAct() { return backActSpecified; }
    private void ResetbackAct() { backActSpecified = false; }
    
    /// <summary>
    /// Each instance has its own extension store, so unknown fields read into one message stay with
    /// that instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillHitBackOutMapEffect")]
  public partial class DtoSkillHitBackOutMapEffect : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Six fields with no height or flyTime. Numbers 3 to 6 are taken by hardTime, moveTime,
    /// showTime and backAct, so its bytes line up with the fly messages only for fields 1 and 2.
    /// </summary>
    public DtoSkillHitBackOutMapEffect() {}
    
    private float? _posx = default(float?);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posx
    {
      get { return _posx ?? default(float); }
      set { _posx = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posxSpecified
    {
      get { return _posx != null; }
      set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
    }
    private bool ShouldSerializeposx() { return posxSpecified; }
    private void Resetposx() { posxSpecified = false; }
    
    private float? _posy = default(float?);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posy
    {
      get { return _posy ?? default(float); }
      set { _posy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posySpecified
    {
      get { return _posy != null; }
      set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
    }
    private bool ShouldSerializeposy() { return posySpecified; }
    private void Resetposy() { posySpecified = false; }
    
    private uint? _hardTime = default(uint?);
    /// <summary>
    /// Key 24 is the slot the fly messages use for height, so fly-message bytes read as this type
    /// surface their height as hardTime.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"hardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hardTime
    {
      get { return _hardTime ?? default(uint); }
      set { _hardTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool hardTimeSpecified
    {
      get { return _hardTime != null; }
      set { if (value == (_hardTime == null)) _hardTime = value ? this.hardTime : (uint?)null; }
    }
    private bool ShouldSerializehardTime() { return hardTimeSpecified; }
    private void ResethardTime() { hardTimeSpecified = false; }
    
    private uint? _moveTime = default(uint?);
    /// <summary>
    /// Key (4 &lt;&lt; 3) | 0 = 32, the slot flyTime uses in the fly messages.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"moveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint moveTime
    {
      get { return _moveTime ?? default(uint); }
      set { _moveTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool moveTimeSpecified
    {
      get { return _moveTime != null; }
      set { if (value == (_moveTime == null)) _moveTime = value ? this.moveTime : (uint?)null; }
    }
    private bool ShouldSerializemoveTime() { return moveTimeSpecified; }
    private void ResetmoveTime() { moveTimeSpecified = false; }
    
    private uint? _showTime = default(uint?);
    /// <summary>
    /// Field 5 with key 40, which in the fly messages belongs to hartTime.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint showTime
    {
      get { return _showTime ?? default(uint); }
      set { _showTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool showTimeSpecified
    {
      get { return _showTime != null; }
      set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
    }
    private bool ShouldSerializeshowTime() { return showTimeSpecified; }
    private void ResetshowTime() { showTimeSpecified = false; }
    
    private bool? _backAct = default(bool?);
    /// <summary>
    /// Field 6 with key (6 &lt;&lt; 3) | 0 = 48; in the fly messages the same key carries showTime
    /// as a varint, so a true flag there would read as a showTime of 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"backAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool backAct
    {
      get { return _backAct ?? default(bool); }
      set { _backAct = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool backActSpecified
    {
      get { return _backAct != null; }
      set { if (value == (_backAct == null)) _backAct = value ? this.backAct : (bool?)null; }
    }
    private bool ShouldSerializebackAct() { return backActSpecified; }
    private void ResetbackAct() { backActSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillTeleportEffect")]
  public partial class DtoSkillTeleportEffect : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Four fields: two fixed 32-bit positions, a bool at field 3 and an unsigned varint at field
    /// 4.
    /// </summary>
    public DtoSkillTeleportEffect() {}
    
    private float? _posx = default(float?);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posx
    {
      get { return _posx ?? default(float); }
      set { _posx = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posxSpecified
    {
      get { return _posx != null; }
      set { if (value == (_posx == null)) _posx = value ? this.posx : (float?)null; }
    }
    private bool ShouldSerializeposx() { return posxSpecified; }
    private void Resetposx() { posxSpecified = false; }
    
    private float? _posy = default(float?);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posy
    {
      get { return _posy ?? default(float); }
      set { _posy = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool posySpecified
    {
      get { return _posy != null; }
      set { if (value == (_posy == null)) _posy = value ? this.posy : (float?)null; }
    }
    private bool ShouldSerializeposy() { return posySpecified; }
    private void Resetposy() { posySpecified = false; }
    
    private bool? _showModel = default(bool?);
    /// <summary>
    /// Field 3 with key 24; as a bool it is written as a varint, 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"showModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool showModel
    {
      // Absent reads as false, so an omitted showModel and an explicit false look identical here.
      get { return _showModel ?? default(bool); }
      set { _showModel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool showModelSpecified
    {
      get { return _showModel != null; }
      // Setting this true on a fresh instance stores false, and field 3 is then emitted as the two
      // bytes 24, 0.
      set { if (value == (_showModel == null)) _showModel = value ? this.showModel : (bool?)null; }
    }
    private bool ShouldSerializeshowModel() { return showModelSpecified; }
    private void ResetshowModel() { showModelSpecified = false; }
    
    private uint? _lastTime = default(uint?);
    /// <summary>
    /// Key 32; an explicit 0 costs two bytes (32, 0) and an unset value costs none.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastTime
    {
      // Returns 0 when absent; lastTimeSpecified tells whether the sender supplied it.
      get { return _lastTime ?? default(uint); }
      set { _lastTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastTimeSpecified
    {
      get { return _lastTime != null; }
      set { if (value == (_lastTime == null)) _lastTime = value ? this.lastTime : (uint?)null; }
    }
    private bool ShouldSerializelastTime() { return lastTimeSpecified; }
    private void ResetlastTime() { lastTimeSpecified = false; }
    
    /// <summary>
    /// A lazily filled store for unknown fields, like the one in the other three classes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
