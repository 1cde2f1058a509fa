/*
 * Defines protobuf-net message contracts: a request and response pair that both carry an attrId
 * field, and a PetData message that embeds two PetPotential sub-messages. Each optional scalar
 * keeps a nullable backing field so the message can tell "never set" from "set to zero". The
 * public getter hides that by returning 0, and the paired Specified property, ShouldSerialize and
 * Reset methods expose and control presence. protobuf-net calls ShouldSerialize while writing to
 * skip absent fields, and it fills fields through the setters while reading. Unknown fields met
 * during reading are kept in each instance's extensionObject so they can be written back out.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    /// <summary>
    /// Request message with three optional uint fields numbered 1 to 3. The numbers, not the
    /// property names, identify fields on the wire, so changing one breaks compatibility with
    /// whoever decodes the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdItemEquipUnLockAttrReq")]
    [global::System.Serializable]
    public class CmdItemEquipUnLockAttrReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The public parameterless constructor lets protobuf-net create an empty instance before
        /// filling its fields during deserialization.
        /// </summary>
        public CmdItemEquipUnLockAttrReq() { }

        /// <summary>
        /// Null means the field was never set or was absent from the decoded bytes. occ returns 0
        /// both then and when 0 was stored, so check occSpecified to tell the two apart.
        /// </summary>
        private uint? _occ;
        /// <summary>
        /// TwosComplement on an unsigned field writes a plain varint: 1 takes one byte, and 300
        /// takes two (0xAC 0x02).
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occ
        {
            get { return _occ ?? default; }
            // Assigning any value, including 0, marks the field present, so an explicitly set 0 is
            // still written.
            set { _occ = value; }
        }
        /// <summary>
        /// XmlIgnore keeps XmlSerializer from emitting the flag as its own element, and
        /// Browsable(false) hides it from property grids; the Specified suffix is the convention
        /// those tools use for optional members.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool occSpecified
        {
            get { return _occ != null; }
            // The body runs only when presence actually changes. With _occ null, setting true
            // assigns this.occ, which is 0, so the field becomes present holding 0. With _occ at
            // 5, setting true does nothing and 5 is kept. Setting false clears the field to null.
            set { if (value == (_occ == null)) _occ = value ? this.occ : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize plus the member name by convention and omits field 1
        /// from the output when this returns false.
        /// </summary>
        private bool ShouldSerializeocc() => occSpecified;
        /// <summary>
        /// Reset plus the member name is the matching convention for clearing a member; it makes
        /// occ absent rather than storing 0.
        /// </summary>
        private void Resetocc() => occSpecified = false;

        private uint? _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default; }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set { if (value == (_pos == null)) _pos = value ? this.pos : (uint?)null; }
        }
        private bool ShouldSerializepos() => posSpecified;
        private void Resetpos() => posSpecified = false;

        /// <summary>
        /// In this request attrId is field 3, but the response puts attrId at number 2, so the two
        /// messages cannot be decoded as one another.
        /// </summary>
        private uint? _attrId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attrId
        {
            get { return _attrId ?? default; }
            set { _attrId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attrIdSpecified
        {
            get { return _attrId != null; }
            set { if (value == (_attrId == null)) _attrId = value ? this.attrId : (uint?)null; }
        }
        private bool ShouldSerializeattrId() => attrIdSpecified;
        private void ResetattrId() => attrIdSpecified = false;
        /// <summary>
        /// Stays null until a field number not declared in this class is read, or until an
        /// extension is requested with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Because this is an explicit interface implementation, the extension store is reachable
        /// only through an IExtensible reference, not as a public member of the message.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Response message: field 1 is a ulong and field 2 a uint, with the same presence rules as the
    /// request.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdItemEquipUnLockAttrRes")]
    [global::System.Serializable]
    public class CmdItemEquipUnLockAttrRes : global::ProtoBuf.IExtensible
    {
        public CmdItemEquipUnLockAttrRes() { }

        /// <summary>
        /// ulong values take up to ten varint bytes; an unset itemId reads as 0, like the uint
        /// fields.
        /// </summary>
        private ulong? _itemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong itemId
        {
            get { return _itemId ?? default; }
            set { _itemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified
        {
            get { return _itemId != null; }
            // Uses ulong? instead of uint?; otherwise this toggles presence the same way as the
            // request fields.
            set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (ulong?)null; }
        }
        private bool ShouldSerializeitemId() => itemIdSpecified;
        private void ResetitemId() => itemIdSpecified = false;

        private uint? _attrId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attrId
        {
            get { return _attrId ?? default; }
            set { _attrId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attrIdSpecified
        {
            get { return _attrId != null; }
            set { if (value == (_attrId == null)) _attrId = value ? this.attrId : (uint?)null; }
        }
        private bool ShouldSerializeattrId() => attrIdSpecified;
        private void ResetattrId() => attrIdSpecified = false;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sub-message with six optional uint fields and a repeated skills list; PetData embeds it
    /// twice, as fields 10 and 11.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetPotential")]
    [global::System.Serializable]
    public class PetPotential : global::ProtoBuf.IExtensible
    {
        public PetPotential() { }

        private uint? _color;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint color
        {
            get { return _color ?? default; }
            set { _color = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool colorSpecified
        {
            get { return _color != null; }
            set { if (value == (_color == null)) _color = value ? this.color : (uint?)null; }
        }
        private bool ShouldSerializecolor() => colorSpecified;
        private void Resetcolor() => colorSpecified = false;

        private uint? _streRate;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"streRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint streRate
        {
            get { return _streRate ?? default; }
            set { _streRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool streRateSpecified
        {
            get { return _streRate != null; }
            set { if (value == (_streRate == null)) _streRate = value ? this.streRate : (uint?)null; }
        }
        private bool ShouldSerializestreRate() => streRateSpecified;
        private void ResetstreRate() => streRateSpecified = false;

        private uint? _dextRate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dextRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dextRate
        {
            get { return _dextRate ?? default; }
            set { _dextRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dextRateSpecified
        {
            get { return _dextRate != null; }
            set { if (value == (_dextRate == null)) _dextRate = value ? this.dextRate : (uint?)null; }
        }
        private bool ShouldSerializedextRate() => dextRateSpecified;
        private void ResetdextRate() => dextRateSpecified = false;

        private uint? _consRate;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"consRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint consRate
        {
            get { return _consRate ?? default; }
            set { _consRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool consRateSpecified
        {
            get { return _consRate != null; }
            set { if (value == (_consRate == null)) _consRate = value ? this.consRate : (uint?)null; }
        }
        private bool ShouldSerializeconsRate() => consRateSpecified;
        private void ResetconsRate() => consRateSpecified = false;

        private uint? _inteRate;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"inteRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint inteRate
        {
            get { return _inteRate ?? default; }
            set { _inteRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inteRateSpecified
        {
            get { return _inteRate != null; }
            set { if (value == (_inteRate == null)) _inteRate = value ? this.inteRate : (uint?)null; }
        }
        private bool ShouldSerializeinteRate() => inteRateSpecified;
        private void ResetinteRate() => inteRateSpecified = false;

        private uint? _growRate;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"growRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint growRate
        {
            get { return _growRate ?? default; }
            set { _growRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool growRateSpecified
        {
            get { return _growRate != null; }
            set { if (value == (_growRate == null)) _growRate = value ? this.growRate : (uint?)null; }
        }
        private bool ShouldSerializegrowRate() => growRateSpecified;
        private void ResetgrowRate() => growRateSpecified = false;

        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net adds decoded entries to this
        /// existing list. Deserializing into an instance that already holds skills therefore
        /// appends rather than replaces. An empty list writes nothing, and there is no Specified
        /// flag, so empty and absent cannot be told apart.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _skills = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Without IsPacked, each entry is written as its own tag-and-varint pair; the protobuf
        /// format requires readers to accept the packed layout as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> skills
        {
            get { return _skills; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pet message combining uint and ulong scalars, a byte-array name, two optional PetPotential
    /// sub-messages and a repeated skills list, numbered 1 through 16.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PetData")]
    [global::System.Serializable]
    public class PetData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Needed so protobuf-net can construct an empty PetData before reading fields into it.
        /// </summary>
        public PetData() { }

        private uint? _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id ?? default; }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
        }
        private bool ShouldSerializeid() => idSpecified;
        private void Resetid() => idSpecified = false;

        private uint? _infoId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint infoId
        {
            get { return _infoId ?? default; }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (uint?)null; }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;

        /// <summary>
        /// exp is the other 64-bit field in this file besides itemId; it reads as 0 when absent.
        /// </summary>
        private ulong? _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong exp
        {
            get { return _exp ?? default; }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set { if (value == (_exp == null)) _exp = value ? this.exp : (ulong?)null; }
        }
        private bool ShouldSerializeexp() => expSpecified;
        private void Resetexp() => expSpecified = false;

        private uint? _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level ?? default; }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
        }
        private bool ShouldSerializelevel() => levelSpecified;
        private void Resetlevel() => levelSpecified = false;

        /// <summary>
        /// Being a reference type, the array marks absence with null alone, so no nullable wrapper
        /// is needed. Assigning null through name removes the field, unlike the uint setters, which
        /// always mark the field present.
        /// </summary>
        private byte[] _name;
        /// <summary>
        /// DataFormat.Default writes the bytes length-prefixed and unchanged. The array is stored
        /// by reference, so later changes to the caller's array show up in the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            // On a reference type, ?? default yields null, so name reads as null when absent
            // rather than as an empty array.
            get { return _name ?? default; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            // Setting true while _name is null assigns this.name, which is still null, so presence
            // is gained only by assigning a non-null array. An empty array counts as present and
            // is written as a zero-length field.
            set { if (value == (_name == null)) _name = value ? this.name : default; }
        }
        private bool ShouldSerializename() => nameSpecified;
        private void Resetname() => nameSpecified = false;

        private uint? _stre;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"stre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint stre
        {
            get { return _stre ?? default; }
            set { _stre = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool streSpecified
        {
            get { return _stre != null; }
            set { if (value == (_stre == null)) _stre = value ? this.stre : (uint?)null; }
        }
        private bool ShouldSerializestre() => streSpecified;
        private void Resetstre() => streSpecified = false;

        private uint? _dext;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"dext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dext
        {
            get { return _dext ?? default; }
            set { _dext = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dextSpecified
        {
            get { return _dext != null; }
            set { if (value == (_dext == null)) _dext = value ? this.dext : (uint?)null; }
        }
        private bool ShouldSerializedext() => dextSpecified;
        private void Resetdext() => dextSpecified = false;

        private uint? _cons;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"cons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cons
        {
            get { return _cons ?? default; }
            set { _cons = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool consSpecified
        {
            get { return _cons != null; }
            set { if (value == (_cons == null)) _cons = value ? this.cons : (uint?)null; }
        }
        private bool ShouldSerializecons() => consSpecified;
        private void Resetcons() => consSpecified = false;

        private uint? _inte;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"inte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint inte
        {
            get { return _inte ?? default; }
            set { _inte = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inteSpecified
        {
            get { return _inte != null; }
            set { if (value == (_inte == null)) _inte = value ? this.inte : (uint?)null; }
        }
        private bool ShouldSerializeinte() => inteSpecified;
        private void Resetinte() => inteSpecified = false;

        /// <summary>
        /// There is no Specified pair here: null means absent, and DefaultValue(null) tells
        /// component-model tools the same. A non-null but empty PetPotential is still written, as a
        /// zero-length sub-message.
        /// </summary>
        private PetPotential _currPotential;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"currPotential", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PetPotential))]
        public PetPotential currPotential
        {
            get { return _currPotential; }
            // The sub-message is stored by reference. Assigning the same PetPotential to both
            // currPotential and savePotential makes later edits through one visible through the
            // other until the message is re-read.
            set { _currPotential = value; }
        }
        private PetPotential _savePotential;
        /// <summary>
        /// Field 11 follows the same rules as currPotential. After deserialization the two are
        /// separate instances even if they held equal values when written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"savePotential", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PetPotential))]
        public PetPotential savePotential
        {
            get { return _savePotential; }
            set { _savePotential = value; }
        }
        private uint? _gridNum;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"gridNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gridNum
        {
            get { return _gridNum ?? default; }
            set { _gridNum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gridNumSpecified
        {
            get { return _gridNum != null; }
            set { if (value == (_gridNum == null)) _gridNum = value ? this.gridNum : (uint?)null; }
        }
        private bool ShouldSerializegridNum() => gridNumSpecified;
        private void ResetgridNum() => gridNumSpecified = false;

        /// <summary>
        /// Appends on merge like PetPotential.skills, but at number 13 and independent of the lists
        /// inside the embedded potentials.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _skills = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(13, Name = @"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> skills
        {
            get { return _skills; }
        }

        /// <summary>
        /// Field 14; the getter gives 0 when absent, which callers cannot tell from a stored 0
        /// without checking marketCDEndSpecified.
        /// </summary>
        private uint? _marketCDEnd;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"marketCDEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint marketCDEnd
        {
            get { return _marketCDEnd ?? default; }
            set { _marketCDEnd = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool marketCDEndSpecified
        {
            get { return _marketCDEnd != null; }
            set { if (value == (_marketCDEnd == null)) _marketCDEnd = value ? this.marketCDEnd : (uint?)null; }
        }
        private bool ShouldSerializemarketCDEnd() => marketCDEndSpecified;
        private void ResetmarketCDEnd() => marketCDEndSpecified = false;

        private uint? _power;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint power
        {
            get { return _power ?? default; }
            set { _power = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool powerSpecified
        {
            get { return _power != null; }
            set { if (value == (_power == null)) _power = value ? this.power : (uint?)null; }
        }
        private bool ShouldSerializepower() => powerSpecified;
        private void Resetpower() => powerSpecified = false;

        /// <summary>
        /// Field 16 is the highest number in this message. A new field needs an unused number,
        /// because reusing one of 1 to 16 would make the other side misread existing data.
        /// </summary>
        private uint? _step;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint step
        {
            get { return _step ?? default; }
            set { _step = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool stepSpecified
        {
            get { return _step != null; }
            set { if (value == (_step == null)) _step = value ? this.step : (uint?)null; }
        }
        private bool ShouldSerializestep() => stepSpecified;
        private void Resetstep() => stepSpecified = false;
        /// <summary>
        /// Unknown fields read at the PetData level are kept here; unknown fields inside the
        /// embedded potentials go to each PetPotential's own extensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
