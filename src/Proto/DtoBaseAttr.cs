/*
 * Defines the protobuf-net message for a set of numeric attributes under tags 1 to 9 and 11 to 24,
 * all optional and all varint-encoded. Every field follows one pattern. A nullable backing field
 * records presence, and the public property reads 0 when absent and marks the field present on any
 * write. A Specified flag exposes and toggles presence, and ShouldSerialize and Reset hooks let
 * the serializer skip absent fields. A field arriving with a tag not declared here, such as 10, is
 * kept in the extension object, so it is written back out when the message is serialized again.
 */
using proto = global::ProtoBuf;

namespace Proto
{
    [global::ProtoBuf.ProtoContract(Name = @"DtoBaseAttr")]
    [global::System.Serializable]
    public class DtoBaseAttr : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The nullable type is what separates "never set" from "set to 0". Every other field below
        /// relies on the same null-means-absent rule, so changing a backing field to a plain value
        /// type would make it always present.
        /// </summary>
        private uint? _isAutoAssign;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isAutoAssign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isAutoAssign
        {
            // When the field is absent this returns 0. A caller cannot tell an explicit 0 from a
            // missing value without checking isAutoAssignSpecified.
            get { return _isAutoAssign ?? default(uint); }
            // Any write marks the field present, even writing 0. After that, the field is
            // serialized until isAutoAssignSpecified is set to false.
            set { _isAutoAssign = value; }
        }
        /// <summary>
        /// XmlIgnore keeps XmlSerializer from emitting the flag as its own element, and
        /// Browsable(false) hides it from property grids. Presence stays visible in code only.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isAutoAssignSpecified
        {
            get { return _isAutoAssign != null; }
            // Worked through: unset, then set true, means true == true, so the field becomes 0 and
            // present. Set with 5, then set false, means false == false, so it becomes null. Set
            // with 5, then set true, means true == false, so the 5 is kept. Unset, then set false,
            // means no change.
            set { if (value == (_isAutoAssign == null)) _isAutoAssign = value ? this.isAutoAssign : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net calls ShouldSerialize methods by naming convention to decide whether to
        /// write a member. Returning the presence flag means only assigned fields reach the wire.
        /// </summary>
        private bool ShouldSerializeisAutoAssign() { return isAutoAssignSpecified; }
        /// <summary>
        /// Clears the field back to null through the flag setter rather than writing the backing
        /// field directly, so it follows the same toggle rule.
        /// </summary>
        private void ResetisAutoAssign() { isAutoAssignSpecified = false; }

        private uint? _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }
        
        /// <summary>
        /// This is the only signed 64-bit field. With TwosComplement encoding, a negative value is
        /// written as a full ten-byte varint instead of being ZigZag-compressed, and small positive
        /// values stay short.
        /// </summary>
        private long? _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long exp
        {
            // Reads 0L when absent, following the same rule as the unsigned fields.
            get { return _exp ?? default(long); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set { if (value == (_exp == null)) _exp = value ? this.exp : (long?)null; }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }

        /// <summary>
        /// An unsigned 64-bit field, so it can hold values above long.MaxValue. The getter still
        /// reports 0 for an absent value.
        /// </summary>
        private ulong? _coin;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong coin
        {
            get { return _coin ?? default(ulong); }
            set { _coin = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool coinSpecified
        {
            get { return _coin != null; }
            set { if (value == (_coin == null)) _coin = value ? this.coin : (ulong?)null; }
        }
        private bool ShouldSerializecoin() { return coinSpecified; }
        private void Resetcoin() { coinSpecified = false; }
        
        private uint? _ticket;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ticket
        {
            get { return _ticket ?? default(uint); }
            set { _ticket = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ticketSpecified
        {
            get { return _ticket != null; }
            set { if (value == (_ticket == null)) _ticket = value ? this.ticket : (uint?)null; }
        }
        private bool ShouldSerializeticket() { return ticketSpecified; }
        private void Resetticket() { ticketSpecified = false; }

        private uint? _cyanite;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"cyanite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cyanite
        {
            get { return _cyanite ?? default(uint); }
            set { _cyanite = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool cyaniteSpecified
        {
            get { return _cyanite != null; }
            set { if (value == (_cyanite == null)) _cyanite = value ? this.cyanite : (uint?)null; }
        }
        private bool ShouldSerializecyanite() { return cyaniteSpecified; }
        private void Resetcyanite() { cyaniteSpecified = false; }

        /// <summary>
        /// A signed 32-bit field under TwosComplement. A negative value is sign-extended to 64 bits
        /// on the wire and takes ten bytes, while readers of this type narrow it back to int.
        /// </summary>
        private int? _camp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camp
        {
            // Absent reads as 0, so negative values are only distinguishable from unset ones when
            // campSpecified is true.
            get { return _camp ?? default(int); }
            set { _camp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool campSpecified
        {
            get { return _camp != null; }
            set { if (value == (_camp == null)) _camp = value ? this.camp : (int?)null; }
        }
        private bool ShouldSerializecamp() { return campSpecified; }
        private void Resetcamp() { campSpecified = false; }

        private uint? _star;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_star == null)) _star = value ? this.star : (uint?)null; }
        }
        private bool ShouldSerializestar() { return starSpecified; }
        private void Resetstar() { starSpecified = false; }

        /// <summary>
        /// Tag 9 is followed directly by tag 11 for stre. Tag 10 has no member in this class, so a
        /// value sent under it is neither read into a property nor lost; it goes to the extension
        /// object.
        /// </summary>
        private uint? _magCyanite;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"magCyanite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint magCyanite
        {
            get { return _magCyanite ?? default(uint); }
            set { _magCyanite = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool magCyaniteSpecified
        {
            get { return _magCyanite != null; }
            set { if (value == (_magCyanite == null)) _magCyanite = value ? this.magCyanite : (uint?)null; }
        }
        private bool ShouldSerializemagCyanite() { return magCyaniteSpecified; }
        private void ResetmagCyanite() { magCyaniteSpecified = false; }
        
        private uint? _stre;
        /// <summary>
        /// The tag jumps to 11 here. Renumbering this or later members to close the gap would
        /// change the wire format and break exchange with any peer using the existing numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"stre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint stre
        {
            get { return _stre ?? default(uint); }
            set { _stre = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool streSpecified
        {
            get { return _stre != null; }
            set { if (value == (_stre == null)) _stre = value ? this.stre : (uint?)null; }
        }
        private bool ShouldSerializestre() { return streSpecified; }
        private void Resetstre() { streSpecified = false; }

        private uint? _dext;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"dext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dext
        {
            get { return _dext ?? default(uint); }
            set { _dext = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dextSpecified
        {
            get { return _dext != null; }
            set { if (value == (_dext == null)) _dext = value ? this.dext : (uint?)null; }
        }
        private bool ShouldSerializedext() { return dextSpecified; }
        private void Resetdext() { dextSpecified = false; }

        private uint? _cons;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"cons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cons
        {
            get { return _cons ?? default(uint); }
            set { _cons = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool consSpecified
        {
            get { return _cons != null; }
            set { if (value == (_cons == null)) _cons = value ? this.cons : (uint?)null; }
        }
        private bool ShouldSerializecons() { return consSpecified; }
        private void Resetcons() { consSpecified = false; }

        private uint? _inte;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"inte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint inte
        {
            get { return _inte ?? default(uint); }
            set { _inte = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inteSpecified
        {
            get { return _inte != null; }
            set { if (value == (_inte == null)) _inte = value ? this.inte : (uint?)null; }
        }
        private bool ShouldSerializeinte() { return inteSpecified; }
        private void Resetinte() { inteSpecified = false; }

        /// <summary>
        /// Absent reads as 0 like every other field. An explicit 0 still serializes, because the
        /// setter makes the backing value non-null.
        /// </summary>
        private uint? _point;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint point
        {
            get { return _point ?? default(uint); }
            set { _point = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pointSpecified
        {
            get { return _point != null; }
            set { if (value == (_point == null)) _point = value ? this.point : (uint?)null; }
        }
        private bool ShouldSerializepoint() { return pointSpecified; }
        private void Resetpoint() { pointSpecified = false; }

        private uint? _flag;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint flag
        {
            get { return _flag ?? default(uint); }
            set { _flag = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool flagSpecified
        {
            get { return _flag != null; }
            set { if (value == (_flag == null)) _flag = value ? this.flag : (uint?)null; }
        }
        private bool ShouldSerializeflag() { return flagSpecified; }
        private void Resetflag() { flagSpecified = false; }

        /// <summary>
        /// Same optional uint pattern as the other members, under tag 17.
        /// </summary>
        private uint? _pkType;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"pkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pkType
        {
            get { return _pkType ?? default(uint); }
            set { _pkType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pkTypeSpecified
        {
            get { return _pkType != null; }
            set { if (value == (_pkType == null)) _pkType = value ? this.pkType : (uint?)null; }
        }
        private bool ShouldSerializepkType() { return pkTypeSpecified; }
        private void ResetpkType() { pkTypeSpecified = false; }

        /// <summary>
        /// Stored as a 32-bit unsigned value, so its range is 0 to 4294967295. Absent reads as 0.
        /// </summary>
        private uint? _createTime;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint createTime
        {
            get { return _createTime ?? default(uint); }
            set { _createTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool createTimeSpecified
        {
            get { return _createTime != null; }
            set { if (value == (_createTime == null)) _createTime = value ? this.createTime : (uint?)null; }
        }
        private bool ShouldSerializecreateTime() { return createTimeSpecified; }
        private void ResetcreateTime() { createTimeSpecified = false; }

        /// <summary>
        /// honor, honorexp and score are the signed 32-bit fields in this run of tags 19 to 21.
        /// Each gets the ten-byte wire form when negative.
        /// </summary>
        private int? _honor;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int honor
        {
            get { return _honor ?? default(int); }
            set { _honor = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool honorSpecified
        {
            get { return _honor != null; }
            set { if (value == (_honor == null)) _honor = value ? this.honor : (int?)null; }
        }
        private bool ShouldSerializehonor() { return honorSpecified; }
        private void Resethonor() { honorSpecified = false; }

        private int? _honorexp;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"honorexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int honorexp
        {
            get { return _honorexp ?? default(int); }
            set { _honorexp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool honorexpSpecified
        {
            get { return _honorexp != null; }
            set { if (value == (_honorexp == null)) _honorexp = value ? this.honorexp : (int?)null; }
        }
        private bool ShouldSerializehonorexp() { return honorexpSpecified; }
        private void Resethonorexp() { honorexpSpecified = false; }

        /// <summary>
        /// A negative score is kept as a signed value. Because the getter returns 0 only when
        /// absent, a stored negative number is returned unchanged.
        /// </summary>
        private int? _score;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score ?? default(int); }
            set { _score = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool scoreSpecified
        {
            get { return _score != null; }
            set { if (value == (_score == null)) _score = value ? this.score : (int?)null; }
        }
        private bool ShouldSerializescore() { return scoreSpecified; }
        private void Resetscore() { scoreSpecified = false; }

        /// <summary>
        /// Tags 22 to 24 continue without gaps after score. Adding a new field needs a tag not
        /// already used here, and 10 is not declared in this class.
        /// </summary>
        private uint? _horseCoin;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"horseCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint horseCoin
        {
            get { return _horseCoin ?? default(uint); }
            set { _horseCoin = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool horseCoinSpecified
        {
            get { return _horseCoin != null; }
            set { if (value == (_horseCoin == null)) _horseCoin = value ? this.horseCoin : (uint?)null; }
        }
        private bool ShouldSerializehorseCoin() { return horseCoinSpecified; }
        private void ResethorseCoin() { horseCoinSpecified = false; }
        
        private uint? _soul;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint soul
        {
            get { return _soul ?? default(uint); }
            set { _soul = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool soulSpecified
        {
            get { return _soul != null; }
            set { if (value == (_soul == null)) _soul = value ? this.soul : (uint?)null; }
        }
        private bool ShouldSerializesoul() { return soulSpecified; }
        private void Resetsoul() { soulSpecified = false; }

        /// <summary>
        /// The highest declared tag is 24. Any higher tag received is treated as unknown and goes
        /// to the extension object.
        /// </summary>
        private uint? _element;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint element
        {
            // An absent value reads as 0, like all the other members.
            get { return _element ?? default(uint); }
            set { _element = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool elementSpecified
        {
            get { return _element != null; }
            set { if (value == (_element == null)) _element = value ? this.element : (uint?)null; }
        }
        private bool ShouldSerializeelement() { return elementSpecified; }
        private void Resetelement() { elementSpecified = false; }


        /// <summary>
        /// Holds wire fields that match no declared tag. It stays null until protobuf-net asks for
        /// it with createIfMissing set, so messages without unknown fields allocate nothing extra.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Hands the serializer the shared extension storage through the IExtensible contract.
        /// Extensible.GetExtensionObject creates the object in place through the ref when
        /// createIfMissing is true, and otherwise returns whatever is already stored, possibly
        /// null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
        
    }

  
}
