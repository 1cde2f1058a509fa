/*
 * RoleAttr is a protobuf-net message made of optional scalar fields and one repeated list. Each
 * scalar is kept in a nullable backing field, so "never set" can be told apart from a stored zero.
 * Each Specified property and each ShouldSerialize and Reset method reads or clears that null
 * state, and protobuf-net and XmlSerializer find these members by their names to decide whether a
 * field is written. Fields with tags this class does not declare are kept in an extension object,
 * so they survive a read and a later write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DB
{
    /// <summary>
    /// The wire format identifies each field only by the number in its ProtoMember attribute, not
    /// by its name or where it is declared. exp is declared first yet uses tag 36. A tag must not
    /// be renumbered or reused for another type, or data written earlier would decode into the
    /// wrong member.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleAttr")]
    public class RoleAttr : IExtensible
    {
        /// <summary>
        /// A null value means the field is absent: it is skipped on write and reported as not
        /// specified. Any non-null value, including 0, counts as present.
        /// </summary>
        private long? _exp;
        /// <summary>
        /// With TwosComplement, a long is written as a plain varint. A negative exp is
        /// sign-extended and takes ten bytes, and any tag of 16 or more needs a two-byte key.
        /// </summary>
        [ProtoMember(36, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        public long exp
        {
            // Returns 0 when the field is unset, so this getter alone cannot tell an absent exp
            // from a stored zero. Check expSpecified for that.
            get { return _exp ?? default(long); }
            // Any assignment, even of 0, makes the field present, so it will be serialized from
            // then on.
            set { _exp = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            // The assignment runs only when the requested state differs from the current one. If
            // _exp is null, setting true stores this.exp, which is 0, so the field becomes a
            // present zero. If _exp is 5, setting false clears it to null and the 5 is lost. If
            // _exp is 5, setting true changes nothing and keeps the 5.
            set { if (value == (_exp == null)) _exp = value ? this.exp : (long?)null; }
        }
        /// <summary>
        /// protobuf-net and XmlSerializer look for a method named ShouldSerialize plus the member
        /// name. When it returns false, exp is left out of the output entirely rather than written
        /// as 0.
        /// </summary>
        private bool ShouldSerializeexp() { return expSpecified; }
        /// <summary>
        /// Clears the field back to absent through the Specified setter, which sets _exp to null
        /// because the field is currently present.
        /// </summary>
        private void Resetexp() { expSpecified = false; }

        private uint? _level;
        /// <summary>
        /// For a uint, TwosComplement is an ordinary varint: values under 128 take one byte, and
        /// the largest values take five. Tag 2 fits in a one-byte key.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level ?? default(uint); }
            set { _level = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            // The same toggle as expSpecified. Setting true on an unset level stores 0, and
            // setting false discards whatever level held.
            set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }

        private uint? _occupation;
        /// <summary>
        /// occupation is stored as a raw number. Nothing in this class limits it to any set of
        /// values.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"occupation", DataFormat = DataFormat.TwosComplement)]
        public uint occupation
        {
            get { return _occupation ?? default(uint); }
            set { _occupation = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool occupationSpecified
        {
            get { return _occupation != null; }
            set { if (value == (_occupation == null)) _occupation = value ? this.occupation : (uint?)null; }
        }
        private bool ShouldSerializeoccupation() { return occupationSpecified; }
        private void Resetoccupation() { occupationSpecified = false; }

        private ulong? _coin;
        /// <summary>
        /// coin is unsigned 64-bit. Values of 2^63 or more are still encoded as a varint, using up
        /// to ten bytes.
        /// </summary>
        [ProtoMember(37, IsRequired = false, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
        public ulong coin
        {
            get { return _coin ?? default(ulong); }
            set { _coin = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool coinSpecified
        {
            get { return _coin != null; }
            // Setting coinSpecified to true on an unset coin stores 0, which keeps the coin
            // present so it will be serialized.
            set { if (value == (_coin == null)) _coin = value ? this.coin : (ulong?)null; }
        }
        private bool ShouldSerializecoin() { return coinSpecified; }
        private void Resetcoin() { coinSpecified = false; }

        private uint? _ticket;
        [ProtoMember(5, IsRequired = false, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
        public uint ticket
        {
            get { return _ticket ?? default(uint); }
            set { _ticket = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool ticketSpecified
        {
            get { return _ticket != null; }
            set { if (value == (_ticket == null)) _ticket = value ? this.ticket : (uint?)null; }
        }
        private bool ShouldSerializeticket() { return ticketSpecified; }
        private void Resetticket() { ticketSpecified = false; }

        /// <summary>
        /// camp is a signed int under TwosComplement. A negative value such as -1 is sign-extended
        /// to 64 bits and takes ten bytes on the wire, while 1 takes one.
        /// </summary>
        private int? _camp;
        [ProtoMember(6, IsRequired = false, Name=@"camp", DataFormat = DataFormat.TwosComplement)]
        public int camp
        {
            get { return _camp ?? default(int); }
            set { _camp = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool campSpecified
        {
            get { return _camp != null; }
            set { if (value == (_camp == null)) _camp = value ? this.camp : (int?)null; }
        }
        private bool ShouldSerializecamp() { return campSpecified; }
        private void Resetcamp() { campSpecified = false; }

        private bool? _isAutoAssign;
        /// <summary>
        /// A bool is written as a varint, 0 or 1. Because presence is tracked separately, an
        /// explicit false is still written once it has been assigned.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name=@"isAutoAssign", DataFormat = DataFormat.Default)]
        public bool isAutoAssign
        {
            get { return _isAutoAssign ?? default(bool); }
            set { _isAutoAssign = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool isAutoAssignSpecified
        {
            get { return _isAutoAssign != null; }
            // For the bool, the null state carries the meaning: isAutoAssign reads false both when
            // it was never set and when false was stored. Only this property separates the two.
            set { if (value == (_isAutoAssign == null)) _isAutoAssign = value ? this.isAutoAssign : (bool?)null; }
        }
        private bool ShouldSerializeisAutoAssign() { return isAutoAssignSpecified; }
        private void ResetisAutoAssign() { isAutoAssignSpecified = false; }

        private uint? _cyanite;
        [ProtoMember(8, IsRequired = false, Name=@"cyanite", DataFormat = DataFormat.TwosComplement)]
        public uint cyanite
        {
            get { return _cyanite ?? default(uint); }
            set { _cyanite = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool cyaniteSpecified
        {
            get { return _cyanite != null; }
            // The same toggle as the other Specified setters. Turning it on stores 0, and turning
            // it off drops the stored value.
            set { if (value == (_cyanite == null)) _cyanite = value ? this.cyanite : (uint?)null; }
        }
        private bool ShouldSerializecyanite() { return cyaniteSpecified; }
        private void Resetcyanite() { cyaniteSpecified = false; }

        private uint? _star;
        [ProtoMember(9, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        public uint star
        {
            get { return _star ?? default(uint); }
            set { _star = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool starSpecified
        {
            get { return _star != null; }
            set { if (value == (_star == null)) _star = value ? this.star : (uint?)null; }
        }
        private bool ShouldSerializestar() { return starSpecified; }
        private void Resetstar() { starSpecified = false; }

        private uint? _magCyanite;
        /// <summary>
        /// magCyanite has its own tag and backing field. Writing to it never affects cyanite, and
        /// writing to cyanite never affects it.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name=@"magCyanite", DataFormat = DataFormat.TwosComplement)]
        public uint magCyanite
        {
            get { return _magCyanite ?? default(uint); }
            set { _magCyanite = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool magCyaniteSpecified
        {
            get { return _magCyanite != null; }
            set { if (value == (_magCyanite == null)) _magCyanite = value ? this.magCyanite : (uint?)null; }
        }
        private bool ShouldSerializemagCyanite() { return magCyaniteSpecified; }
        private void ResetmagCyanite() { magCyaniteSpecified = false; }

        private uint? _flags;
        /// <summary>
        /// flags is written as one varint of the whole uint, whatever its bits mean. Tag 16 is the
        /// first tag here that needs a two-byte field key.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name=@"flags", DataFormat = DataFormat.TwosComplement)]
        public uint flags
        {
            get { return _flags ?? default(uint); }
            set { _flags = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool flagsSpecified
        {
            get { return _flags != null; }
            // Clearing flagsSpecified discards every stored bit at once, not just some of them.
            set { if (value == (_flags == null)) _flags = value ? this.flags : (uint?)null; }
        }
        private bool ShouldSerializeflags() { return flagsSpecified; }
        private void Resetflags() { flagsSpecified = false; }

        private uint? _pkType;
        /// <summary>
        /// pkType and pkTypeSetting use separate tags and backing fields. Changing one never
        /// updates the other.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name=@"pkType", DataFormat = DataFormat.TwosComplement)]
        public uint pkType
        {
            get { return _pkType ?? default(uint); }
            set { _pkType = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool pkTypeSpecified
        {
            get { return _pkType != null; }
            set { if (value == (_pkType == null)) _pkType = value ? this.pkType : (uint?)null; }
        }
        private bool ShouldSerializepkType() { return pkTypeSpecified; }
        private void ResetpkType() { pkTypeSpecified = false; }

        private uint? _pkPoint;
        [ProtoMember(18, IsRequired = false, Name=@"pkPoint", DataFormat = DataFormat.TwosComplement)]
        public uint pkPoint
        {
            get { return _pkPoint ?? default(uint); }
            set { _pkPoint = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool pkPointSpecified
        {
            get { return _pkPoint != null; }
            // When a message is merged into an existing instance, a present pkPoint overwrites the
            // old value, while an absent one leaves it unchanged.
            set { if (value == (_pkPoint == null)) _pkPoint = value ? this.pkPoint : (uint?)null; }
        }
        private bool ShouldSerializepkPoint() { return pkPointSpecified; }
        private void ResetpkPoint() { pkPointSpecified = false; }

        private uint? _pkTypeSetting;
        [ProtoMember(19, IsRequired = false, Name=@"pkTypeSetting", DataFormat = DataFormat.TwosComplement)]
        public uint pkTypeSetting
        {
            get { return _pkTypeSetting ?? default(uint); }
            set { _pkTypeSetting = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool pkTypeSettingSpecified
        {
            get { return _pkTypeSetting != null; }
            set { if (value == (_pkTypeSetting == null)) _pkTypeSetting = value ? this.pkTypeSetting : (uint?)null; }
        }
        private bool ShouldSerializepkTypeSetting() { return pkTypeSettingSpecified; }
        private void ResetpkTypeSetting() { pkTypeSettingSpecified = false; }

        private uint? _pkColorId;
        [ProtoMember(20, IsRequired = false, Name=@"pkColorId", DataFormat = DataFormat.TwosComplement)]
        public uint pkColorId
        {
            get { return _pkColorId ?? default(uint); }
            set { _pkColorId = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool pkColorIdSpecified
        {
            get { return _pkColorId != null; }
            set { if (value == (_pkColorId == null)) _pkColorId = value ? this.pkColorId : (uint?)null; }
        }
        private bool ShouldSerializepkColorId() { return pkColorIdSpecified; }
        private void ResetpkColorId() { pkColorIdSpecified = false; }

        private uint? _curHp;
        /// <summary>
        /// curHp and curMp are unsigned, so a result below zero cannot be stored. Unchecked code
        /// that subtracts past zero wraps around to a very large value instead.
        /// </summary>
        [ProtoMember(21, IsRequired = false, Name=@"curHp", DataFormat = DataFormat.TwosComplement)]
        public uint curHp
        {
            get { return _curHp ?? default(uint); }
            set { _curHp = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool curHpSpecified
        {
            get { return _curHp != null; }
            // Clearing curHpSpecified makes the field absent, but curHp then still reads 0, so
            // callers cannot treat 0 as "known to be zero".
            set { if (value == (_curHp == null)) _curHp = value ? this.curHp : (uint?)null; }
        }
        private bool ShouldSerializecurHp() { return curHpSpecified; }
        private void ResetcurHp() { curHpSpecified = false; }

        private uint? _curMp;
        [ProtoMember(22, IsRequired = false, Name=@"curMp", DataFormat = DataFormat.TwosComplement)]
        public uint curMp
        {
            get { return _curMp ?? default(uint); }
            set { _curMp = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool curMpSpecified
        {
            get { return _curMp != null; }
            set { if (value == (_curMp == null)) _curMp = value ? this.curMp : (uint?)null; }
        }
        private bool ShouldSerializecurMp() { return curMpSpecified; }
        private void ResetcurMp() { curMpSpecified = false; }

        private uint? _fruitStre;
        /// <summary>
        /// The fruitStre, fruitDext, fruitCons and fruitInte fields each have their own consecutive
        /// tag, 23 to 26, and their own presence flag. Setting one never marks the others as
        /// present.
        /// </summary>
        [ProtoMember(23, IsRequired = false, Name=@"fruitStre", DataFormat = DataFormat.TwosComplement)]
        public uint fruitStre
        {
            get { return _fruitStre ?? default(uint); }
            set { _fruitStre = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool fruitStreSpecified
        {
            get { return _fruitStre != null; }
            set { if (value == (_fruitStre == null)) _fruitStre = value ? this.fruitStre : (uint?)null; }
        }
        private bool ShouldSerializefruitStre() { return fruitStreSpecified; }
        private void ResetfruitStre() { fruitStreSpecified = false; }

        private uint? _fruitDext;
        [ProtoMember(24, IsRequired = false, Name=@"fruitDext", DataFormat = DataFormat.TwosComplement)]
        public uint fruitDext
        {
            get { return _fruitDext ?? default(uint); }
            set { _fruitDext = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool fruitDextSpecified
        {
            get { return _fruitDext != null; }
            set { if (value == (_fruitDext == null)) _fruitDext = value ? this.fruitDext : (uint?)null; }
        }
        private bool ShouldSerializefruitDext() { return fruitDextSpecified; }
        private void ResetfruitDext() { fruitDextSpecified = false; }

        private uint? _fruitCons;
        [ProtoMember(25, IsRequired = false, Name=@"fruitCons", DataFormat = DataFormat.TwosComplement)]
        public uint fruitCons
        {
            get { return _fruitCons ?? default(uint); }
            set { _fruitCons = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool fruitConsSpecified
        {
            get { return _fruitCons != null; }
            set { if (value == (_fruitCons == null)) _fruitCons = value ? this.fruitCons : (uint?)null; }
        }
        private bool ShouldSerializefruitCons() { return fruitConsSpecified; }
        private void ResetfruitCons() { fruitConsSpecified = false; }

        private uint? _fruitInte;
        [ProtoMember(26, IsRequired = false, Name=@"fruitInte", DataFormat = DataFormat.TwosComplement)]
        public uint fruitInte
        {
            get { return _fruitInte ?? default(uint); }
            set { _fruitInte = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool fruitInteSpecified
        {
            get { return _fruitInte != null; }
            set { if (value == (_fruitInte == null)) _fruitInte = value ? this.fruitInte : (uint?)null; }
        }
        private bool ShouldSerializefruitInte() { return fruitInteSpecified; }
        private void ResetfruitInte() { fruitInteSpecified = false; }

        private uint? _createTime;
        /// <summary>
        /// createTime is kept as a 32-bit unsigned number. This class does no conversion and no
        /// range check on it.
        /// </summary>
        [ProtoMember(27, IsRequired = false, Name=@"createTime", DataFormat = DataFormat.TwosComplement)]
        public uint createTime
        {
            get { return _createTime ?? default(uint); }
            set { _createTime = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool createTimeSpecified
        {
            get { return _createTime != null; }
            set { if (value == (_createTime == null)) _createTime = value ? this.createTime : (uint?)null; }
        }
        private bool ShouldSerializecreateTime() { return createTimeSpecified; }
        private void ResetcreateTime() { createTimeSpecified = false; }

        private uint? _power;
        /// <summary>
        /// power is stored as given. It is not computed from any other field in this class.
        /// </summary>
        [ProtoMember(28, IsRequired = false, Name=@"power", DataFormat = DataFormat.TwosComplement)]
        public uint power
        {
            get { return _power ?? default(uint); }
            set { _power = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool powerSpecified
        {
            get { return _power != null; }
            set { if (value == (_power == null)) _power = value ? this.power : (uint?)null; }
        }
        private bool ShouldSerializepower() { return powerSpecified; }
        private void Resetpower() { powerSpecified = false; }

        private uint? _grade;
        /// <summary>
        /// grade uses tag 30, so tag 29 lies between power and grade without being assigned to any
        /// member here.
        /// </summary>
        [ProtoMember(30, IsRequired = false, Name=@"grade", DataFormat = DataFormat.TwosComplement)]
        public uint grade
        {
            get { return _grade ?? default(uint); }
            set { _grade = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool gradeSpecified
        {
            get { return _grade != null; }
            set { if (value == (_grade == null)) _grade = value ? this.grade : (uint?)null; }
        }
        private bool ShouldSerializegrade() { return gradeSpecified; }
        private void Resetgrade() { gradeSpecified = false; }

        /// <summary>
        /// The list is created with the object and can never be replaced, so attr is never null and
        /// needs no Specified flag. An empty list writes nothing. When a message is read into an
        /// existing instance, each element on the wire is appended to the list.
        /// </summary>
        private readonly List<RolePointAttr> _attr = new List<RolePointAttr>();
        /// <summary>
        /// The property has only a getter, so protobuf-net fills the existing list rather than
        /// assigning a new one. To replace the contents, clear the list first.
        /// </summary>
        [ProtoMember(31, Name=@"attr", DataFormat = DataFormat.Default)]
        public List<RolePointAttr> attr { get { return _attr; } }

        private uint? _levelUpTime;
        /// <summary>
        /// levelUpTime is tracked separately from level. Setting level does not touch this field,
        /// and setting this field does not touch level.
        /// </summary>
        [ProtoMember(32, IsRequired = false, Name=@"levelUpTime", DataFormat = DataFormat.TwosComplement)]
        public uint levelUpTime
        {
            get { return _levelUpTime ?? default(uint); }
            set { _levelUpTime = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool levelUpTimeSpecified
        {
            get { return _levelUpTime != null; }
            set { if (value == (_levelUpTime == null)) _levelUpTime = value ? this.levelUpTime : (uint?)null; }
        }
        private bool ShouldSerializelevelUpTime() { return levelUpTimeSpecified; }
        private void ResetlevelUpTime() { levelUpTimeSpecified = false; }

        private int? _honor;
        /// <summary>
        /// honor, honorexp and score are signed ints. Negative values are allowed, but each one
        /// takes ten bytes under TwosComplement.
        /// </summary>
        [ProtoMember(33, IsRequired = false, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
        public int honor
        {
            get { return _honor ?? default(int); }
            set { _honor = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool honorSpecified
        {
            get { return _honor != null; }
            set { if (value == (_honor == null)) _honor = value ? this.honor : (int?)null; }
        }
        private bool ShouldSerializehonor() { return honorSpecified; }
        private void Resethonor() { honorSpecified = false; }

        private int? _honorexp;
        [ProtoMember(34, IsRequired = false, Name=@"honorexp", DataFormat = DataFormat.TwosComplement)]
        public int honorexp
        {
            get { return _honorexp ?? default(int); }
            set { _honorexp = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool honorexpSpecified
        {
            get { return _honorexp != null; }
            // Setting false clears the stored honorexp. Setting true on an unset field stores 0.
            set { if (value == (_honorexp == null)) _honorexp = value ? this.honorexp : (int?)null; }
        }
        private bool ShouldSerializehonorexp() { return honorexpSpecified; }
        private void Resethonorexp() { honorexpSpecified = false; }

        private int? _score;
        [ProtoMember(35, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score ?? default(int); }
            set { _score = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool scoreSpecified
        {
            get { return _score != null; }
            set { if (value == (_score == null)) _score = value ? this.score : (int?)null; }
        }
        private bool ShouldSerializescore() { return scoreSpecified; }
        private void Resetscore() { scoreSpecified = false; }

        private int? _horseCoin;
        /// <summary>
        /// horseCoin is a signed 32-bit int, unlike coin, which is an unsigned 64-bit value. The
        /// two share no storage.
        /// </summary>
        [ProtoMember(38, IsRequired = false, Name=@"horseCoin", DataFormat = DataFormat.TwosComplement)]
        public int horseCoin
        {
            get { return _horseCoin ?? default(int); }
            set { _horseCoin = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool horseCoinSpecified
        {
            get { return _horseCoin != null; }
            set { if (value == (_horseCoin == null)) _horseCoin = value ? this.horseCoin : (int?)null; }
        }
        private bool ShouldSerializehorseCoin() { return horseCoinSpecified; }
        private void ResethorseCoin() { horseCoinSpecified = false; }

        private ulong? _soul;
        /// <summary>
        /// soul is an unsigned 64-bit value and follows the same varint rules as coin.
        /// </summary>
        [ProtoMember(39, IsRequired = false, Name=@"soul", DataFormat = DataFormat.TwosComplement)]
        public ulong soul
        {
            get { return _soul ?? default(ulong); }
            set { _soul = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool soulSpecified
        {
            get { return _soul != null; }
            set { if (value == (_soul == null)) _soul = value ? this.soul : (ulong?)null; }
        }
        private bool ShouldSerializesoul() { return soulSpecified; }
        private void Resetsoul() { soulSpecified = false; }

        private uint? _curShield;
        /// <summary>
        /// curShield is unsigned, like curHp and curMp, so it cannot hold a negative value.
        /// </summary>
        [ProtoMember(40, IsRequired = false, Name=@"curShield", DataFormat = DataFormat.TwosComplement)]
        public uint curShield
        {
            get { return _curShield ?? default(uint); }
            set { _curShield = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool curShieldSpecified
        {
            get { return _curShield != null; }
            set { if (value == (_curShield == null)) _curShield = value ? this.curShield : (uint?)null; }
        }
        private bool ShouldSerializecurShield() { return curShieldSpecified; }
        private void ResetcurShield() { curShieldSpecified = false; }

        private uint? _element;
        /// <summary>
        /// element uses tag 41, the highest tag in this class.
        /// </summary>
        [ProtoMember(41, IsRequired = false, Name=@"element", DataFormat = DataFormat.TwosComplement)]
        public uint element
        {
            get { return _element ?? default(uint); }
            set { _element = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool elementSpecified
        {
            get { return _element != null; }
            set { if (value == (_element == null)) _element = value ? this.element : (uint?)null; }
        }
        private bool ShouldSerializeelement() { return elementSpecified; }
        private void Resetelement() { elementSpecified = false; }

        /// <summary>
        /// Holds fields read from the wire whose tags match no member above, so they are written
        /// back out unchanged. It stays null until protobuf-net asks for it with createIfMissing
        /// set.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit IExtensible implementation, so it is only reachable through the
        /// interface. Extensible.GetExtensionObject creates the backing store in extensionObject
        /// through the ref parameter when createIfMissing is true, and otherwise returns the
        /// current value, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
