/*
 * Declares protobuf-net message contracts: small records that pair an amount or id with a
 * showTime, a record with ids, a position and an angle, a request carrying a skill id, two target
 * lists and a position, a notification carrying a 64-bit id, a skill id and a list of per-target
 * effects, and a request holding one id. Every scalar is kept in a nullable field, so "never set"
 * differs from zero. Its Specified, ShouldSerialize and Reset members decide whether the field
 * goes on the wire. Lists are created once and filled in place. Each class keeps fields it does
 * not recognise in an extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Proto
{
  
    /// <summary>
    /// Message with two optional uint fields at tags 2 and 3; tag numbers, not property names,
    /// identify fields on the wire, so changing them breaks decoding of data written earlier.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PetSkillPhyEffect")]
    public class PetSkillPhyEffect : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Null means the field was never set or was read from a message that lacked it; any non-null
      /// value, including 0, counts as present and is written.
      /// </summary>
      private uint? _dmg;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint dmg
      {
        // A missing field reads back as 0, so callers that must tell "absent" from "zero" have to
        // check dmgSpecified instead of the value.
        get { return _dmg ?? default(uint); }
        set { _dmg = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool dmgSpecified
      {
        get { return _dmg != null; }
        // The field changes only when the flag flips. For example, on a fresh object, setting true
        // finds _dmg null, so true == true and _dmg becomes this.dmg, which is 0; the field is now
        // written as 0. Setting false while _dmg holds 7 makes false == false, so _dmg becomes
        // null and dmg reads 0 again. Setting true on an already present field leaves its value
        // alone.
        set { if (value == (_dmg == null)) _dmg = value ? this.dmg : (uint?)null; }
      }
      /// <summary>
      /// protobuf-net looks up methods named ShouldSerialize plus the member name and skips writing
      /// the field when this returns false.
      /// </summary>
      private bool ShouldSerializedmg() { return dmgSpecified; }
      /// <summary>
      /// Clearing goes through the Specified setter, so the field becomes null rather than 0 and is
      /// omitted on the next write.
      /// </summary>
      private void Resetdmg() { dmgSpecified = false; }
      
      private uint? _showTime;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint showTime
      {
        get { return _showTime ?? default(uint); }
        set { _showTime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool showTimeSpecified
      {
        get { return _showTime != null; }
        set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
      }
      private bool ShouldSerializeshowTime() { return showTimeSpecified; }
      private void ResetshowTime() { showTimeSpecified = false; }
      
      /// <summary>
      /// Holds wire fields that match no member here, so unknown data read in can be written back
      /// out; it stays null until the serializer asks for it to be created.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// The library helper creates the store in place through the ref argument only when
      /// createIfMissing is true; otherwise it may return null.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same layout and tag numbers as PetSkillPhyEffect: dmg at tag 2 and showTime at tag 3, both
    /// uint varints. The two contracts share a wire shape but are separate types, so the receiving
    /// code decides which one to decode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PetSkillMagEffect")]
    public class PetSkillMagEffect : global::ProtoBuf.IExtensible
    {
      private uint? _dmg;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint dmg
      {
        get { return _dmg ?? default(uint); }
        set { _dmg = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool dmgSpecified
      {
        get { return _dmg != null; }
        // Works like the other Specified setters: a flip from unset to set stores 0, and a flip
        // from set to unset stores null.
        set { if (value == (_dmg == null)) _dmg = value ? this.dmg : (uint?)null; }
      }
      private bool ShouldSerializedmg() { return dmgSpecified; }
      private void Resetdmg() { dmgSpecified = false; }
      
      private uint? _showTime;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint showTime
      {
        get { return _showTime ?? default(uint); }
        set { _showTime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool showTimeSpecified
      {
        get { return _showTime != null; }
        set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
      }
      private bool ShouldSerializeshowTime() { return showTimeSpecified; }
      private void ResetshowTime() { showTimeSpecified = false; }
      
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same two-field shape as the dmg records, with hp in place of dmg at tag 2 and showTime at
    /// tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PetSkillHealEffect")]
    public class PetSkillHealEffect : global::ProtoBuf.IExtensible
    {
      private uint? _hp;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint hp
      {
        get { return _hp ?? default(uint); }
        set { _hp = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool hpSpecified
      {
        get { return _hp != null; }
        // Setting hpSpecified to true on an unset field records hp as present with value 0;
        // setting it to false discards whatever hp held.
        set { if (value == (_hp == null)) _hp = value ? this.hp : (uint?)null; }
      }
      private bool ShouldSerializehp() { return hpSpecified; }
      private void Resethp() { hpSpecified = false; }
      
      private uint? _showTime;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint showTime
      {
        get { return _showTime ?? default(uint); }
        set { _showTime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool showTimeSpecified
      {
        get { return _showTime != null; }
        set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
      }
      private bool ShouldSerializeshowTime() { return showTimeSpecified; }
      private void ResetshowTime() { showTimeSpecified = false; }
      
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Carries two uint ids at tags 1 and 2, a position and an angle as 32-bit floats at tags 3 to
    /// 5, and showTime at tag 6. Each can be absent on its own, so a reader may get ids without a
    /// position.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PetSkillSummonEffect")]
    public class PetSkillSummonEffect : global::ProtoBuf.IExtensible
    {
      private uint? _summonId;
      /// <summary>
      /// Unlike the effect records above, numbering starts at tag 1 here.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"summonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint summonId
      {
        get { return _summonId ?? default(uint); }
        set { _summonId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool summonIdSpecified
      {
        get { return _summonId != null; }
        set { if (value == (_summonId == null)) _summonId = value ? this.summonId : (uint?)null; }
      }
      private bool ShouldSerializesummonId() { return summonIdSpecified; }
      private void ResetsummonId() { summonIdSpecified = false; }
      
      private uint? _confId;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"confId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint confId
      {
        get { return _confId ?? default(uint); }
        set { _confId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool confIdSpecified
      {
        get { return _confId != null; }
        set { if (value == (_confId == null)) _confId = value ? this.confId : (uint?)null; }
      }
      private bool ShouldSerializeconfId() { return confIdSpecified; }
      private void ResetconfId() { confIdSpecified = false; }
      
      /// <summary>
      /// FixedSize makes the float occupy four bytes on the wire whatever its value; the ids use
      /// TwosComplement, a varint, so small numbers take fewer bytes.
      /// </summary>
      private float? _summonPosX;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"summonPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float summonPosX
      {
        // An absent coordinate reads as 0f, which is also a valid position, so summonPosXSpecified
        // is the only way to tell them apart.
        get { return _summonPosX ?? default(float); }
        set { _summonPosX = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool summonPosXSpecified
      {
        get { return _summonPosX != null; }
        // Same flip rule as the integer flags: turning it on when unset stores 0f, and turning it
        // off clears the stored coordinate to null.
        set { if (value == (_summonPosX == null)) _summonPosX = value ? this.summonPosX : (float?)null; }
      }
      private bool ShouldSerializesummonPosX() { return summonPosXSpecified; }
      private void ResetsummonPosX() { summonPosXSpecified = false; }
      
      private float? _summonPosY;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"summonPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float summonPosY
      {
        get { return _summonPosY ?? default(float); }
        set { _summonPosY = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool summonPosYSpecified
      {
        get { return _summonPosY != null; }
        set { if (value == (_summonPosY == null)) _summonPosY = value ? this.summonPosY : (float?)null; }
      }
      private bool ShouldSerializesummonPosY() { return summonPosYSpecified; }
      private void ResetsummonPosY() { summonPosYSpecified = false; }
      
      private float? _summonAngle;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"summonAngle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float summonAngle
      {
        get { return _summonAngle ?? default(float); }
        set { _summonAngle = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool summonAngleSpecified
      {
        get { return _summonAngle != null; }
        set { if (value == (_summonAngle == null)) _summonAngle = value ? this.summonAngle : (float?)null; }
      }
      private bool ShouldSerializesummonAngle() { return summonAngleSpecified; }
      private void ResetsummonAngle() { summonAngleSpecified = false; }
      
      private uint? _showTime;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint showTime
      {
        get { return _showTime ?? default(uint); }
        set { _showTime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool showTimeSpecified
      {
        get { return _showTime != null; }
        set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
      }
      private bool ShouldSerializeshowTime() { return showTimeSpecified; }
      private void ResetshowTime() { showTimeSpecified = false; }
      
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds a uint count at tag 1 and showTime at tag 2; the type name is used exactly as written
    /// on the wire contract name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PetSkillLootCointEffect")]
    public class PetSkillLootCointEffect : global::ProtoBuf.IExtensible
    {
      private uint? _coinNum;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"coinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint coinNum
      {
        get { return _coinNum ?? default(uint); }
        set { _coinNum = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool coinNumSpecified
      {
        get { return _coinNum != null; }
        // Setting coinNumSpecified to true on an unset field marks a count of 0 as present; a
        // later assignment to coinNum replaces it.
        set { if (value == (_coinNum == null)) _coinNum = value ? this.coinNum : (uint?)null; }
      }
      private bool ShouldSerializecoinNum() { return coinNumSpecified; }
      private void ResetcoinNum() { coinNumSpecified = false; }
      
      private uint? _showTime;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint showTime
      {
        get { return _showTime ?? default(uint); }
        set { _showTime = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool showTimeSpecified
      {
        get { return _showTime != null; }
        set { if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null; }
      }
      private bool ShouldSerializeshowTime() { return showTimeSpecified; }
      private void ResetshowTime() { showTimeSpecified = false; }
      
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request holding an optional skill id, two repeated target lists at tags 2 and 6, and an
    /// optional position and angle at tags 3 to 5. The lists and scalars are independent, so a
    /// message can carry targets with no position or the reverse.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdPetFightReq")]
    public class CmdPetFightReq : global::ProtoBuf.IExtensible
    {
      private uint? _skillId;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint skillId
      {
        get { return _skillId ?? default(uint); }
        set { _skillId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool skillIdSpecified
      {
        get { return _skillId != null; }
        set { if (value == (_skillId == null)) _skillId = value ? this.skillId : (uint?)null; }
      }
      private bool ShouldSerializeskillId() { return skillIdSpecified; }
      private void ResetskillId() { skillIdSpecified = false; }
      
      /// <summary>
      /// The list is created with the object and cannot be replaced, only filled; protobuf-net adds
      /// decoded items to this existing instance, so deserializing into a reused object appends to
      /// what it already holds.
      /// </summary>
      private readonly global::System.Collections.Generic.List<PetSkillTarget> _target = new global::System.Collections.Generic.List<PetSkillTarget>();
      /// <summary>
      /// A repeated field with no IsRequired flag or ShouldSerialize method: an empty list writes
      /// nothing, and each element is written as its own length-prefixed entry under tag 2.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<PetSkillTarget> target
      {
        // Returns the live list, so changes made through it go straight into the next serialized
        // message.
        get { return _target; }
      }
    
      /// <summary>
      /// Same fixed four-byte encoding and nullable handling as the summon record's position, at
      /// the same tags 3 to 5.
      /// </summary>
      private float? _summonPosX;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"summonPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float summonPosX
      {
        get { return _summonPosX ?? default(float); }
        set { _summonPosX = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool summonPosXSpecified
      {
        get { return _summonPosX != null; }
        set { if (value == (_summonPosX == null)) _summonPosX = value ? this.summonPosX : (float?)null; }
      }
      private bool ShouldSerializesummonPosX() { return summonPosXSpecified; }
      private void ResetsummonPosX() { summonPosXSpecified = false; }
      
      private float? _summonPosY;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"summonPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float summonPosY
      {
        get { return _summonPosY ?? default(float); }
        set { _summonPosY = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool summonPosYSpecified
      {
        get { return _summonPosY != null; }
        set { if (value == (_summonPosY == null)) _summonPosY = value ? this.summonPosY : (float?)null; }
      }
      private bool ShouldSerializesummonPosY() { return summonPosYSpecified; }
      private void ResetsummonPosY() { summonPosYSpecified = false; }
      
      private float? _summonAngle;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"summonAngle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float summonAngle
      {
        get { return _summonAngle ?? default(float); }
        set { _summonAngle = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool summonAngleSpecified
      {
        get { return _summonAngle != null; }
        set { if (value == (_summonAngle == null)) _summonAngle = value ? this.summonAngle : (float?)null; }
      }
      private bool ShouldSerializesummonAngle() { return summonAngleSpecified; }
      private void ResetsummonAngle() { summonAngleSpecified = false; }
      
      /// <summary>
      /// Second target list, kept apart from target by its tag number 6; elements of both lists
      /// have the same type, so only the tag tells them apart on the wire.
      /// </summary>
      private readonly global::System.Collections.Generic.List<PetSkillTarget> _splashTarget = new global::System.Collections.Generic.List<PetSkillTarget>();
      [global::ProtoBuf.ProtoMember(6, Name = @"splashTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<PetSkillTarget> splashTarget
      {
        get { return _splashTarget; }
      }
    
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Message holding a 64-bit id at tag 1, a skill id at tag 2 and a repeated list of per-target
    /// effect entries at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdPetFightNtf")]
    public class CmdPetFightNtf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// A ulong written as a varint; the member name is used as spelled, and the Name in the
      /// attribute matches it.
      /// </summary>
      private ulong? _owenerId;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"owenerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong owenerId
      {
        get { return _owenerId ?? default(ulong); }
        set { _owenerId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool owenerIdSpecified
      {
        get { return _owenerId != null; }
        // Turning the flag on with no value stored makes owenerId present as 0; turning it off
        // drops the stored id.
        set { if (value == (_owenerId == null)) _owenerId = value ? this.owenerId : (ulong?)null; }
      }
      private bool ShouldSerializeowenerId() { return owenerIdSpecified; }
      private void ResetowenerId() { owenerIdSpecified = false; }
      
      private uint? _skillId;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint skillId
      {
        get { return _skillId ?? default(uint); }
        set { _skillId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool skillIdSpecified
      {
        get { return _skillId != null; }
        set { if (value == (_skillId == null)) _skillId = value ? this.skillId : (uint?)null; }
      }
      private bool ShouldSerializeskillId() { return skillIdSpecified; }
      private void ResetskillId() { skillIdSpecified = false; }
      
      /// <summary>
      /// Read-only list filled in place during decoding; an empty list writes nothing at tag 3, so
      /// a reader cannot tell "no effects sent" from "no effects".
      /// </summary>
      private readonly global::System.Collections.Generic.List<PetSkillTargetEffect> _targetEffect = new global::System.Collections.Generic.List<PetSkillTargetEffect>();
      [global::ProtoBuf.ProtoMember(3, Name = @"targetEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<PetSkillTargetEffect> targetEffect
      {
        get { return _targetEffect; }
      }
    
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request with a single optional uint at tag 1; if petIdSpecified is false the encoded message
    /// carries no fields at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdPetSavePotentialReq")]
    public class CmdPetSavePotentialReq : global::ProtoBuf.IExtensible
    {
      private uint? _petId;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint petId
      {
        get { return _petId ?? default(uint); }
        set { _petId = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool petIdSpecified
      {
        get { return _petId != null; }
        // On an unset field, setting petIdSpecified to true sends petId as 0.
        set { if (value == (_petId == null)) _petId = value ? this.petId : (uint?)null; }
      }
      private bool ShouldSerializepetId() { return petIdSpecified; }
      private void ResetpetId() { petIdSpecified = false; }
      
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
