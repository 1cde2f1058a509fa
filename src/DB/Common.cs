/*
 * Defines protobuf-net message contracts for single pet records (PetData, PetData1) and for a
 * role's pet collections (RolePetData, RolePetData1). Each optional scalar is kept in a nullable
 * backing field, so "unset" and "zero" stay distinct. The public property reads an unset value as
 * 0, the Specified property exposes presence, and the private ShouldSerialize/Reset methods let
 * protobuf-net skip or clear unset fields. Lists are readonly and are filled in place by the
 * deserializer. Each class also keeps an extension object, so fields it does not declare survive a
 * read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;

namespace DB
{
    #region 序列化反序列化
    /// <summary>
    /// Tag numbers, not declaration order, identify fields on the wire. Tag 1 is not used in this
    /// class, and exp takes tag 12 even though it is declared second.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PetData")]
    public class PetData : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Null means the field was never assigned or was absent from the input, which is how an
        /// explicit 0 is told apart from a missing value.
        /// </summary>
        private uint? _infoId;


        /// <summary>
        /// TwosComplement writes the uint as a plain varint. For example, 100 encodes in one byte
        /// and 300 in two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint infoId
        {
            // Reading an unset field yields 0, so code that must tell absence from zero should
            // check infoIdSpecified.
            get { return _infoId ?? default(uint); }
            // Any assignment, even 0, marks the field present, so it will be serialized.
            set { _infoId = value; }
        }

        /// <summary>
        /// This is a presence flag, not data. XmlIgnore and Browsable(false) keep it out of XML
        /// output and designer property grids.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set
            {
                // The setter acts only when the requested presence differs from the current one.
                // Setting true on an unset field stores this.infoId, which is 0, and setting false
                // on a set field stores null. Setting the state it already has changes nothing, so
                // true never overwrites an existing 5 with 0.
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (uint?)null;
            }
        }

        /// <summary>
        /// protobuf-net finds this private method by the ShouldSerialize+member name pattern and
        /// writes the field only when it returns true.
        /// </summary>
        private bool ShouldSerializeinfoId()
        {
            return infoIdSpecified;
        }

        /// <summary>
        /// This follows the matching Reset+member name convention. It clears through the flag, so
        /// the value becomes null rather than 0.
        /// </summary>
        private void ResetinfoId()
        {
            infoIdSpecified = false;
        }

        /// <summary>
        /// A 64-bit value, so it can hold totals above uint.MaxValue (4294967295). As a varint it
        /// can take up to ten bytes.
        /// </summary>
        private ulong? _exp;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong exp
        {
            get { return _exp ?? default(ulong); }
            set { _exp = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set
            {
                // Uses the same toggle rule as infoIdSpecified: true on an unset exp stores 0UL,
                // and false clears it to null.
                if (value == (_exp == null))
                    _exp = value ? this.exp : (ulong?)null;
            }
        }

        private bool ShouldSerializeexp()
        {
            return expSpecified;
        }

        private void Resetexp()
        {
            expSpecified = false;
        }

        private uint? _level;

        /// <summary>
        /// Tag 3 matches PetData1.level. Tags 2, 4 and 12 likewise match infoId, name and exp in
        /// PetData1.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        /// <summary>
        /// Raw bytes, not a string. Any text encoding is decided by the code that fills or reads
        /// it.
        /// </summary>
        private byte[] _name;

        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            // The "?? null" has no effect: the getter returns whatever array is stored, including
            // null.
            get { return _name ?? null; }
            set { _name = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            set
            {
                // Unlike the numeric fields, setting true on an unset name stores this.name, which
                // is still null, so the flag stays false. Only assigning an array makes the name
                // present. Setting false drops the array reference.
                if (value == (_name == null))
                    _name = value ? this.name : null;
            }
        }

        private bool ShouldSerializename()
        {
            return nameSpecified;
        }

        private void Resetname()
        {
            nameSpecified = false;
        }

        /// <summary>
        /// A reference-typed submessage with no Specified pair: null means absent and is skipped on
        /// write. DefaultValue(null) marks null as the default for component-model tooling.
        /// </summary>
        private PetPotential _currP;

        /// <summary>
        /// Tag 5 here is an embedded message, while PetData1 uses tag 5 for the varint streRate.
        /// Tag 6 differs in the same way (saveP versus dextRate), so the two classes do not read
        /// each other's bytes the same way at these tags.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"currP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public PetPotential currP
        {
            get { return _currP; }
            set { _currP = value; }
        }

        /// <summary>
        /// Kept separately from currP. Nothing in this class copies between the two, and assigning
        /// the same object to both shares one reference.
        /// </summary>
        private PetPotential _saveP;

        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"saveP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public PetPotential saveP
        {
            get { return _saveP; }
            set { _saveP = value; }
        }

        private uint? _step;

        /// <summary>
        /// Tag 7 here is step, while PetData1 uses tag 7 for consRate. Both are varints, so one
        /// class would read the other's value under a different meaning.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint step
        {
            get { return _step ?? default(uint); }
            set { _step = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool stepSpecified
        {
            get { return _step != null; }
            set
            {
                // Same toggle rule: true on an unset step stores 0, false clears it.
                if (value == (_step == null))
                    _step = value ? this.step : (uint?)null;
            }
        }

        private bool ShouldSerializestep()
        {
            return stepSpecified;
        }

        private void Resetstep()
        {
            stepSpecified = false;
        }

        /// <summary>
        /// Lazily created storage for fields whose tags this class does not declare. It lets such
        /// data be kept and written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation. The helper allocates storage into the ref field
        /// only when createIfMissing is true and none exists yet; otherwise it returns whatever is
        /// stored, possibly null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A flatter pet record: it carries its own id at tag 1, per-stat rate fields, a skill list,
    /// and market and colour fields, instead of PetData's potential submessages and step.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PetData1")]
    public class PetData1 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 is used only in this pet class; PetData has no id field of its own.
        /// </summary>
        private uint? _id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id ?? default(uint); }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            // A compressed form of the same toggle: it does nothing unless the requested presence
            // differs from the current one.
            set { if (value == (_id == null))_id = value ? this.id : (uint?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }


        private uint? _infoId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint infoId
        {
            get { return _infoId ?? default(uint); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set { if (value == (_infoId == null))_infoId = value ? this.infoId : (uint?)null; }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }

        /// <summary>
        /// Tag 12 here matches PetData.exp, so both classes read the same 64-bit varint.
        /// </summary>
        private ulong? _exp;
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong exp
        {
            get { return _exp ?? default(ulong); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set { if (value == (_exp == null))_exp = value ? this.exp : (ulong?)null; }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }


        private uint? _level;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_level == null))_level = value ? this.level : (uint?)null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }



        private byte[] _name;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            get { return _name ?? null; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            // As in PetData, setting true while _name is null keeps it null. Presence comes only
            // from assigning an array.
            set { if (value == (_name == null))_name = value ? this.name : null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }


        /// <summary>
        /// The rate fields at tags 5 to 9 all share one shape. Each is independent, and an unset
        /// one reads as 0.
        /// </summary>
        private uint? _streRate;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"streRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint streRate
        {
            get { return _streRate ?? default(uint); }
            set { _streRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool streRateSpecified
        {
            get { return _streRate != null; }
            // Setting false clears streRate even when it holds a nonzero value. For example, 40
            // becomes null and then reads back as 0.
            set { if (value == (_streRate == null))_streRate = value ? this.streRate : (uint?)null; }
        }
        private bool ShouldSerializestreRate() { return streRateSpecified; }
        private void ResetstreRate() { streRateSpecified = false; }


        private uint? _dextRate;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"dextRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dextRate
        {
            get { return _dextRate ?? default(uint); }
            set { _dextRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dextRateSpecified
        {
            get { return _dextRate != null; }
            set { if (value == (_dextRate == null))_dextRate = value ? this.dextRate : (uint?)null; }
        }
        private bool ShouldSerializedextRate() { return dextRateSpecified; }
        private void ResetdextRate() { dextRateSpecified = false; }


        private uint? _consRate;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"consRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint consRate
        {
            get { return _consRate ?? default(uint); }
            set { _consRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool consRateSpecified
        {
            get { return _consRate != null; }
            set { if (value == (_consRate == null))_consRate = value ? this.consRate : (uint?)null; }
        }
        private bool ShouldSerializeconsRate() { return consRateSpecified; }
        private void ResetconsRate() { consRateSpecified = false; }


        private uint? _inteRate;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"inteRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint inteRate
        {
            get { return _inteRate ?? default(uint); }
            set { _inteRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inteRateSpecified
        {
            get { return _inteRate != null; }
            set { if (value == (_inteRate == null))_inteRate = value ? this.inteRate : (uint?)null; }
        }
        private bool ShouldSerializeinteRate() { return inteRateSpecified; }
        private void ResetinteRate() { inteRateSpecified = false; }


        private uint? _growRate;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"growRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint growRate
        {
            get { return _growRate ?? default(uint); }
            set { _growRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool growRateSpecified
        {
            get { return _growRate != null; }
            set { if (value == (_growRate == null))_growRate = value ? this.growRate : (uint?)null; }
        }
        private bool ShouldSerializegrowRate() { return growRateSpecified; }
        private void ResetgrowRate() { growRateSpecified = false; }


        /// <summary>
        /// An unset gridNum reads as 0. Use gridNumSpecified to tell an absent value from an
        /// explicit 0.
        /// </summary>
        private uint? _gridNum;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"gridNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gridNum
        {
            get { return _gridNum ?? default(uint); }
            set { _gridNum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gridNumSpecified
        {
            get { return _gridNum != null; }
            set { if (value == (_gridNum == null))_gridNum = value ? this.gridNum : (uint?)null; }
        }
        private bool ShouldSerializegridNum() { return gridNumSpecified; }
        private void ResetgridNum() { gridNumSpecified = false; }


        /// <summary>
        /// A repeated field with no setter: the deserializer adds items to this existing list, and
        /// callers change it in place. Deserializing into an instance that already has skills
        /// appends to them. Without IsPacked, each element is written as its own tagged varint. An
        /// empty list writes nothing, and an absent field leaves the list empty rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _skills = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMemberAttribute(11, Name = @"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> skills
        {
            get { return _skills; }
        }



        /// <summary>
        /// An unset value reads as 0. Check marketCDEndSpecified before treating 0 as a real value.
        /// </summary>
        private uint? _marketCDEnd;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"marketCDEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint marketCDEnd
        {
            get { return _marketCDEnd ?? default(uint); }
            set { _marketCDEnd = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool marketCDEndSpecified
        {
            get { return _marketCDEnd != null; }
            set { if (value == (_marketCDEnd == null))_marketCDEnd = value ? this.marketCDEnd : (uint?)null; }
        }
        private bool ShouldSerializemarketCDEnd() { return marketCDEndSpecified; }
        private void ResetmarketCDEnd() { marketCDEndSpecified = false; }



        /// <summary>
        /// Tag 14 is the highest tag declared in PetData1. An unset color reads as 0.
        /// </summary>
        private uint? _color;
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint color
        {
            get { return _color ?? default(uint); }
            set { _color = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool colorSpecified
        {
            get { return _color != null; }
            set { if (value == (_color == null))_color = value ? this.color : (uint?)null; }
        }
        private bool ShouldSerializecolor() { return colorSpecified; }
        private void Resetcolor() { colorSpecified = false; }



        /// <summary>
        /// Holds unknown fields for PetData1, following the same lazy pattern as PetData.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a role's PetData1 records and a current pet id. pd is declared before currPetId but
    /// carries tag 2; readers match fields by tag, so declaration order does not matter.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RolePetData1")]
    public class RolePetData1 : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The readonly list is never null. Replacing the collection means clearing and refilling
        /// it, and reading into a populated instance appends further PetData1 entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PetData1> _pd = new global::System.Collections.Generic.List<PetData1>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"pd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PetData1> pd
        {
            get { return _pd; }
        }


        /// <summary>
        /// Nothing in this class ties currPetId to an entry in pd. An unset value reads as 0.
        /// </summary>
        private uint? _currPetId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"currPetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint currPetId
        {
            get { return _currPetId ?? default(uint); }
            set { _currPetId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool currPetIdSpecified
        {
            get { return _currPetId != null; }
            set { if (value == (_currPetId == null))_currPetId = value ? this.currPetId : (uint?)null; }
        }
        private bool ShouldSerializecurrPetId() { return currPetIdSpecified; }
        private void ResetcurrPetId() { currPetIdSpecified = false; }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A role-level container for PetData records, three id lists and two totals. It shares tags 1
    /// and 2 with RolePetData1, but here tag 1 is currGroupId and pd holds PetData rather than
    /// PetData1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RolePetData")]
    public class RolePetData : global::ProtoBuf.IExtensible
    {

        private uint? _currGroupId;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"currGroupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint currGroupId
        {
            get { return _currGroupId ?? default(uint); }
            set { _currGroupId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool currGroupIdSpecified
        {
            get { return _currGroupId != null; }
            set
            {
                // For example, if currGroupId holds 3, setting the flag true leaves 3, while
                // setting it false makes the field read as 0 and be skipped on write.
                if (value == (_currGroupId == null))
                    _currGroupId = value ? this.currGroupId : (uint?)null;
            }
        }

        private bool ShouldSerializecurrGroupId()
        {
            return currGroupIdSpecified;
        }

        private void ResetcurrGroupId()
        {
            currGroupIdSpecified = false;
        }

        /// <summary>
        /// A repeated embedded PetData message. Each element is written as its own length-prefixed
        /// entry under tag 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PetData> _pd = new global::System.Collections.Generic.List<PetData>();

        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"pd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PetData> pd
        {
            get { return _pd; }
        }

        /// <summary>
        /// Three independent repeated uint lists at tags 3 to 5. Each may be empty, and a value can
        /// repeat, since List&lt;uint&gt; does not remove duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _petsInfoId1 = new global::System.Collections.Generic.List<uint>();

        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"petsInfoId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> petsInfoId1
        {
            get { return _petsInfoId1; }
        }

        private readonly global::System.Collections.Generic.List<uint> _petsInfoId2 = new global::System.Collections.Generic.List<uint>();

        [global::ProtoBuf.ProtoMemberAttribute(4, Name = @"petsInfoId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> petsInfoId2
        {
            get { return _petsInfoId2; }
        }

        private readonly global::System.Collections.Generic.List<uint> _petsInfoId3 = new global::System.Collections.Generic.List<uint>();

        [global::ProtoBuf.ProtoMemberAttribute(5, Name = @"petsInfoId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> petsInfoId3
        {
            get { return _petsInfoId3; }
        }

        /// <summary>
        /// Kept as its own field: nothing in this class computes it from the step values of the
        /// pets in pd.
        /// </summary>
        private uint? _totalStep;

        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"totalStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalStep
        {
            get { return _totalStep ?? default(uint); }
            set { _totalStep = value; }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool totalStepSpecified
        {
            get { return _totalStep != null; }
            set
            {
                // Same toggle rule: true on an unset totalStep stores 0, false clears it to null.
                if (value == (_totalStep == null))
                    _totalStep = value ? this.totalStep : (uint?)null;
            }
        }

        private bool ShouldSerializetotalStep()
        {
            return totalStepSpecified;
        }

        private void ResettotalStep()
        {
            totalStepSpecified = false;
        }

        /// <summary>
        /// Like totalStep, this is stored directly and not derived from the level values in pd.
        /// </summary>
        private uint? _totalLevel;

        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"totalLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalLevel
        {
            get { return _totalLevel ?? default(uint); }
            set { _totalLevel = value; }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool totalLevelSpecified
        {
            get { return _totalLevel != null; }
            set
            {
                if (value == (_totalLevel == null))
                    _totalLevel = value ? this.totalLevel : (uint?)null;
            }
        }

        private bool ShouldSerializetotalLevel()
        {
            return totalLevelSpecified;
        }

        private void ResettotalLevel()
        {
            totalLevelSpecified = false;
        }

        /// <summary>
        /// Unknown-field storage for RolePetData. It is created only on first need, so an instance
        /// read from data with no unknown tags keeps it null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
