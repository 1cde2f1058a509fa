/*
 * Defines protobuf-net message contracts: one class with six optional scalar fields, two repeated
 * lists of nested item types and a ninth optional field, plus two small classes holding one or two
 * optional uint fields. Every optional field uses the same pattern. A nullable or reference
 * backing field holds the value, and the getter falls back to the type default. A Specified flag
 * reports presence, and protobuf-net calls the ShouldSerialize and Reset methods to decide what to
 * write and to clear a member. Unknown wire fields are kept in a lazily created extension object,
 * so they survive a read-then-write round trip. All encoding and decoding is driven by
 * protobuf-net from the attributes, and no member here calls into another class.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{

    /// <summary>
    /// Field numbers 1 to 9, not the C# property names, identify members on the wire. Renumbering
    /// or changing a member's type makes old and new peers misread each other, while renaming a
    /// property alone does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdDragonFightInsGetRankRes")]
    public class CmdDragonFightInsGetRankRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs this parameterless constructor to create the instance before filling
        /// fields from the stream.
        /// </summary>
        public CmdDragonFightInsGetRankRes() { }
        
        /// <summary>
        /// Null means the field was absent from the decoded bytes or was never set. This is what
        /// lets an explicit 0 be told apart from no value.
        /// </summary>
        private uint? _myRank;
        /// <summary>
        /// TwosComplement writes a uint as a plain varint. For example, 300 becomes the two bytes
        /// 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint myRank
        {
            // An absent field reads as 0, so code that must tell rank 0 from no rank has to check
            // myRankSpecified rather than the value.
            get { return _myRank ?? default(uint); }
            // Any assignment, including 0, marks the field present and makes it serialize.
            set { _myRank = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) keep the flag out of XmlSerializer output and property
        /// grids, so only the value property shows there.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool myRankSpecified
        {
            get { return _myRank != null; }
            // Acts only when the requested state differs from the current one. Setting true on an
            // unset field stores the getter's fallback of 0, and setting false on a set field
            // nulls it. With _myRank = 5, setting false yields null, and setting true afterwards
            // yields 0, not 5.
            set { if (value == (_myRank == null))_myRank = value ? this.myRank : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name pattern and skips field 1 when it returns
        /// false, so an unset field costs no bytes.
        /// </summary>
        private bool ShouldSerializemyRank() => myRankSpecified;
        /// <summary>
        /// Reset clears presence through the Specified setter, which nulls the backing field.
        /// </summary>
        private void ResetmyRank() => myRankSpecified = false;
        
        private uint? _myGuildRank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myGuildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint myGuildRank
        {
            get { return _myGuildRank ?? default(uint); }
            set { _myGuildRank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool myGuildRankSpecified
        {
            get { return _myGuildRank != null; }
            set { if (value == (_myGuildRank == null))_myGuildRank = value ? this.myGuildRank : (uint?)null; }
        }
        private bool ShouldSerializemyGuildRank() => myGuildRankSpecified;
        private void ResetmyGuildRank() => myGuildRankSpecified = false;
        
        private uint? _myGuildScore;
        /// <summary>
        /// ProtoMemberAttribute and ProtoMember name the same attribute type; the suffix changes
        /// nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"myGuildScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint myGuildScore
        {
            get { return _myGuildScore ?? default(uint); }
            set { _myGuildScore = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool myGuildScoreSpecified
        {
            get { return _myGuildScore != null; }
            set { if (value == (_myGuildScore == null))_myGuildScore = value ? this.myGuildScore : (uint?)null; }
        }
        private bool ShouldSerializemyGuildScore() => myGuildScoreSpecified;
        private void ResetmyGuildScore() => myGuildScoreSpecified = false;
        
        /// <summary>
        /// As a reference type, null itself marks absence, and the getter hands back the stored
        /// array reference. Changing that array's contents changes what this message serializes.
        /// </summary>
        private byte[] _myGuildName;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"myGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] myGuildName
        {
            get { return _myGuildName; }
            set { _myGuildName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool myGuildNameSpecified
        {
            get { return _myGuildName != null; }
            // Setting true while the array is null leaves it null, because the fallback read is
            // this.myGuildName, which is itself null. Only assigning an array marks presence; an
            // empty array counts as present and is written as a zero-length field.
            set { if (value == (_myGuildName == null))_myGuildName = value ? this.myGuildName : (byte[])null; }
        }
        private bool ShouldSerializemyGuildName() => myGuildNameSpecified;
        private void ResetmyGuildName() => myGuildNameSpecified = false;
        
        /// <summary>
        /// As a ulong varint, the largest values take up to ten bytes, against five for the uint
        /// fields.
        /// </summary>
        private ulong? _myDmg;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"myDmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong myDmg
        {
            get { return _myDmg ?? default(ulong); }
            set { _myDmg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool myDmgSpecified
        {
            get { return _myDmg != null; }
            set { if (value == (_myDmg == null))_myDmg = value ? this.myDmg : (ulong?)null; }
        }
        private bool ShouldSerializemyDmg() => myDmgSpecified;
        private void ResetmyDmg() => myDmgSpecified = false;
        
        private uint? _mykill;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"mykill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mykill
        {
            get { return _mykill ?? default(uint); }
            set { _mykill = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool mykillSpecified
        {
            get { return _mykill != null; }
            set { if (value == (_mykill == null))_mykill = value ? this.mykill : (uint?)null; }
        }
        private bool ShouldSerializemykill() => mykillSpecified;
        private void Resetmykill() => mykillSpecified = false;
        
        /// <summary>
        /// Readonly and never replaced: protobuf-net fills this list in place by adding each
        /// field-7 item as it reads. Decoding into an instance that already holds entries therefore
        /// appends rather than replaces.
        /// </summary>
        private readonly List<CmdDragonFightInsGetRankRes.RoleRankItem> _roleRank = new List<CmdDragonFightInsGetRankRes.RoleRankItem>();
        /// <summary>
        /// No IsRequired or Specified flag here, because repeated fields have no presence, only a
        /// count. Each item is written as its own length-delimited field-7 entry, and an empty list
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"roleRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CmdDragonFightInsGetRankRes.RoleRankItem> roleRank
        {
            // Getter only, so callers change the content by clearing or adding to the returned
            // list; the reference cannot be swapped.
            get { return _roleRank; }
        }
        
        /// <summary>
        /// Same in-place filling as roleRank, for field 8. The two lists are independent, and
        /// nothing here ties their counts or order together.
        /// </summary>
        private readonly List<CmdDragonFightInsGetRankRes.GuildRankItem> _guildRank = new List<CmdDragonFightInsGetRankRes.GuildRankItem>();
        [global::ProtoBuf.ProtoMemberAttribute(8, Name=@"guildRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CmdDragonFightInsGetRankRes.GuildRankItem> guildRank
        {
            get { return _guildRank; }
        }
        
        /// <summary>
        /// protobuf-net writes members in field-number order, so this field follows both lists.
        /// Protobuf readers still accept fields in any order.
        /// </summary>
        private ulong? _totalDmg;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"totalDmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong totalDmg
        {
            get { return _totalDmg ?? default(ulong); }
            set { _totalDmg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totalDmgSpecified
        {
            get { return _totalDmg != null; }
            set { if (value == (_totalDmg == null))_totalDmg = value ? this.totalDmg : (ulong?)null; }
        }
        private bool ShouldSerializetotalDmg() => totalDmgSpecified;
        private void ResettotalDmg() => totalDmgSpecified = false;
        
        /// <summary>
        /// Holds fields whose numbers this class does not declare. Data from a peer with a larger
        /// schema is then written back out on serialize instead of being dropped.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Called by protobuf-net. With createIfMissing false it can return null when nothing
        /// unknown was read; with true it allocates the buffer and stores it in extensionObject
        /// through the ref argument.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Element type of roleRank. Its field numbers 1 to 5 are scoped to this message, so they
        /// do not clash with the outer class's numbers.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleRankItem")]
        public class RoleRankItem : global::ProtoBuf.IExtensible
        {
            public RoleRankItem() { }
            
            private uint? _rank;
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint rank
            {
                get { return _rank ?? default(uint); }
                set { _rank = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool rankSpecified
            {
                get { return _rank != null; }
                set { if (value == (_rank == null))_rank = value ? this.rank : (uint?)null; }
            }
            private bool ShouldSerializerank() => rankSpecified;
            private void Resetrank() => rankSpecified = false;
            
            /// <summary>
            /// name and guildName are raw bytes, not strings. No text encoding is applied on read
            /// or write, so turning them into text is up to the caller.
            /// </summary>
            private byte[] _name;
            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] name
            {
                get { return _name; }
                set { _name = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool nameSpecified
            {
                get { return _name != null; }
                set { if (value == (_name == null))_name = value ? this.name : (byte[])null; }
            }
            private bool ShouldSerializename() => nameSpecified;
            private void Resetname() => nameSpecified = false;
            
            private byte[] _guildName;
            [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] guildName
            {
                get { return _guildName; }
                set { _guildName = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool guildNameSpecified
            {
                get { return _guildName != null; }
                set { if (value == (_guildName == null))_guildName = value ? this.guildName : (byte[])null; }
            }
            private bool ShouldSerializeguildName() => guildNameSpecified;
            private void ResetguildName() => guildNameSpecified = false;
            
            /// <summary>
            /// dmg is a ulong like the outer myDmg, while killCount is a uint like mykill.
            /// </summary>
            private ulong? _dmg;
            [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"dmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong dmg
            {
                get { return _dmg ?? default(ulong); }
                set { _dmg = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool dmgSpecified
            {
                get { return _dmg != null; }
                set { if (value == (_dmg == null))_dmg = value ? this.dmg : (ulong?)null; }
            }
            private bool ShouldSerializedmg() => dmgSpecified;
            private void Resetdmg() => dmgSpecified = false;
            
            private uint? _killCount;
            [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint killCount
            {
                get { return _killCount ?? default(uint); }
                set { _killCount = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool killCountSpecified
            {
                get { return _killCount != null; }
                set { if (value == (_killCount == null))_killCount = value ? this.killCount : (uint?)null; }
            }
            private bool ShouldSerializekillCount() => killCountSpecified;
            private void ResetkillCount() => killCountSpecified = false;
            
            /// <summary>
            /// Each item has its own extension buffer, so unknown fields read inside one list entry
            /// stay with that entry.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Element type of guildRank. List order is kept as read, and rank is a separate field that
        /// nothing here checks against the item's position.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildRankItem")]
        public class GuildRankItem : global::ProtoBuf.IExtensible
        {
            public GuildRankItem() { }
            
            private uint? _rank;
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint rank
            {
                get { return _rank ?? default(uint); }
                set { _rank = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool rankSpecified
            {
                get { return _rank != null; }
                set { if (value == (_rank == null))_rank = value ? this.rank : (uint?)null; }
            }
            private bool ShouldSerializerank() => rankSpecified;
            private void Resetrank() => rankSpecified = false;
            
            private byte[] _name;
            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] name
            {
                get { return _name; }
                set { _name = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool nameSpecified
            {
                get { return _name != null; }
                set { if (value == (_name == null))_name = value ? this.name : (byte[])null; }
            }
            private bool ShouldSerializename() => nameSpecified;
            private void Resetname() => nameSpecified = false;
            
            /// <summary>
            /// A uint score, unlike the ulong dmg in RoleRankItem, so values above 4,294,967,295
            /// cannot be stored here.
            /// </summary>
            private uint? _score;
            [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
                set { if (value == (_score == null))_score = value ? this.score : (uint?)null; }
            }
            private bool ShouldSerializescore() => scoreSpecified;
            private void Resetscore() => scoreSpecified = false;
            
            /// <summary>
            /// Same per-item extension buffer as in RoleRankItem.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        
    }

    /// <summary>
    /// With infoId unset and no extension data, an instance serializes to zero bytes, since
    /// ShouldSerializeinfoId returns false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdDragonFightInsEnterInsReq")]
    public class CmdDragonFightInsEnterInsReq : global::ProtoBuf.IExtensible
    {
        public CmdDragonFightInsEnterInsReq() { }
        
        private uint? _infoId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint infoId
        {
            // An unset infoId and an explicit 0 both read as 0 here but encode differently. Unset
            // writes nothing, while 0 writes the tag byte 0x08 followed by 0x00.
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
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Field 1 has the same number and type as in CmdDragonFightInsEnterInsReq. Bytes of this class
    /// decoded as that one keep infoId and leave field 2 in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdDragonFightInsEnterInsRes")]
    public class CmdDragonFightInsEnterInsRes : global::ProtoBuf.IExtensible
    {
        public CmdDragonFightInsEnterInsRes() { }
        
        private uint? _infoId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;
        
        /// <summary>
        /// Stored as a uint varint: values under 128 take one byte, and the largest take five.
        /// </summary>
        private uint? _createTime;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            // Same rule as the other flags: setting true on an unset field stores 0, not a
            // previous value.
            set { if (value == (_createTime == null))_createTime = value ? this.createTime : (uint?)null; }
        }
        private bool ShouldSerializecreateTime() => createTimeSpecified;
        private void ResetcreateTime() => createTimeSpecified = false;
        
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net uses this buffer to carry fields beyond 1 and 2 through a decode and
        /// re-encode.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
