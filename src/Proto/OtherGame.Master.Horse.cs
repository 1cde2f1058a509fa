/*
 * Defines two protobuf-net message contracts: a stone entry with a type and level, and a horse
 * record of numeric stats plus repeated attribute, stone and flag lists. Each scalar keeps a
 * nullable backing value so that "never set" differs from "set to zero". The public property reads
 * zero when unset, and its Specified property reports or toggles presence. The private
 * ShouldSerialize and Reset methods, which protobuf-net finds by name, make the serializer write
 * only present fields. Repeated fields are read-only lists created with the object, so decoding
 * appends into them. Both classes keep an extension slot for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
    /// <summary>
    /// Nested inside OtherRoleHorseData through its field 14 list; on the wire each stone is its
    /// own length-delimited sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleHorseStone")]
    public class OtherRoleHorseStone : global::ProtoBuf.IExtensible
    {
        public OtherRoleHorseStone() {}
        
        /// <summary>
        /// Null means the field was absent from the decoded message or never assigned; it is
        /// distinct from an explicit 0.
        /// </summary>
        private uint? _StoneType;
        /// <summary>
        /// TwosComplement writes the uint as a plain varint, so small values such as 3 take one
        /// byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"StoneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint StoneType
        {
            // An unset field reads as 0, so callers cannot tell absent from zero here and must
            // check StoneTypeSpecified.
            get { return _StoneType ?? default(uint); }
            // Any assignment, including 0, marks the field present, and it will then be
            // serialized.
            set { _StoneType = value; }
        }
    
        /// <summary>
        /// Hidden from XML serialization and property grids so that presence is carried only by the
        /// nullable backing value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool StoneTypeSpecified
        {
            get { return _StoneType != null; }
            set
            {
                // Acts only when presence would change. Setting true while null stores the current
                // getter value, which is 0, so the field becomes an explicit zero. Setting false
                // while a value such as 7 is held drops it to null. Setting true while already
                // set, or false while already null, leaves the value untouched.
                if (value == (_StoneType == null))
                    _StoneType = value ? this.StoneType : (uint?)null;
            }
        }
      
        /// <summary>
        /// protobuf-net calls this by naming convention to decide whether field 1 is written; an
        /// unset field is skipped entirely.
        /// </summary>
        private bool ShouldSerializeStoneType()
        {
            return StoneTypeSpecified;
        }
        
        /// <summary>
        /// Called by protobuf-net by convention to clear the field; it routes through the Specified
        /// setter, so the stored value becomes null rather than 0.
        /// </summary>
        private void ResetStoneType()
        {
            StoneTypeSpecified = false;
        }
    
        /// <summary>
        /// Follows the same presence rules as the stone type; an unset level reads as 0 but is not
        /// written.
        /// </summary>
        private uint? _StoneLvl;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"StoneLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint StoneLvl
        {
            get { return _StoneLvl ?? default(uint); }
            set { _StoneLvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool StoneLvlSpecified
        {
            get { return _StoneLvl != null; }
            set
            {
                if (value == (_StoneLvl == null))
                    _StoneLvl = value ? this.StoneLvl : (uint?)null;
            }
        }
      
        private bool ShouldSerializeStoneLvl()
        {
            return StoneLvlSpecified;
        }
        
        private void ResetStoneLvl()
        {
            StoneLvlSpecified = false;
        }
    
        /// <summary>
        /// Holds field data for tags this contract does not declare, so such data survives a decode
        /// and re-encode; it stays null until first needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation used by protobuf-net; with createIfMissing false it
        /// can return null when no unknown fields were seen.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries one horse's stats for another role; field numbers, not member names, decide wire
    /// compatibility, so renumbering any ProtoMember breaks old data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherRoleHorseData")]
    public class OtherRoleHorseData : global::ProtoBuf.IExtensible
    {
        public OtherRoleHorseData() {}
        
        /// <summary>
        /// Signed int, unlike the other scalars. With TwosComplement a negative value is
        /// sign-extended to a ten-byte varint.
        /// </summary>
        private int? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            // Reads 0 when absent, so check infoIdSpecified before treating 0 as a real
            // identifier.
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set
            {
                // The same toggle rule as every Specified setter in this file: true on an unset
                // field stores an explicit 0, false clears a held value.
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (int?)null;
            }
        }
      
        private bool ShouldSerializeinfoId()
        {
            return infoIdSpecified;
        }
        
        private void ResetinfoId()
        {
            infoIdSpecified = false;
        }
    
        private uint? _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level ?? default(uint); }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set
            {
                if (value == (_level == null))
                    _level = value ? this.level : (uint?)null;
            }
        }
      
        private bool ShouldSerializelevel()
        {
            return levelSpecified;
        }
        
        private void Resetlevel()
        {
            levelSpecified = false;
        }
    
        private uint? _star;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint star
        {
            get { return _star ?? default(uint); }
            set { _star = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool starSpecified
        {
            get { return _star != null; }
            set
            {
                if (value == (_star == null))
                    _star = value ? this.star : (uint?)null;
            }
        }
      
        private bool ShouldSerializestar()
        {
            return starSpecified;
        }
        
        private void Resetstar()
        {
            starSpecified = false;
        }
    
        /// <summary>
        /// The stat fields here through magDef share one pattern: absent reads as 0 and is omitted
        /// when encoding.
        /// </summary>
        private uint? _maxHp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxHp
        {
            get { return _maxHp ?? default(uint); }
            set { _maxHp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxHpSpecified
        {
            get { return _maxHp != null; }
            set
            {
                if (value == (_maxHp == null))
                    _maxHp = value ? this.maxHp : (uint?)null;
            }
        }
      
        private bool ShouldSerializemaxHp()
        {
            return maxHpSpecified;
        }
        
        private void ResetmaxHp()
        {
            maxHpSpecified = false;
        }
    
        private uint? _minAtk;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"minAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint minAtk
        {
            get { return _minAtk ?? default(uint); }
            set { _minAtk = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool minAtkSpecified
        {
            get { return _minAtk != null; }
            set
            {
                if (value == (_minAtk == null))
                    _minAtk = value ? this.minAtk : (uint?)null;
            }
        }
      
        private bool ShouldSerializeminAtk()
        {
            return minAtkSpecified;
        }
        
        private void ResetminAtk()
        {
            minAtkSpecified = false;
        }
    
        private uint? _maxAtk;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxAtk
        {
            get { return _maxAtk ?? default(uint); }
            set { _maxAtk = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxAtkSpecified
        {
            get { return _maxAtk != null; }
            set
            {
                if (value == (_maxAtk == null))
                    _maxAtk = value ? this.maxAtk : (uint?)null;
            }
        }
      
        private bool ShouldSerializemaxAtk()
        {
            return maxAtkSpecified;
        }
        
        private void ResetmaxAtk()
        {
            maxAtkSpecified = false;
        }
    
        private uint? _phyDef;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"phyDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint phyDef
        {
            get { return _phyDef ?? default(uint); }
            set { _phyDef = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyDefSpecified
        {
            get { return _phyDef != null; }
            set
            {
                if (value == (_phyDef == null))
                    _phyDef = value ? this.phyDef : (uint?)null;
            }
        }
      
        private bool ShouldSerializephyDef()
        {
            return phyDefSpecified;
        }
        
        private void ResetphyDef()
        {
            phyDefSpecified = false;
        }
    
        private uint? _magDef;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"magDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint magDef
        {
            get { return _magDef ?? default(uint); }
            set { _magDef = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magDefSpecified
        {
            get { return _magDef != null; }
            set
            {
                if (value == (_magDef == null))
                    _magDef = value ? this.magDef : (uint?)null;
            }
        }
      
        private bool ShouldSerializemagDef()
        {
            return magDefSpecified;
        }
        
        private void ResetmagDef()
        {
            magDefSpecified = false;
        }
    
        /// <summary>
        /// Get-only and created once per object; protobuf-net adds decoded items to this existing
        /// list, and callers must mutate it rather than replace it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.OtherRoleHorseAttr> _attr = new global::System.Collections.Generic.List<Proto.OtherRoleHorseAttr>();
        /// <summary>
        /// Field 9 is repeated with no presence flag. An empty list writes nothing, and a decode of
        /// no entries leaves it empty rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.OtherRoleHorseAttr> attr
        {
            get { return _attr; }
        }
    
        /// <summary>
        /// Numbered 10 while the stone list below uses 14; new fields must avoid every number
        /// already assigned in this contract.
        /// </summary>
        private uint? _score;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint score
        {
            get { return _score ?? default(uint); }
            set { _score = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool scoreSpecified
        {
            get { return _score != null; }
            set
            {
                if (value == (_score == null))
                    _score = value ? this.score : (uint?)null;
            }
        }
      
        private bool ShouldSerializescore()
        {
            return scoreSpecified;
        }
        
        private void Resetscore()
        {
            scoreSpecified = false;
        }
    
        /// <summary>
        /// Each element is encoded as a separate field 14 entry, and decoding appends them in wire
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.OtherRoleHorseStone> _stone = new global::System.Collections.Generic.List<Proto.OtherRoleHorseStone>();
        [global::ProtoBuf.ProtoMember(14, Name=@"stone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.OtherRoleHorseStone> stone
        {
            get { return _stone; }
        }
    
        /// <summary>
        /// Absent reads as 0 like the other scalars; equipStepSpecified separates a real step 0
        /// from no data.
        /// </summary>
        private uint? _equipStep;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"equipStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint equipStep
        {
            get { return _equipStep ?? default(uint); }
            set { _equipStep = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool equipStepSpecified
        {
            get { return _equipStep != null; }
            set
            {
                if (value == (_equipStep == null))
                    _equipStep = value ? this.equipStep : (uint?)null;
            }
        }
      
        private bool ShouldSerializeequipStep()
        {
            return equipStepSpecified;
        }
        
        private void ResetequipStep()
        {
            equipStepSpecified = false;
        }
    
        /// <summary>
        /// One bool per entry, stored in wire order, so a list index lines up with the order the
        /// entries were encoded.
        /// </summary>
        private readonly global::System.Collections.Generic.List<bool> _equipPosActive = new global::System.Collections.Generic.List<bool>();
        /// <summary>
        /// IsPacked is not set, so protobuf-net writes each bool as its own field 16 entry. For
        /// example, three flags cost three tag-and-value pairs.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name=@"equipPosActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<bool> equipPosActive
        {
            get { return _equipPosActive; }
        }
    
        /// <summary>
        /// Separate from the stone class's slot; each message instance keeps its own unknown
        /// fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
