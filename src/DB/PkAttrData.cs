/*
 * Holds a set of numeric attributes plus a list of SkillComentData entries as one protobuf message
 * that protobuf-net reads and writes by tag number. Each scalar attribute has a nullable backing
 * field, so an instance records both a value and whether it was ever set. The public property
 * hides presence by reading 0 when unset. The matching Specified property, ShouldSerialize method
 * and Reset method expose and change presence, and unset fields are left off the wire. Tags this
 * class does not declare are kept in the extension object at the end, so they survive a read
 * followed by a write.
 */
using DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
#pragma warning disable CS0034
#pragma warning disable CS0108
namespace DB
{
    /// <summary>
    /// The wire format carries only tag numbers, never member names. Renaming a C# property is
    /// harmless to stored or sent data, but changing a tag number makes old and new messages
    /// disagree about that field. The contract name is used where protobuf-net describes the type,
    /// such as in a schema it emits.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PkAttrData")]
    [global::System.Serializable]
    public class PkAttrData : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A new instance has every scalar unset, so each Specified flag is false and each property
        /// reads 0, and addSkillAttr is an empty list. XmlSerializer needs a public parameterless
        /// constructor like this one to create instances.
        /// </summary>
        public PkAttrData() {}


        /// <summary>
        /// Null means the field was never set or has been cleared. This field is the only store of
        /// presence: stre, streSpecified, ShouldSerializestre and Resetstre all read or write it
        /// and keep no flag of their own, so they cannot drift apart.
        /// </summary>
        private int? _stre;
        /// <summary>
        /// Tag 1 with varint wire type gives the one-byte key 0x08. TwosComplement writes the int
        /// as a plain varint, so stre = 5 goes out as 0x08 0x05. IsRequired = false means a message
        /// without tag 1 is accepted and leaves _stre null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"stre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stre
        {
            // An unset field reads as 0, exactly like an explicit 0, so this getter alone cannot
            // tell the two apart; check streSpecified when the difference matters.
            get { return _stre ?? default(int); }
            // Any assignment marks the field present, 0 included. After stre = 0 the field is
            // written as 0x08 0x00, two bytes, whereas an unset field writes nothing. If a stream
            // repeats tag 1, each occurrence passes through here and the last value read is the
            // one kept.
            set { _stre = value; }
        }
        /// <summary>
        /// XmlIgnore keeps the flag from becoming an XML element of its own; XmlSerializer still
        /// uses a property named &lt;member&gt;Specified to decide whether to write stre.
        /// Browsable(false) hides the flag from property grids.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool streSpecified
        {
            // Turns true as soon as anything assigns stre, including a deserializer that met tag
            // 1, and turns false again only when _stre goes back to null.
            get { return _stre != null; }
            // The assignment runs only when the requested state differs from the current one.
            // Trace: _stre null and streSpecified = true gives true == true, so _stre becomes the
            // getter's 0. _stre = 7 and streSpecified = true gives true == false, so 7 is kept.
            // _stre = 7 and streSpecified = false gives false == false, so _stre becomes null.
            // Clearing an already unset field changes nothing.
            set { if (value == (_stre == null)) _stre = value ? this.stre : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its ShouldSerialize&lt;member&gt; name and writes tag
        /// 1 only when it returns true, so presence and not the value decides output; stre = 0 is
        /// still written.
        /// </summary>
        private bool ShouldSerializestre() => streSpecified;
        /// <summary>
        /// Clears through the Specified setter, leaving _stre null. stre then reads 0 and the field
        /// is omitted from the next serialization. The ComponentModel Reset&lt;member&gt; naming
        /// also lets property grids offer a reset for stre.
        /// </summary>
        private void Resetstre() => streSpecified = false;

        /// <summary>
        /// dext uses the same presence scheme as stre: a null backing field means absent, and the
        /// getter hides that as 0.
        /// </summary>
        private int? _dext;
        /// <summary>
        /// Tag 2, key byte 0x10. Example: dext = 300 is written as 0x10 0xAC 0x02, because a varint
        /// carries 7 bits per byte, low group first, and 300 needs two groups.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dext
        {
            get { return _dext ?? default(int); }
            set { _dext = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dextSpecified
        {
            get { return _dext != null; }
            // Setting dextSpecified = true on an unset field stores 0 and marks it present; it
            // never restores an earlier value that was cleared.
            set { if (value == (_dext == null)) _dext = value ? this.dext : (int?)null; }
        }
        private bool ShouldSerializedext() => dextSpecified;
        private void Resetdext() => dextSpecified = false;

        /// <summary>
        /// Backing store for cons; like the others it accepts the full int range, and the class
        /// never clamps or validates it.
        /// </summary>
        private int? _cons;
        /// <summary>
        /// Tag 3, key byte 0x18. TwosComplement writes a negative int as a full ten-byte varint, so
        /// cons = -1 costs eleven bytes with its key, while cons = 1 costs two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cons
        {
            get { return _cons ?? default(int); }
            set { _cons = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool consSpecified
        {
            get { return _cons != null; }
            // Clearing with consSpecified = false throws away the stored value, so a later read of
            // cons returns 0 even if it held 42 before.
            set { if (value == (_cons == null)) _cons = value ? this.cons : (int?)null; }
        }
        private bool ShouldSerializecons() => consSpecified;
        private void Resetcons() => consSpecified = false;

        /// <summary>
        /// Backing store for inte; null until assigned or read from tag 4.
        /// </summary>
        private int? _inte;
        /// <summary>
        /// Tag 4, key byte 0x20, is the last tag here below 16, so it is the last field with a
        /// one-byte key. From this line on the attribute is spelled ProtoMemberAttribute, which
        /// names the same attribute class as the shorter ProtoMember above.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"inte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inte
        {
            get { return _inte ?? default(int); }
            set { _inte = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inteSpecified
        {
            get { return _inte != null; }
            set { if (value == (_inte == null)) _inte = value ? this.inte : (int?)null; }
        }
        /// <summary>
        /// Only mirrors inteSpecified, which in turn only tests _inte, so the three can never
        /// disagree.
        /// </summary>
        private bool ShouldSerializeinte() => inteSpecified;
        private void Resetinte() => inteSpecified = false;

        /// <summary>
        /// Backing store for power; no tags between 4 and 21 are declared in this class.
        /// </summary>
        private int? _power;
        /// <summary>
        /// Tag 21 is past 15, so its key takes two bytes: (21 &lt;&lt; 3) | 0 = 168, written as
        /// 0xA8 0x01. power = 1 therefore costs three bytes. A stream that carries any tag from 5
        /// through 20 has that data kept in the extension object rather than in a property.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power ?? default(int); }
            set { _power = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool powerSpecified
        {
            get { return _power != null; }
            set { if (value == (_power == null)) _power = value ? this.power : (int?)null; }
        }
        private bool ShouldSerializepower() => powerSpecified;
        private void Resetpower() => powerSpecified = false;

        /// <summary>
        /// Backing store for moveSpeedPer; unset reads as 0.
        /// </summary>
        private int? _moveSpeedPer;
        /// <summary>
        /// Tag 22, two-byte key. Any int is accepted, negatives included, and nothing here clamps
        /// the value or relates it to moveSpeedAdd.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false, Name = @"moveSpeedPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moveSpeedPer
        {
            get { return _moveSpeedPer ?? default(int); }
            set { _moveSpeedPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool moveSpeedPerSpecified
        {
            get { return _moveSpeedPer != null; }
            set { if (value == (_moveSpeedPer == null)) _moveSpeedPer = value ? this.moveSpeedPer : (int?)null; }
        }
        private bool ShouldSerializemoveSpeedPer() => moveSpeedPerSpecified;
        private void ResetmoveSpeedPer() => moveSpeedPerSpecified = false;

        /// <summary>
        /// Stored apart from moveSpeedPer with its own presence; the class never combines the two,
        /// so any arithmetic between them belongs to the code that reads them.
        /// </summary>
        private int? _moveSpeedAdd;
        /// <summary>
        /// Tag 23. moveSpeedAdd = 16384 needs a three-byte varint, since two bytes hold at most
        /// 16383, so five bytes in all with the key.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = false, Name = @"moveSpeedAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moveSpeedAdd
        {
            get { return _moveSpeedAdd ?? default(int); }
            set { _moveSpeedAdd = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool moveSpeedAddSpecified
        {
            get { return _moveSpeedAdd != null; }
            set { if (value == (_moveSpeedAdd == null)) _moveSpeedAdd = value ? this.moveSpeedAdd : (int?)null; }
        }
        private bool ShouldSerializemoveSpeedAdd() => moveSpeedAddSpecified;
        private void ResetmoveSpeedAdd() => moveSpeedAddSpecified = false;

        /// <summary>
        /// The only float attribute in the class; when unset the getter returns 0f.
        /// </summary>
        private float? _atkSpeed;
        /// <summary>
        /// FixedSize puts tag 24 on wire type 5, so the key is (24 &lt;&lt; 3) | 5 = 197, written
        /// 0xC5 0x01, followed by exactly four little-endian IEEE 754 bytes whatever the value.
        /// Example: atkSpeed = 1.5f is written as 0xC5 0x01 0x00 0x00 0xC0 0x3F.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = false, Name = @"atkSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float atkSpeed
        {
            get { return _atkSpeed ?? default(float); }
            // Any float is accepted, negatives, infinity and NaN included, and each one marks the
            // field present.
            set { _atkSpeed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool atkSpeedSpecified
        {
            get { return _atkSpeed != null; }
            // Same toggle rule as the int fields. The float? cast gives both branches of the
            // conditional one type, and turning presence on stores 0f.
            set { if (value == (_atkSpeed == null)) _atkSpeed = value ? this.atkSpeed : (float?)null; }
        }
        private bool ShouldSerializeatkSpeed() => atkSpeedSpecified;
        private void ResetatkSpeed() => atkSpeedSpecified = false;

        /// <summary>
        /// Backing store for maxHp; from tag 31 up to tag 49 the tag numbers run without gaps, one
        /// per attribute.
        /// </summary>
        private int? _maxHp;
        /// <summary>
        /// Tag 31, key (31 &lt;&lt; 3) = 248, written 0xF8 0x01. maxHp = 1000 adds a two-byte
        /// varint, so four bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(31, IsRequired = false, Name = @"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHp
        {
            get { return _maxHp ?? default(int); }
            set { _maxHp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxHpSpecified
        {
            get { return _maxHp != null; }
            set { if (value == (_maxHp == null)) _maxHp = value ? this.maxHp : (int?)null; }
        }
        private bool ShouldSerializemaxHp() => maxHpSpecified;
        private void ResetmaxHp() => maxHpSpecified = false;

        /// <summary>
        /// Backing store for curHp. Nothing in this class keeps curHp at or below maxHp, or at or
        /// above zero.
        /// </summary>
        private int? _curHp;
        /// <summary>
        /// Tag 32. A message with curHp = 500 and maxHp = 100 is stored and sent exactly as given;
        /// any bound between the pair must be applied by the code that uses them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(32, IsRequired = false, Name = @"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curHp
        {
            get { return _curHp ?? default(int); }
            set { _curHp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool curHpSpecified
        {
            get { return _curHp != null; }
            set { if (value == (_curHp == null)) _curHp = value ? this.curHp : (int?)null; }
        }
        private bool ShouldSerializecurHp() => curHpSpecified;
        private void ResetcurHp() => curHpSpecified = false;

        /// <summary>
        /// Backing store for maxMp; independent of curMp, with its own presence.
        /// </summary>
        private int? _maxMp;
        /// <summary>
        /// Tag 33. When maxMp is never assigned, a receiver reads 0 and maxMpSpecified false, so it
        /// can tell 'not sent' apart from 'sent as 0'.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(33, IsRequired = false, Name = @"maxMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxMp
        {
            get { return _maxMp ?? default(int); }
            set { _maxMp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxMpSpecified
        {
            get { return _maxMp != null; }
            set { if (value == (_maxMp == null)) _maxMp = value ? this.maxMp : (int?)null; }
        }
        private bool ShouldSerializemaxMp() => maxMpSpecified;
        private void ResetmaxMp() => maxMpSpecified = false;

        /// <summary>
        /// Backing store for curMp; no check against maxMp is made here.
        /// </summary>
        private int? _curMp;
        /// <summary>
        /// Tag 34. curMp = -5 is written as a ten-byte varint plus its two-byte key, because
        /// TwosComplement does not use zigzag encoding for negatives.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(34, IsRequired = false, Name = @"curMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curMp
        {
            get { return _curMp ?? default(int); }
            set { _curMp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool curMpSpecified
        {
            get { return _curMp != null; }
            set { if (value == (_curMp == null)) _curMp = value ? this.curMp : (int?)null; }
        }
        private bool ShouldSerializecurMp() => curMpSpecified;
        private void ResetcurMp() => curMpSpecified = false;

        /// <summary>
        /// Backing store for minAtk; no ordering against maxAtk is enforced.
        /// </summary>
        private int? _minAtk;
        /// <summary>
        /// Tag 35. minAtk = 80 with maxAtk = 50 round-trips unchanged, so any min-not-above-max
        /// rule has to live with the caller.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(35, IsRequired = false, Name = @"minAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minAtk
        {
            get { return _minAtk ?? default(int); }
            set { _minAtk = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool minAtkSpecified
        {
            get { return _minAtk != null; }
            set { if (value == (_minAtk == null)) _minAtk = value ? this.minAtk : (int?)null; }
        }
        private bool ShouldSerializeminAtk() => minAtkSpecified;
        private void ResetminAtk() => minAtkSpecified = false;

        /// <summary>
        /// Backing store for maxAtk, the upper partner of minAtk in name only; setting just one of
        /// the pair leaves the other unset and reading 0.
        /// </summary>
        private int? _maxAtk;
        /// <summary>
        /// Tag 36. Values up to 127 take one varint byte, so maxAtk = 127 costs three bytes with
        /// the key and maxAtk = 128 costs four.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(36, IsRequired = false, Name = @"maxAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxAtk
        {
            get { return _maxAtk ?? default(int); }
            set { _maxAtk = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxAtkSpecified
        {
            get { return _maxAtk != null; }
            set { if (value == (_maxAtk == null)) _maxAtk = value ? this.maxAtk : (int?)null; }
        }
        private bool ShouldSerializemaxAtk() => maxAtkSpecified;
        private void ResetmaxAtk() => maxAtkSpecified = false;

        /// <summary>
        /// Backing store for phyDef; an int with no unit or scale applied in this class.
        /// </summary>
        private int? _phyDef;
        /// <summary>
        /// Tag 37. Merging a message into an existing instance overwrites phyDef only when tag 37
        /// is in that message; otherwise the old value and its presence stay.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(37, IsRequired = false, Name = @"phyDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyDef
        {
            get { return _phyDef ?? default(int); }
            set { _phyDef = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyDefSpecified
        {
            get { return _phyDef != null; }
            set { if (value == (_phyDef == null)) _phyDef = value ? this.phyDef : (int?)null; }
        }
        private bool ShouldSerializephyDef() => phyDefSpecified;
        private void ResetphyDef() => phyDefSpecified = false;

        /// <summary>
        /// Backing store for magDef; presence is tracked apart from phyDef, so setting one says
        /// nothing about the other.
        /// </summary>
        private int? _magDef;
        /// <summary>
        /// Tag 38. An explicit magDef = 0 is written as two key bytes and one zero byte, while
        /// leaving it unset writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(38, IsRequired = false, Name = @"magDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magDef
        {
            get { return _magDef ?? default(int); }
            set { _magDef = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magDefSpecified
        {
            get { return _magDef != null; }
            set { if (value == (_magDef == null)) _magDef = value ? this.magDef : (int?)null; }
        }
        private bool ShouldSerializemagDef() => magDefSpecified;
        private void ResetmagDef() => magDefSpecified = false;

        /// <summary>
        /// Backing store for phyAtkRate; a plain int, so any reading of it as a fraction or
        /// percentage happens outside this class.
        /// </summary>
        private int? _phyAtkRate;
        /// <summary>
        /// Tag 39. The largest positive value, int.MaxValue, takes a five-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(39, IsRequired = false, Name = @"phyAtkRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyAtkRate
        {
            get { return _phyAtkRate ?? default(int); }
            set { _phyAtkRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyAtkRateSpecified
        {
            get { return _phyAtkRate != null; }
            set { if (value == (_phyAtkRate == null)) _phyAtkRate = value ? this.phyAtkRate : (int?)null; }
        }
        private bool ShouldSerializephyAtkRate() => phyAtkRateSpecified;
        private void ResetphyAtkRate() => phyAtkRateSpecified = false;

        /// <summary>
        /// Backing store for magAtkRate; unset reads as 0.
        /// </summary>
        private int? _magAtkRate;
        /// <summary>
        /// Tag 40. If a stream repeats this tag, the last occurrence read is the value kept,
        /// because each one simply calls the setter.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(40, IsRequired = false, Name = @"magAtkRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magAtkRate
        {
            get { return _magAtkRate ?? default(int); }
            set { _magAtkRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magAtkRateSpecified
        {
            get { return _magAtkRate != null; }
            set { if (value == (_magAtkRate == null)) _magAtkRate = value ? this.magAtkRate : (int?)null; }
        }
        private bool ShouldSerializemagAtkRate() => magAtkRateSpecified;
        private void ResetmagAtkRate() => magAtkRateSpecified = false;

        /// <summary>
        /// Backing store for phyDefRate; no range check, so values outside any expected band pass
        /// through unchanged.
        /// </summary>
        private int? _phyDefRate;
        /// <summary>
        /// Tag 41, two-byte key (41 &lt;&lt; 3 = 328, written 0xC8 0x02).
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(41, IsRequired = false, Name = @"phyDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyDefRate
        {
            get { return _phyDefRate ?? default(int); }
            set { _phyDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyDefRateSpecified
        {
            get { return _phyDefRate != null; }
            set { if (value == (_phyDefRate == null)) _phyDefRate = value ? this.phyDefRate : (int?)null; }
        }
        private bool ShouldSerializephyDefRate() => phyDefRateSpecified;
        private void ResetphyDefRate() => phyDefRateSpecified = false;

        /// <summary>
        /// Backing store for magDefRate; presence is independent of phyDefRate.
        /// </summary>
        private int? _magDefRate;
        /// <summary>
        /// Tag 42. Resetting it with ResetmagDefRate removes it from the next write but leaves
        /// every other field alone.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(42, IsRequired = false, Name = @"magDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magDefRate
        {
            get { return _magDefRate ?? default(int); }
            set { _magDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magDefRateSpecified
        {
            get { return _magDefRate != null; }
            set { if (value == (_magDefRate == null)) _magDefRate = value ? this.magDefRate : (int?)null; }
        }
        private bool ShouldSerializemagDefRate() => magDefRateSpecified;
        private void ResetmagDefRate() => magDefRateSpecified = false;

        /// <summary>
        /// Backing store for hitRate; stored apart from hitRateFixed, and nothing here adds the two
        /// together.
        /// </summary>
        private int? _hitRate;
        /// <summary>
        /// Tag 43. hitRate = 0 set on purpose is still written, because ShouldSerializehitRate
        /// tests presence and not the value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(43, IsRequired = false, Name = @"hitRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hitRate
        {
            get { return _hitRate ?? default(int); }
            set { _hitRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hitRateSpecified
        {
            get { return _hitRate != null; }
            set { if (value == (_hitRate == null)) _hitRate = value ? this.hitRate : (int?)null; }
        }
        private bool ShouldSerializehitRate() => hitRateSpecified;
        private void ResethitRate() => hitRateSpecified = false;

        /// <summary>
        /// Backing store for dodgeRate; independent of dodgeRateFixed.
        /// </summary>
        private int? _dodgeRate;
        /// <summary>
        /// Tag 44. A value read from the stream marks the field present even when that value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(44, IsRequired = false, Name = @"dodgeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodgeRate
        {
            get { return _dodgeRate ?? default(int); }
            set { _dodgeRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dodgeRateSpecified
        {
            get { return _dodgeRate != null; }
            set { if (value == (_dodgeRate == null)) _dodgeRate = value ? this.dodgeRate : (int?)null; }
        }
        private bool ShouldSerializedodgeRate() => dodgeRateSpecified;
        private void ResetdodgeRate() => dodgeRateSpecified = false;

        /// <summary>
        /// Backing store for hitRateFixed; a separate field from hitRate with its own presence.
        /// </summary>
        private int? _hitRateFixed;
        /// <summary>
        /// Tag 45. hitRateFixed = 2000000 needs a three-byte varint, since three bytes hold up to
        /// 2097151.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(45, IsRequired = false, Name = @"hitRateFixed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hitRateFixed
        {
            get { return _hitRateFixed ?? default(int); }
            set { _hitRateFixed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hitRateFixedSpecified
        {
            get { return _hitRateFixed != null; }
            set { if (value == (_hitRateFixed == null)) _hitRateFixed = value ? this.hitRateFixed : (int?)null; }
        }
        private bool ShouldSerializehitRateFixed() => hitRateFixedSpecified;
        private void ResethitRateFixed() => hitRateFixedSpecified = false;

        /// <summary>
        /// Backing store for dodgeRateFixed; never combined with dodgeRate in this class.
        /// </summary>
        private int? _dodgeRateFixed;
        /// <summary>
        /// Tag 46. Clearing it with dodgeRateFixedSpecified = false makes it read 0 and drop out of
        /// the output.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(46, IsRequired = false, Name = @"dodgeRateFixed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodgeRateFixed
        {
            get { return _dodgeRateFixed ?? default(int); }
            set { _dodgeRateFixed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dodgeRateFixedSpecified
        {
            get { return _dodgeRateFixed != null; }
            set { if (value == (_dodgeRateFixed == null)) _dodgeRateFixed = value ? this.dodgeRateFixed : (int?)null; }
        }
        private bool ShouldSerializedodgeRateFixed() => dodgeRateFixedSpecified;
        private void ResetdodgeRateFixed() => dodgeRateFixedSpecified = false;

        /// <summary>
        /// Backing store for excellentRate; unset reads as 0.
        /// </summary>
        private int? _excellentRate;
        /// <summary>
        /// Tag 47; encoded like every other int here, as a varint with no zigzag step.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(47, IsRequired = false, Name = @"excellentRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int excellentRate
        {
            get { return _excellentRate ?? default(int); }
            set { _excellentRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool excellentRateSpecified
        {
            get { return _excellentRate != null; }
            set { if (value == (_excellentRate == null)) _excellentRate = value ? this.excellentRate : (int?)null; }
        }
        private bool ShouldSerializeexcellentRate() => excellentRateSpecified;
        private void ResetexcellentRate() => excellentRateSpecified = false;

        /// <summary>
        /// Backing store for luckyRate; no bounds are applied.
        /// </summary>
        private int? _luckyRate;
        /// <summary>
        /// Tag 48. luckyRate = -100 costs ten value bytes on the wire, while luckyRate = 100 costs
        /// one.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(48, IsRequired = false, Name = @"luckyRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int luckyRate
        {
            get { return _luckyRate ?? default(int); }
            set { _luckyRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool luckyRateSpecified
        {
            get { return _luckyRate != null; }
            set { if (value == (_luckyRate == null)) _luckyRate = value ? this.luckyRate : (int?)null; }
        }
        private bool ShouldSerializeluckyRate() => luckyRateSpecified;
        private void ResetluckyRate() => luckyRateSpecified = false;

        /// <summary>
        /// Backing store for ignoreRate, the last of the unbroken run from tag 31.
        /// </summary>
        private int? _ignoreRate;
        /// <summary>
        /// Tag 49. Tags 50 and 51 are not declared in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(49, IsRequired = false, Name = @"ignoreRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ignoreRate
        {
            get { return _ignoreRate ?? default(int); }
            set { _ignoreRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ignoreRateSpecified
        {
            get { return _ignoreRate != null; }
            set { if (value == (_ignoreRate == null)) _ignoreRate = value ? this.ignoreRate : (int?)null; }
        }
        private bool ShouldSerializeignoreRate() => ignoreRateSpecified;
        private void ResetignoreRate() => ignoreRateSpecified = false;

        /// <summary>
        /// Backing store for criticalRate; unset reads as 0.
        /// </summary>
        private int? _criticalRate;
        /// <summary>
        /// Tag 52. A stream that carries tag 50 or 51 has that data kept only in the extension
        /// object, and it is written back out when this instance is serialized again.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(52, IsRequired = false, Name = @"criticalRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int criticalRate
        {
            get { return _criticalRate ?? default(int); }
            set { _criticalRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool criticalRateSpecified
        {
            get { return _criticalRate != null; }
            set { if (value == (_criticalRate == null)) _criticalRate = value ? this.criticalRate : (int?)null; }
        }
        private bool ShouldSerializecriticalRate() => criticalRateSpecified;
        private void ResetcriticalRate() => criticalRateSpecified = false;

        /// <summary>
        /// Backing store for consumeMpRate; an int with no scaling applied here.
        /// </summary>
        private int? _consumeMpRate;
        /// <summary>
        /// Tag 53. From here to tag 113 the tag numbers again run without gaps, with tag 70 used by
        /// the skill list.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(53, IsRequired = false, Name = @"consumeMpRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int consumeMpRate
        {
            get { return _consumeMpRate ?? default(int); }
            set { _consumeMpRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool consumeMpRateSpecified
        {
            get { return _consumeMpRate != null; }
            set { if (value == (_consumeMpRate == null)) _consumeMpRate = value ? this.consumeMpRate : (int?)null; }
        }
        private bool ShouldSerializeconsumeMpRate() => consumeMpRateSpecified;
        private void ResetconsumeMpRate() => consumeMpRateSpecified = false;

        /// <summary>
        /// Backing store for resumeHp; independent of curHp and maxHp.
        /// </summary>
        private int? _resumeHp;
        /// <summary>
        /// Tag 54. Nothing ties resumeHp to a cap; resumeHp = 10000 is stored as given and takes a
        /// two-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(54, IsRequired = false, Name = @"resumeHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resumeHp
        {
            get { return _resumeHp ?? default(int); }
            set { _resumeHp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resumeHpSpecified
        {
            get { return _resumeHp != null; }
            set { if (value == (_resumeHp == null)) _resumeHp = value ? this.resumeHp : (int?)null; }
        }
        private bool ShouldSerializeresumeHp() => resumeHpSpecified;
        private void ResetresumeHp() => resumeHpSpecified = false;

        /// <summary>
        /// Backing store for resumeMp; independent of curMp and maxMp.
        /// </summary>
        private int? _resumeMp;
        /// <summary>
        /// Tag 55. Leaving it unset and setting it to 0 both read 0, but only the latter is sent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(55, IsRequired = false, Name = @"resumeMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resumeMp
        {
            get { return _resumeMp ?? default(int); }
            set { _resumeMp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resumeMpSpecified
        {
            get { return _resumeMp != null; }
            set { if (value == (_resumeMp == null)) _resumeMp = value ? this.resumeMp : (int?)null; }
        }
        private bool ShouldSerializeresumeMp() => resumeMpSpecified;
        private void ResetresumeMp() => resumeMpSpecified = false;

        /// <summary>
        /// Backing store for phyAtkAdd; unset reads as 0.
        /// </summary>
        private int? _phyAtkAdd;
        /// <summary>
        /// Tag 56. Stored apart from phyAtkRate and phyAtkSub; this class adds or subtracts none of
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(56, IsRequired = false, Name = @"phyAtkAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyAtkAdd
        {
            get { return _phyAtkAdd ?? default(int); }
            set { _phyAtkAdd = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyAtkAddSpecified
        {
            get { return _phyAtkAdd != null; }
            set { if (value == (_phyAtkAdd == null)) _phyAtkAdd = value ? this.phyAtkAdd : (int?)null; }
        }
        private bool ShouldSerializephyAtkAdd() => phyAtkAddSpecified;
        private void ResetphyAtkAdd() => phyAtkAddSpecified = false;

        /// <summary>
        /// Backing store for magAtkAdd; own presence flag.
        /// </summary>
        private int? _magAtkAdd;
        /// <summary>
        /// Tag 57, two-byte key (57 &lt;&lt; 3 = 456, written 0xC8 0x03).
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(57, IsRequired = false, Name = @"magAtkAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magAtkAdd
        {
            get { return _magAtkAdd ?? default(int); }
            set { _magAtkAdd = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magAtkAddSpecified
        {
            get { return _magAtkAdd != null; }
            set { if (value == (_magAtkAdd == null)) _magAtkAdd = value ? this.magAtkAdd : (int?)null; }
        }
        private bool ShouldSerializemagAtkAdd() => magAtkAddSpecified;
        private void ResetmagAtkAdd() => magAtkAddSpecified = false;

        /// <summary>
        /// Backing store for phyAtkSub. Negative values are allowed here just as in every other int
        /// field.
        /// </summary>
        private int? _phyAtkSub;
        /// <summary>
        /// Tag 58. Merging a message without tag 58 into an instance keeps its current phyAtkSub.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(58, IsRequired = false, Name = @"phyAtkSub", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyAtkSub
        {
            get { return _phyAtkSub ?? default(int); }
            set { _phyAtkSub = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyAtkSubSpecified
        {
            get { return _phyAtkSub != null; }
            set { if (value == (_phyAtkSub == null)) _phyAtkSub = value ? this.phyAtkSub : (int?)null; }
        }
        private bool ShouldSerializephyAtkSub() => phyAtkSubSpecified;
        private void ResetphyAtkSub() => phyAtkSubSpecified = false;

        /// <summary>
        /// Backing store for magAtkSub; independent of magAtkAdd.
        /// </summary>
        private int? _magAtkSub;
        /// <summary>
        /// Tag 59. magAtkSub = 128 costs four bytes: a two-byte key and a two-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(59, IsRequired = false, Name = @"magAtkSub", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magAtkSub
        {
            get { return _magAtkSub ?? default(int); }
            set { _magAtkSub = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magAtkSubSpecified
        {
            get { return _magAtkSub != null; }
            set { if (value == (_magAtkSub == null)) _magAtkSub = value ? this.magAtkSub : (int?)null; }
        }
        private bool ShouldSerializemagAtkSub() => magAtkSubSpecified;
        private void ResetmagAtkSub() => magAtkSubSpecified = false;

        /// <summary>
        /// Backing store for phyReflectRate; unset reads as 0.
        /// </summary>
        private int? _phyReflectRate;
        /// <summary>
        /// Tag 60. Presence is separate from phyReflectPer, so one can be sent without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(60, IsRequired = false, Name = @"phyReflectRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyReflectRate
        {
            get { return _phyReflectRate ?? default(int); }
            set { _phyReflectRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyReflectRateSpecified
        {
            get { return _phyReflectRate != null; }
            set { if (value == (_phyReflectRate == null)) _phyReflectRate = value ? this.phyReflectRate : (int?)null; }
        }
        private bool ShouldSerializephyReflectRate() => phyReflectRateSpecified;
        private void ResetphyReflectRate() => phyReflectRateSpecified = false;

        /// <summary>
        /// Backing store for phyReflectPer; no range enforced.
        /// </summary>
        private int? _phyReflectPer;
        /// <summary>
        /// Tag 61; written only while phyReflectPerSpecified is true.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(61, IsRequired = false, Name = @"phyReflectPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyReflectPer
        {
            get { return _phyReflectPer ?? default(int); }
            set { _phyReflectPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyReflectPerSpecified
        {
            get { return _phyReflectPer != null; }
            set { if (value == (_phyReflectPer == null)) _phyReflectPer = value ? this.phyReflectPer : (int?)null; }
        }
        private bool ShouldSerializephyReflectPer() => phyReflectPerSpecified;
        private void ResetphyReflectPer() => phyReflectPerSpecified = false;

        /// <summary>
        /// Backing store for magReflectRate; own presence, separate from the phy counterpart.
        /// </summary>
        private int? _magReflectRate;
        /// <summary>
        /// Tag 62. An explicit 0 is written as three bytes; an unset value writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(62, IsRequired = false, Name = @"magReflectRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magReflectRate
        {
            get { return _magReflectRate ?? default(int); }
            set { _magReflectRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magReflectRateSpecified
        {
            get { return _magReflectRate != null; }
            set { if (value == (_magReflectRate == null)) _magReflectRate = value ? this.magReflectRate : (int?)null; }
        }
        private bool ShouldSerializemagReflectRate() => magReflectRateSpecified;
        private void ResetmagReflectRate() => magReflectRateSpecified = false;

        /// <summary>
        /// Backing store for magReflectPer; unset reads as 0.
        /// </summary>
        private int? _magReflectPer;
        /// <summary>
        /// Tag 63, the last tag whose key is (n &lt;&lt; 3) below 512. Tag 64 onward starts the
        /// second byte of the key at 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(63, IsRequired = false, Name = @"magReflectPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magReflectPer
        {
            get { return _magReflectPer ?? default(int); }
            set { _magReflectPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magReflectPerSpecified
        {
            get { return _magReflectPer != null; }
            set { if (value == (_magReflectPer == null)) _magReflectPer = value ? this.magReflectPer : (int?)null; }
        }
        private bool ShouldSerializemagReflectPer() => magReflectPerSpecified;
        private void ResetmagReflectPer() => magReflectPerSpecified = false;

        /// <summary>
        /// Backing store for bloodRate; independent of bloodPer.
        /// </summary>
        private int? _bloodRate;
        /// <summary>
        /// Tag 64, key (64 &lt;&lt; 3) = 512, written 0x80 0x04.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(64, IsRequired = false, Name = @"bloodRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bloodRate
        {
            get { return _bloodRate ?? default(int); }
            set { _bloodRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bloodRateSpecified
        {
            get { return _bloodRate != null; }
            set { if (value == (_bloodRate == null)) _bloodRate = value ? this.bloodRate : (int?)null; }
        }
        private bool ShouldSerializebloodRate() => bloodRateSpecified;
        private void ResetbloodRate() => bloodRateSpecified = false;

        /// <summary>
        /// Backing store for bloodPer; unset reads as 0.
        /// </summary>
        private int? _bloodPer;
        /// <summary>
        /// Tag 65. Setting bloodPer does not set bloodRate; each has its own presence.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(65, IsRequired = false, Name = @"bloodPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bloodPer
        {
            get { return _bloodPer ?? default(int); }
            set { _bloodPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bloodPerSpecified
        {
            get { return _bloodPer != null; }
            set { if (value == (_bloodPer == null)) _bloodPer = value ? this.bloodPer : (int?)null; }
        }
        private bool ShouldSerializebloodPer() => bloodPerSpecified;
        private void ResetbloodPer() => bloodPerSpecified = false;

        /// <summary>
        /// Backing store for phyStrikeRate; no bounds are checked.
        /// </summary>
        private int? _phyStrikeRate;
        /// <summary>
        /// Tag 66. A repeated tag in the stream leaves the last value read.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(66, IsRequired = false, Name = @"phyStrikeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyStrikeRate
        {
            get { return _phyStrikeRate ?? default(int); }
            set { _phyStrikeRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyStrikeRateSpecified
        {
            get { return _phyStrikeRate != null; }
            set { if (value == (_phyStrikeRate == null)) _phyStrikeRate = value ? this.phyStrikeRate : (int?)null; }
        }
        private bool ShouldSerializephyStrikeRate() => phyStrikeRateSpecified;
        private void ResetphyStrikeRate() => phyStrikeRateSpecified = false;

        /// <summary>
        /// Backing store for phyStrikeAdd; separate from phyStrikeRate.
        /// </summary>
        private int? _phyStrikeAdd;
        /// <summary>
        /// Tag 67. phyStrikeAdd = int.MinValue is written as a ten-byte varint plus its key.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(67, IsRequired = false, Name = @"phyStrikeAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyStrikeAdd
        {
            get { return _phyStrikeAdd ?? default(int); }
            set { _phyStrikeAdd = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyStrikeAddSpecified
        {
            get { return _phyStrikeAdd != null; }
            set { if (value == (_phyStrikeAdd == null)) _phyStrikeAdd = value ? this.phyStrikeAdd : (int?)null; }
        }
        private bool ShouldSerializephyStrikeAdd() => phyStrikeAddSpecified;
        private void ResetphyStrikeAdd() => phyStrikeAddSpecified = false;

        /// <summary>
        /// Backing store for magStrikeRate; own presence flag.
        /// </summary>
        private int? _magStrikeRate;
        /// <summary>
        /// Tag 68; ResetmagStrikeRate clears only this field.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(68, IsRequired = false, Name = @"magStrikeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magStrikeRate
        {
            get { return _magStrikeRate ?? default(int); }
            set { _magStrikeRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magStrikeRateSpecified
        {
            get { return _magStrikeRate != null; }
            set { if (value == (_magStrikeRate == null)) _magStrikeRate = value ? this.magStrikeRate : (int?)null; }
        }
        private bool ShouldSerializemagStrikeRate() => magStrikeRateSpecified;
        private void ResetmagStrikeRate() => magStrikeRateSpecified = false;

        /// <summary>
        /// Backing store for magStrikeAdd; unset reads as 0.
        /// </summary>
        private int? _magStrikeAdd;
        /// <summary>
        /// Tag 69, the last scalar before the skill list's tag 70.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(69, IsRequired = false, Name = @"magStrikeAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magStrikeAdd
        {
            get { return _magStrikeAdd ?? default(int); }
            set { _magStrikeAdd = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magStrikeAddSpecified
        {
            get { return _magStrikeAdd != null; }
            set { if (value == (_magStrikeAdd == null)) _magStrikeAdd = value ? this.magStrikeAdd : (int?)null; }
        }
        private bool ShouldSerializemagStrikeAdd() => magStrikeAddSpecified;
        private void ResetmagStrikeAdd() => magStrikeAddSpecified = false;

        /// <summary>
        /// Readonly, so the list instance is fixed for the object's lifetime and is never null.
        /// With no setter, protobuf-net adds deserialized entries to this same list, so reading
        /// into an instance that already holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly List<SkillComentData> _addSkillAttr = new List<SkillComentData>();
        /// <summary>
        /// Tag 70, repeated. Each SkillComentData is written as its own length-delimited entry
        /// under the key (70 &lt;&lt; 3) | 2 = 562, written 0xB2 0x04, and an empty list writes
        /// nothing. There is no Specified flag or ShouldSerialize method: an empty list is the only
        /// way this field is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(70, Name = @"addSkillAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillComentData> addSkillAttr
        {
            // Callers change the contents through the returned reference, for example with Add or
            // Clear; there is no way to put a different list in its place.
            get { return _addSkillAttr; }
        }

        /// <summary>
        /// Backing store for roleAtkDamagePer; unset reads as 0.
        /// </summary>
        private int? _roleAtkDamagePer;
        /// <summary>
        /// Tag 71. Stored apart from monsterAtkDamagePer; this class applies neither.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(71, IsRequired = false, Name = @"roleAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleAtkDamagePer
        {
            get { return _roleAtkDamagePer ?? default(int); }
            set { _roleAtkDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleAtkDamagePerSpecified
        {
            get { return _roleAtkDamagePer != null; }
            set { if (value == (_roleAtkDamagePer == null)) _roleAtkDamagePer = value ? this.roleAtkDamagePer : (int?)null; }
        }
        private bool ShouldSerializeroleAtkDamagePer() => roleAtkDamagePerSpecified;
        private void ResetroleAtkDamagePer() => roleAtkDamagePerSpecified = false;

        /// <summary>
        /// Backing store for monsterAtkDamagePer; own presence flag.
        /// </summary>
        private int? _monsterAtkDamagePer;
        /// <summary>
        /// Tag 72. An explicit 0 is still sent, because output is decided by presence.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(72, IsRequired = false, Name = @"monsterAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterAtkDamagePer
        {
            get { return _monsterAtkDamagePer ?? default(int); }
            set { _monsterAtkDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool monsterAtkDamagePerSpecified
        {
            get { return _monsterAtkDamagePer != null; }
            set { if (value == (_monsterAtkDamagePer == null)) _monsterAtkDamagePer = value ? this.monsterAtkDamagePer : (int?)null; }
        }
        private bool ShouldSerializemonsterAtkDamagePer() => monsterAtkDamagePerSpecified;
        private void ResetmonsterAtkDamagePer() => monsterAtkDamagePerSpecified = false;

        /// <summary>
        /// Backing store for roleDefDamagePer; no range check.
        /// </summary>
        private int? _roleDefDamagePer;
        /// <summary>
        /// Tag 73. Merging a message without tag 73 leaves the current value and presence as they
        /// were.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(73, IsRequired = false, Name = @"roleDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleDefDamagePer
        {
            get { return _roleDefDamagePer ?? default(int); }
            set { _roleDefDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleDefDamagePerSpecified
        {
            get { return _roleDefDamagePer != null; }
            set { if (value == (_roleDefDamagePer == null)) _roleDefDamagePer = value ? this.roleDefDamagePer : (int?)null; }
        }
        private bool ShouldSerializeroleDefDamagePer() => roleDefDamagePerSpecified;
        private void ResetroleDefDamagePer() => roleDefDamagePerSpecified = false;

        /// <summary>
        /// Backing store for monsterDefDamagePer; independent of roleDefDamagePer.
        /// </summary>
        private int? _monsterDefDamagePer;
        /// <summary>
        /// Tag 74. A negative value costs ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(74, IsRequired = false, Name = @"monsterDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterDefDamagePer
        {
            get { return _monsterDefDamagePer ?? default(int); }
            set { _monsterDefDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool monsterDefDamagePerSpecified
        {
            get { return _monsterDefDamagePer != null; }
            set { if (value == (_monsterDefDamagePer == null)) _monsterDefDamagePer = value ? this.monsterDefDamagePer : (int?)null; }
        }
        private bool ShouldSerializemonsterDefDamagePer() => monsterDefDamagePerSpecified;
        private void ResetmonsterDefDamagePer() => monsterDefDamagePerSpecified = false;

        /// <summary>
        /// Backing store for luckyDefRate; separate from luckyRate, and this class never compares
        /// the two.
        /// </summary>
        private int? _luckyDefRate;
        /// <summary>
        /// Tag 75; read as 0 while luckyDefRateSpecified is false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(75, IsRequired = false, Name = @"luckyDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int luckyDefRate
        {
            get { return _luckyDefRate ?? default(int); }
            set { _luckyDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool luckyDefRateSpecified
        {
            get { return _luckyDefRate != null; }
            set { if (value == (_luckyDefRate == null)) _luckyDefRate = value ? this.luckyDefRate : (int?)null; }
        }
        private bool ShouldSerializeluckyDefRate() => luckyDefRateSpecified;
        private void ResetluckyDefRate() => luckyDefRateSpecified = false;

        /// <summary>
        /// Backing store for luckyAtkDamagePer; own presence flag.
        /// </summary>
        private int? _luckyAtkDamagePer;
        /// <summary>
        /// Tag 76. luckyAtkDamagePer = 150 takes a two-byte varint, four bytes with the key.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(76, IsRequired = false, Name = @"luckyAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int luckyAtkDamagePer
        {
            get { return _luckyAtkDamagePer ?? default(int); }
            set { _luckyAtkDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool luckyAtkDamagePerSpecified
        {
            get { return _luckyAtkDamagePer != null; }
            set { if (value == (_luckyAtkDamagePer == null)) _luckyAtkDamagePer = value ? this.luckyAtkDamagePer : (int?)null; }
        }
        private bool ShouldSerializeluckyAtkDamagePer() => luckyAtkDamagePerSpecified;
        private void ResetluckyAtkDamagePer() => luckyAtkDamagePerSpecified = false;

        /// <summary>
        /// Backing store for luckyDefDamagePer; unset reads as 0.
        /// </summary>
        private int? _luckyDefDamagePer;
        /// <summary>
        /// Tag 77; cleared by ResetluckyDefDamagePer without touching its neighbours.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(77, IsRequired = false, Name = @"luckyDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int luckyDefDamagePer
        {
            get { return _luckyDefDamagePer ?? default(int); }
            set { _luckyDefDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool luckyDefDamagePerSpecified
        {
            get { return _luckyDefDamagePer != null; }
            set { if (value == (_luckyDefDamagePer == null)) _luckyDefDamagePer = value ? this.luckyDefDamagePer : (int?)null; }
        }
        private bool ShouldSerializeluckyDefDamagePer() => luckyDefDamagePerSpecified;
        private void ResetluckyDefDamagePer() => luckyDefDamagePerSpecified = false;

        /// <summary>
        /// Backing store for excellentDefRate; separate from excellentRate.
        /// </summary>
        private int? _excellentDefRate;
        /// <summary>
        /// Tag 78. Any int is accepted; nothing clamps it to a band.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(78, IsRequired = false, Name = @"excellentDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int excellentDefRate
        {
            get { return _excellentDefRate ?? default(int); }
            set { _excellentDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool excellentDefRateSpecified
        {
            get { return _excellentDefRate != null; }
            set { if (value == (_excellentDefRate == null)) _excellentDefRate = value ? this.excellentDefRate : (int?)null; }
        }
        private bool ShouldSerializeexcellentDefRate() => excellentDefRateSpecified;
        private void ResetexcellentDefRate() => excellentDefRateSpecified = false;

        /// <summary>
        /// Backing store for excellentAtkDamagePer; own presence flag.
        /// </summary>
        private int? _excellentAtkDamagePer;
        /// <summary>
        /// Tag 79. A repeated tag leaves the last value read.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(79, IsRequired = false, Name = @"excellentAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int excellentAtkDamagePer
        {
            get { return _excellentAtkDamagePer ?? default(int); }
            set { _excellentAtkDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool excellentAtkDamagePerSpecified
        {
            get { return _excellentAtkDamagePer != null; }
            set { if (value == (_excellentAtkDamagePer == null)) _excellentAtkDamagePer = value ? this.excellentAtkDamagePer : (int?)null; }
        }
        private bool ShouldSerializeexcellentAtkDamagePer() => excellentAtkDamagePerSpecified;
        private void ResetexcellentAtkDamagePer() => excellentAtkDamagePerSpecified = false;

        /// <summary>
        /// Backing store for excellentDefDamagePer; unset reads as 0.
        /// </summary>
        private int? _excellentDefDamagePer;
        /// <summary>
        /// Tag 80, key (80 &lt;&lt; 3) = 640, written 0x80 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(80, IsRequired = false, Name = @"excellentDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int excellentDefDamagePer
        {
            get { return _excellentDefDamagePer ?? default(int); }
            set { _excellentDefDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool excellentDefDamagePerSpecified
        {
            get { return _excellentDefDamagePer != null; }
            set { if (value == (_excellentDefDamagePer == null)) _excellentDefDamagePer = value ? this.excellentDefDamagePer : (int?)null; }
        }
        private bool ShouldSerializeexcellentDefDamagePer() => excellentDefDamagePerSpecified;
        private void ResetexcellentDefDamagePer() => excellentDefDamagePerSpecified = false;

        /// <summary>
        /// Backing store for ignoreDefRate; separate from ignoreRate.
        /// </summary>
        private int? _ignoreDefRate;
        /// <summary>
        /// Tag 81. Setting ignoreDefRateSpecified = true on an unset field stores 0 and marks it
        /// for output.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(81, IsRequired = false, Name = @"ignoreDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ignoreDefRate
        {
            get { return _ignoreDefRate ?? default(int); }
            set { _ignoreDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ignoreDefRateSpecified
        {
            get { return _ignoreDefRate != null; }
            set { if (value == (_ignoreDefRate == null)) _ignoreDefRate = value ? this.ignoreDefRate : (int?)null; }
        }
        private bool ShouldSerializeignoreDefRate() => ignoreDefRateSpecified;
        private void ResetignoreDefRate() => ignoreDefRateSpecified = false;

        /// <summary>
        /// Backing store for ignoreAtkDamagePer; no bounds.
        /// </summary>
        private int? _ignoreAtkDamagePer;
        /// <summary>
        /// Tag 82; written only while ignoreAtkDamagePerSpecified is true.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(82, IsRequired = false, Name = @"ignoreAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ignoreAtkDamagePer
        {
            get { return _ignoreAtkDamagePer ?? default(int); }
            set { _ignoreAtkDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ignoreAtkDamagePerSpecified
        {
            get { return _ignoreAtkDamagePer != null; }
            set { if (value == (_ignoreAtkDamagePer == null)) _ignoreAtkDamagePer = value ? this.ignoreAtkDamagePer : (int?)null; }
        }
        private bool ShouldSerializeignoreAtkDamagePer() => ignoreAtkDamagePerSpecified;
        private void ResetignoreAtkDamagePer() => ignoreAtkDamagePerSpecified = false;

        /// <summary>
        /// Backing store for ignoreDefDamagePer; own presence flag.
        /// </summary>
        private int? _ignoreDefDamagePer;
        /// <summary>
        /// Tag 83. An unset value and an explicit 0 both read 0 through the property.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(83, IsRequired = false, Name = @"ignoreDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ignoreDefDamagePer
        {
            get { return _ignoreDefDamagePer ?? default(int); }
            set { _ignoreDefDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ignoreDefDamagePerSpecified
        {
            get { return _ignoreDefDamagePer != null; }
            set { if (value == (_ignoreDefDamagePer == null)) _ignoreDefDamagePer = value ? this.ignoreDefDamagePer : (int?)null; }
        }
        private bool ShouldSerializeignoreDefDamagePer() => ignoreDefDamagePerSpecified;
        private void ResetignoreDefDamagePer() => ignoreDefDamagePerSpecified = false;

        /// <summary>
        /// Backing store for criticalDefRate; separate from criticalRate.
        /// </summary>
        private int? _criticalDefRate;
        /// <summary>
        /// Tag 84. Clearing it drops the stored value for good; setting the flag true again brings
        /// back 0, not the old number.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(84, IsRequired = false, Name = @"criticalDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int criticalDefRate
        {
            get { return _criticalDefRate ?? default(int); }
            set { _criticalDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool criticalDefRateSpecified
        {
            get { return _criticalDefRate != null; }
            set { if (value == (_criticalDefRate == null)) _criticalDefRate = value ? this.criticalDefRate : (int?)null; }
        }
        private bool ShouldSerializecriticalDefRate() => criticalDefRateSpecified;
        private void ResetcriticalDefRate() => criticalDefRateSpecified = false;

        /// <summary>
        /// Backing store for criticalAtkDamagePer; unset reads as 0.
        /// </summary>
        private int? _criticalAtkDamagePer;
        /// <summary>
        /// Tag 85. criticalAtkDamagePer = 20000 takes a three-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(85, IsRequired = false, Name = @"criticalAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int criticalAtkDamagePer
        {
            get { return _criticalAtkDamagePer ?? default(int); }
            set { _criticalAtkDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool criticalAtkDamagePerSpecified
        {
            get { return _criticalAtkDamagePer != null; }
            set { if (value == (_criticalAtkDamagePer == null)) _criticalAtkDamagePer = value ? this.criticalAtkDamagePer : (int?)null; }
        }
        private bool ShouldSerializecriticalAtkDamagePer() => criticalAtkDamagePerSpecified;
        private void ResetcriticalAtkDamagePer() => criticalAtkDamagePerSpecified = false;

        /// <summary>
        /// Backing store for criticalDefDamagePer; own presence flag.
        /// </summary>
        private int? _criticalDefDamagePer;
        /// <summary>
        /// Tag 86; independent of criticalAtkDamagePer on the wire and in memory.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(86, IsRequired = false, Name = @"criticalDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int criticalDefDamagePer
        {
            get { return _criticalDefDamagePer ?? default(int); }
            set { _criticalDefDamagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool criticalDefDamagePerSpecified
        {
            get { return _criticalDefDamagePer != null; }
            set { if (value == (_criticalDefDamagePer == null)) _criticalDefDamagePer = value ? this.criticalDefDamagePer : (int?)null; }
        }
        private bool ShouldSerializecriticalDefDamagePer() => criticalDefDamagePerSpecified;
        private void ResetcriticalDefDamagePer() => criticalDefDamagePerSpecified = false;

        /// <summary>
        /// Backing store for controlDefRate; no range check.
        /// </summary>
        private int? _controlDefRate;
        /// <summary>
        /// Tag 87. Merging without this tag keeps the existing value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(87, IsRequired = false, Name = @"controlDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int controlDefRate
        {
            get { return _controlDefRate ?? default(int); }
            set { _controlDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool controlDefRateSpecified
        {
            get { return _controlDefRate != null; }
            set { if (value == (_controlDefRate == null)) _controlDefRate = value ? this.controlDefRate : (int?)null; }
        }
        private bool ShouldSerializecontrolDefRate() => controlDefRateSpecified;
        private void ResetcontrolDefRate() => controlDefRateSpecified = false;

        /// <summary>
        /// Backing store for controlIgnoreDefRate; separate from controlDefRate, and this class
        /// never compares them.
        /// </summary>
        private int? _controlIgnoreDefRate;
        /// <summary>
        /// Tag 88; a negative value takes ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(88, IsRequired = false, Name = @"controlIgnoreDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int controlIgnoreDefRate
        {
            get { return _controlIgnoreDefRate ?? default(int); }
            set { _controlIgnoreDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool controlIgnoreDefRateSpecified
        {
            get { return _controlIgnoreDefRate != null; }
            set { if (value == (_controlIgnoreDefRate == null)) _controlIgnoreDefRate = value ? this.controlIgnoreDefRate : (int?)null; }
        }
        private bool ShouldSerializecontrolIgnoreDefRate() => controlIgnoreDefRateSpecified;
        private void ResetcontrolIgnoreDefRate() => controlIgnoreDefRateSpecified = false;

        /// <summary>
        /// Backing store for waterAttrAtkPer. Each named element below has an Atk and a Def field,
        /// stored separately.
        /// </summary>
        private int? _waterAttrAtkPer;
        /// <summary>
        /// Tag 89. The Atk and Def values of an element have independent presence, so either may be
        /// sent alone.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(89, IsRequired = false, Name = @"waterAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int waterAttrAtkPer
        {
            get { return _waterAttrAtkPer ?? default(int); }
            set { _waterAttrAtkPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool waterAttrAtkPerSpecified
        {
            get { return _waterAttrAtkPer != null; }
            set { if (value == (_waterAttrAtkPer == null)) _waterAttrAtkPer = value ? this.waterAttrAtkPer : (int?)null; }
        }
        private bool ShouldSerializewaterAttrAtkPer() => waterAttrAtkPerSpecified;
        private void ResetwaterAttrAtkPer() => waterAttrAtkPerSpecified = false;

        /// <summary>
        /// Backing store for waterAttrDefPer; unset reads as 0.
        /// </summary>
        private int? _waterAttrDefPer;
        /// <summary>
        /// Tag 90.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(90, IsRequired = false, Name = @"waterAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int waterAttrDefPer
        {
            get { return _waterAttrDefPer ?? default(int); }
            set { _waterAttrDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool waterAttrDefPerSpecified
        {
            get { return _waterAttrDefPer != null; }
            set { if (value == (_waterAttrDefPer == null)) _waterAttrDefPer = value ? this.waterAttrDefPer : (int?)null; }
        }
        private bool ShouldSerializewaterAttrDefPer() => waterAttrDefPerSpecified;
        private void ResetwaterAttrDefPer() => waterAttrDefPerSpecified = false;

        /// <summary>
        /// Backing store for fireAttrAtkPer; own presence flag.
        /// </summary>
        private int? _fireAttrAtkPer;
        /// <summary>
        /// Tag 91. An explicit 0 is sent; an unset value is not.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(91, IsRequired = false, Name = @"fireAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fireAttrAtkPer
        {
            get { return _fireAttrAtkPer ?? default(int); }
            set { _fireAttrAtkPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool fireAttrAtkPerSpecified
        {
            get { return _fireAttrAtkPer != null; }
            set { if (value == (_fireAttrAtkPer == null)) _fireAttrAtkPer = value ? this.fireAttrAtkPer : (int?)null; }
        }
        private bool ShouldSerializefireAttrAtkPer() => fireAttrAtkPerSpecified;
        private void ResetfireAttrAtkPer() => fireAttrAtkPerSpecified = false;

        /// <summary>
        /// Backing store for fireAttrDefPer; no bounds.
        /// </summary>
        private int? _fireAttrDefPer;
        /// <summary>
        /// Tag 92; cleared only by its own Specified setter or Reset method.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(92, IsRequired = false, Name = @"fireAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fireAttrDefPer
        {
            get { return _fireAttrDefPer ?? default(int); }
            set { _fireAttrDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool fireAttrDefPerSpecified
        {
            get { return _fireAttrDefPer != null; }
            set { if (value == (_fireAttrDefPer == null)) _fireAttrDefPer = value ? this.fireAttrDefPer : (int?)null; }
        }
        private bool ShouldSerializefireAttrDefPer() => fireAttrDefPerSpecified;
        private void ResetfireAttrDefPer() => fireAttrDefPerSpecified = false;

        /// <summary>
        /// Backing store for wingAttrAtkPer; unset reads as 0.
        /// </summary>
        private int? _wingAttrAtkPer;
        /// <summary>
        /// Tag 93. A repeated tag leaves the last value read.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(93, IsRequired = false, Name = @"wingAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wingAttrAtkPer
        {
            get { return _wingAttrAtkPer ?? default(int); }
            set { _wingAttrAtkPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool wingAttrAtkPerSpecified
        {
            get { return _wingAttrAtkPer != null; }
            set { if (value == (_wingAttrAtkPer == null)) _wingAttrAtkPer = value ? this.wingAttrAtkPer : (int?)null; }
        }
        private bool ShouldSerializewingAttrAtkPer() => wingAttrAtkPerSpecified;
        private void ResetwingAttrAtkPer() => wingAttrAtkPerSpecified = false;

        /// <summary>
        /// Backing store for wingAttrDefPer; independent of wingAttrAtkPer.
        /// </summary>
        private int? _wingAttrDefPer;
        /// <summary>
        /// Tag 94.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(94, IsRequired = false, Name = @"wingAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wingAttrDefPer
        {
            get { return _wingAttrDefPer ?? default(int); }
            set { _wingAttrDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool wingAttrDefPerSpecified
        {
            get { return _wingAttrDefPer != null; }
            set { if (value == (_wingAttrDefPer == null)) _wingAttrDefPer = value ? this.wingAttrDefPer : (int?)null; }
        }
        private bool ShouldSerializewingAttrDefPer() => wingAttrDefPerSpecified;
        private void ResetwingAttrDefPer() => wingAttrDefPerSpecified = false;

        /// <summary>
        /// Backing store for thunderAttrAtkPer; own presence flag.
        /// </summary>
        private int? _thunderAttrAtkPer;
        /// <summary>
        /// Tag 95. thunderAttrAtkPer = 300 costs four bytes: a two-byte key and a two-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(95, IsRequired = false, Name = @"thunderAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int thunderAttrAtkPer
        {
            get { return _thunderAttrAtkPer ?? default(int); }
            set { _thunderAttrAtkPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool thunderAttrAtkPerSpecified
        {
            get { return _thunderAttrAtkPer != null; }
            set { if (value == (_thunderAttrAtkPer == null)) _thunderAttrAtkPer = value ? this.thunderAttrAtkPer : (int?)null; }
        }
        private bool ShouldSerializethunderAttrAtkPer() => thunderAttrAtkPerSpecified;
        private void ResetthunderAttrAtkPer() => thunderAttrAtkPerSpecified = false;

        /// <summary>
        /// Backing store for thunderAttrDefPer; unset reads as 0.
        /// </summary>
        private int? _thunderAttrDefPer;
        /// <summary>
        /// Tag 96, key (96 &lt;&lt; 3) = 768, written 0x80 0x06.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(96, IsRequired = false, Name = @"thunderAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int thunderAttrDefPer
        {
            get { return _thunderAttrDefPer ?? default(int); }
            set { _thunderAttrDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool thunderAttrDefPerSpecified
        {
            get { return _thunderAttrDefPer != null; }
            set { if (value == (_thunderAttrDefPer == null)) _thunderAttrDefPer = value ? this.thunderAttrDefPer : (int?)null; }
        }
        private bool ShouldSerializethunderAttrDefPer() => thunderAttrDefPerSpecified;
        private void ResetthunderAttrDefPer() => thunderAttrDefPerSpecified = false;

        /// <summary>
        /// Backing store for landAttrAtkPer; no range check.
        /// </summary>
        private int? _landAttrAtkPer;
        /// <summary>
        /// Tag 97; written only while landAttrAtkPerSpecified is true.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(97, IsRequired = false, Name = @"landAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int landAttrAtkPer
        {
            get { return _landAttrAtkPer ?? default(int); }
            set { _landAttrAtkPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool landAttrAtkPerSpecified
        {
            get { return _landAttrAtkPer != null; }
            set { if (value == (_landAttrAtkPer == null)) _landAttrAtkPer = value ? this.landAttrAtkPer : (int?)null; }
        }
        private bool ShouldSerializelandAttrAtkPer() => landAttrAtkPerSpecified;
        private void ResetlandAttrAtkPer() => landAttrAtkPerSpecified = false;

        /// <summary>
        /// Backing store for landAttrDefPer; own presence flag.
        /// </summary>
        private int? _landAttrDefPer;
        /// <summary>
        /// Tag 98. Merging without this tag keeps the current value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(98, IsRequired = false, Name = @"landAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int landAttrDefPer
        {
            get { return _landAttrDefPer ?? default(int); }
            set { _landAttrDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool landAttrDefPerSpecified
        {
            get { return _landAttrDefPer != null; }
            set { if (value == (_landAttrDefPer == null)) _landAttrDefPer = value ? this.landAttrDefPer : (int?)null; }
        }
        private bool ShouldSerializelandAttrDefPer() => landAttrDefPerSpecified;
        private void ResetlandAttrDefPer() => landAttrDefPerSpecified = false;

        /// <summary>
        /// Backing store for darkAttrAtkPer; unset reads as 0.
        /// </summary>
        private int? _darkAttrAtkPer;
        /// <summary>
        /// Tag 99. A negative value takes ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(99, IsRequired = false, Name = @"darkAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int darkAttrAtkPer
        {
            get { return _darkAttrAtkPer ?? default(int); }
            set { _darkAttrAtkPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool darkAttrAtkPerSpecified
        {
            get { return _darkAttrAtkPer != null; }
            set { if (value == (_darkAttrAtkPer == null)) _darkAttrAtkPer = value ? this.darkAttrAtkPer : (int?)null; }
        }
        private bool ShouldSerializedarkAttrAtkPer() => darkAttrAtkPerSpecified;
        private void ResetdarkAttrAtkPer() => darkAttrAtkPerSpecified = false;

        /// <summary>
        /// Backing store for darkAttrDefPer; independent of darkAttrAtkPer.
        /// </summary>
        private int? _darkAttrDefPer;
        /// <summary>
        /// Tag 100; setting its Specified flag true on an unset field stores 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(100, IsRequired = false, Name = @"darkAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int darkAttrDefPer
        {
            get { return _darkAttrDefPer ?? default(int); }
            set { _darkAttrDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool darkAttrDefPerSpecified
        {
            get { return _darkAttrDefPer != null; }
            set { if (value == (_darkAttrDefPer == null)) _darkAttrDefPer = value ? this.darkAttrDefPer : (int?)null; }
        }
        private bool ShouldSerializedarkAttrDefPer() => darkAttrDefPerSpecified;
        private void ResetdarkAttrDefPer() => darkAttrDefPerSpecified = false;

        /// <summary>
        /// Backing store for ignoreAttrDefPer; nothing in this class applies it to the element Def
        /// fields above.
        /// </summary>
        private int? _ignoreAttrDefPer;
        /// <summary>
        /// Tag 101. An explicit 0 is written as three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(101, IsRequired = false, Name = @"ignoreAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ignoreAttrDefPer
        {
            get { return _ignoreAttrDefPer ?? default(int); }
            set { _ignoreAttrDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ignoreAttrDefPerSpecified
        {
            get { return _ignoreAttrDefPer != null; }
            set { if (value == (_ignoreAttrDefPer == null)) _ignoreAttrDefPer = value ? this.ignoreAttrDefPer : (int?)null; }
        }
        private bool ShouldSerializeignoreAttrDefPer() => ignoreAttrDefPerSpecified;
        private void ResetignoreAttrDefPer() => ignoreAttrDefPerSpecified = false;

        /// <summary>
        /// Backing store for maxShield; independent of curShield.
        /// </summary>
        private int? _maxShield;
        /// <summary>
        /// Tag 102. Nothing here keeps curShield within maxShield.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(102, IsRequired = false, Name = @"maxShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxShield
        {
            get { return _maxShield ?? default(int); }
            set { _maxShield = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxShieldSpecified
        {
            get { return _maxShield != null; }
            set { if (value == (_maxShield == null)) _maxShield = value ? this.maxShield : (int?)null; }
        }
        private bool ShouldSerializemaxShield() => maxShieldSpecified;
        private void ResetmaxShield() => maxShieldSpecified = false;

        /// <summary>
        /// Backing store for curShield; unset reads as 0.
        /// </summary>
        private int? _curShield;
        /// <summary>
        /// Tag 103. curShield = 900 with maxShield = 100 round-trips unchanged, so any cap is the
        /// caller's job.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(103, IsRequired = false, Name = @"curShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curShield
        {
            get { return _curShield ?? default(int); }
            set { _curShield = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool curShieldSpecified
        {
            get { return _curShield != null; }
            set { if (value == (_curShield == null)) _curShield = value ? this.curShield : (int?)null; }
        }
        private bool ShouldSerializecurShield() => curShieldSpecified;
        private void ResetcurShield() => curShieldSpecified = false;

        /// <summary>
        /// Backing store for shieldAbsorbRate; no range check.
        /// </summary>
        private int? _shieldAbsorbRate;
        /// <summary>
        /// Tag 104. A repeated tag leaves the last value read.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(104, IsRequired = false, Name = @"shieldAbsorbRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shieldAbsorbRate
        {
            get { return _shieldAbsorbRate ?? default(int); }
            set { _shieldAbsorbRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool shieldAbsorbRateSpecified
        {
            get { return _shieldAbsorbRate != null; }
            set { if (value == (_shieldAbsorbRate == null)) _shieldAbsorbRate = value ? this.shieldAbsorbRate : (int?)null; }
        }
        private bool ShouldSerializeshieldAbsorbRate() => shieldAbsorbRateSpecified;
        private void ResetshieldAbsorbRate() => shieldAbsorbRateSpecified = false;

        /// <summary>
        /// Backing store for resumeShield; separate from resumeShieldPer.
        /// </summary>
        private int? _resumeShield;
        /// <summary>
        /// Tag 105; sent only while resumeShieldSpecified is true.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(105, IsRequired = false, Name = @"resumeShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resumeShield
        {
            get { return _resumeShield ?? default(int); }
            set { _resumeShield = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resumeShieldSpecified
        {
            get { return _resumeShield != null; }
            set { if (value == (_resumeShield == null)) _resumeShield = value ? this.resumeShield : (int?)null; }
        }
        private bool ShouldSerializeresumeShield() => resumeShieldSpecified;
        private void ResetresumeShield() => resumeShieldSpecified = false;

        /// <summary>
        /// Backing store for ignoreShieldRate; own presence flag.
        /// </summary>
        private int? _ignoreShieldRate;
        /// <summary>
        /// Tag 106. A negative value costs ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(106, IsRequired = false, Name = @"ignoreShieldRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ignoreShieldRate
        {
            get { return _ignoreShieldRate ?? default(int); }
            set { _ignoreShieldRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ignoreShieldRateSpecified
        {
            get { return _ignoreShieldRate != null; }
            set { if (value == (_ignoreShieldRate == null)) _ignoreShieldRate = value ? this.ignoreShieldRate : (int?)null; }
        }
        private bool ShouldSerializeignoreShieldRate() => ignoreShieldRateSpecified;
        private void ResetignoreShieldRate() => ignoreShieldRateSpecified = false;

        /// <summary>
        /// Backing store for ignoreShieldDefRate; unset reads as 0.
        /// </summary>
        private int? _ignoreShieldDefRate;
        /// <summary>
        /// Tag 107; cleared by its own Reset method without touching ignoreShieldRate.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(107, IsRequired = false, Name = @"ignoreShieldDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ignoreShieldDefRate
        {
            get { return _ignoreShieldDefRate ?? default(int); }
            set { _ignoreShieldDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ignoreShieldDefRateSpecified
        {
            get { return _ignoreShieldDefRate != null; }
            set { if (value == (_ignoreShieldDefRate == null)) _ignoreShieldDefRate = value ? this.ignoreShieldDefRate : (int?)null; }
        }
        private bool ShouldSerializeignoreShieldDefRate() => ignoreShieldDefRateSpecified;
        private void ResetignoreShieldDefRate() => ignoreShieldDefRateSpecified = false;

        /// <summary>
        /// Backing store for resumeShieldPer; independent of resumeShield.
        /// </summary>
        private int? _resumeShieldPer;
        /// <summary>
        /// Tag 108, declared well after resumeShield at tag 105; the order of declaration here
        /// matches ascending tags.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(108, IsRequired = false, Name = @"resumeShieldPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resumeShieldPer
        {
            get { return _resumeShieldPer ?? default(int); }
            set { _resumeShieldPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resumeShieldPerSpecified
        {
            get { return _resumeShieldPer != null; }
            set { if (value == (_resumeShieldPer == null)) _resumeShieldPer = value ? this.resumeShieldPer : (int?)null; }
        }
        private bool ShouldSerializeresumeShieldPer() => resumeShieldPerSpecified;
        private void ResetresumeShieldPer() => resumeShieldPerSpecified = false;

        /// <summary>
        /// Backing store for maxPower; this class never relates it to power at tag 21.
        /// </summary>
        private int? _maxPower;
        /// <summary>
        /// Tag 109. power above maxPower is stored and sent as given.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(109, IsRequired = false, Name = @"maxPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxPower
        {
            get { return _maxPower ?? default(int); }
            set { _maxPower = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxPowerSpecified
        {
            get { return _maxPower != null; }
            set { if (value == (_maxPower == null)) _maxPower = value ? this.maxPower : (int?)null; }
        }
        private bool ShouldSerializemaxPower() => maxPowerSpecified;
        private void ResetmaxPower() => maxPowerSpecified = false;

        /// <summary>
        /// Backing store for phyReflectDefRate; separate from phyReflectRate.
        /// </summary>
        private int? _phyReflectDefRate;
        /// <summary>
        /// Tag 110. Explicit 0 is written; an unset value is not.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(110, IsRequired = false, Name = @"phyReflectDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyReflectDefRate
        {
            get { return _phyReflectDefRate ?? default(int); }
            set { _phyReflectDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyReflectDefRateSpecified
        {
            get { return _phyReflectDefRate != null; }
            set { if (value == (_phyReflectDefRate == null)) _phyReflectDefRate = value ? this.phyReflectDefRate : (int?)null; }
        }
        private bool ShouldSerializephyReflectDefRate() => phyReflectDefRateSpecified;
        private void ResetphyReflectDefRate() => phyReflectDefRateSpecified = false;

        /// <summary>
        /// Backing store for phyReflectDefPer; own presence flag.
        /// </summary>
        private int? _phyReflectDefPer;
        /// <summary>
        /// Tag 111; merging without it keeps the current value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(111, IsRequired = false, Name = @"phyReflectDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyReflectDefPer
        {
            get { return _phyReflectDefPer ?? default(int); }
            set { _phyReflectDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool phyReflectDefPerSpecified
        {
            get { return _phyReflectDefPer != null; }
            set { if (value == (_phyReflectDefPer == null)) _phyReflectDefPer = value ? this.phyReflectDefPer : (int?)null; }
        }
        private bool ShouldSerializephyReflectDefPer() => phyReflectDefPerSpecified;
        private void ResetphyReflectDefPer() => phyReflectDefPerSpecified = false;

        /// <summary>
        /// Backing store for magReflectDefRate; unset reads as 0.
        /// </summary>
        private int? _magReflectDefRate;
        /// <summary>
        /// Tag 112. A repeated tag leaves the last value read.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(112, IsRequired = false, Name = @"magReflectDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magReflectDefRate
        {
            get { return _magReflectDefRate ?? default(int); }
            set { _magReflectDefRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magReflectDefRateSpecified
        {
            get { return _magReflectDefRate != null; }
            set { if (value == (_magReflectDefRate == null)) _magReflectDefRate = value ? this.magReflectDefRate : (int?)null; }
        }
        private bool ShouldSerializemagReflectDefRate() => magReflectDefRateSpecified;
        private void ResetmagReflectDefRate() => magReflectDefRateSpecified = false;

        /// <summary>
        /// Backing store for magReflectDefPer, the highest-numbered attribute in the class.
        /// </summary>
        private int? _magReflectDefPer;
        /// <summary>
        /// Tag 113, key (113 &lt;&lt; 3) = 904, written 0x88 0x07. Any higher tag found in a stream
        /// goes to the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(113, IsRequired = false, Name = @"magReflectDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magReflectDefPer
        {
            get { return _magReflectDefPer ?? default(int); }
            set { _magReflectDefPer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magReflectDefPerSpecified
        {
            get { return _magReflectDefPer != null; }
            set { if (value == (_magReflectDefPer == null)) _magReflectDefPer = value ? this.magReflectDefPer : (int?)null; }
        }
        private bool ShouldSerializemagReflectDefPer() => magReflectDefPerSpecified;
        private void ResetmagReflectDefPer() => magReflectDefPerSpecified = false;

        /// <summary>
        /// Starts null and is created only when protobuf-net asks with createIfMissing true, as
        /// happens when it reads a tag this class does not declare. It then holds those unknown
        /// fields, and protobuf-net writes them back out on the next serialization of this
        /// instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the member can only be reached through an
        /// IExtensible reference. Extensible.GetExtensionObject fills the field through ref, which
        /// a readonly field would not allow outside a constructor. With createIfMissing false and
        /// nothing stored, it leaves the field null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


}
