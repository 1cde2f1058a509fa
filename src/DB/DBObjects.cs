/*
 * Defines protocol-buffer message classes that protobuf-net reads and writes: ArenaData,
 * TurntableItemData and DBTurntableData, which holds a list of TurntableItemData. Each optional
 * scalar has three parts: a nullable backing field that records presence, a property that reads 0
 * when absent, and a Specified flag with ShouldSerialize/Reset helpers that report or clear that
 * presence. Nested messages are plain references that are left out when null. Lists are fixed,
 * read-only instances that deserialization fills in place. Fields the contract does not declare
 * are kept in a per-instance extension object, so they survive a read followed by a write.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

namespace DB
{
    /// <summary>
    /// Carries one role's arena snapshot: scalars in fields 1 to 6, nested messages and lists in
    /// fields 11 to 16.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaData")]
    public class ArenaData : global::ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// A new instance has every scalar absent, every nested message null and both lists empty,
	    /// so serializing it writes no bytes at all.
	    /// </summary>
	    public ArenaData() {}
	    
	    /// <summary>
	    /// Null means the field was never set or read, and it keeps roleId out of the output; any
	    /// non-null value, 0 included, is written.
	    /// </summary>
	    private ulong? _roleId;
        /// <summary>
        /// TwosComplement makes this a plain varint: values below 128 take one byte and the largest
        /// ulong values take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong roleId
        {
            // Absent and an explicit 0 both read as 0 here, so callers that must tell them apart
            // check roleIdSpecified instead.
            get { return _roleId ?? default(ulong); }
            // Every assignment marks the field present, even assigning 0, so a later serialize
            // writes it.
            set { _roleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            // Only changes state when the request differs from the current presence. With _roleId
            // null, setting true stores this.roleId, which is 0, so the field becomes present as
            // 0. With _roleId 5, setting true does nothing and setting false stores null.
            set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
        }
        /// <summary>
        /// These private helpers follow the ShouldSerializeX/ResetX naming pattern that
        /// reflection-based serializers and component designers look up, and they let Reset fall
        /// back to absent.
        /// </summary>
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        private void ResetroleId() { roleIdSpecified = false; }
          
        /// <summary>
        /// Presence here is a non-null array, so a zero-length array is still present and is
        /// written as an empty length-delimited field.
        /// </summary>
        private byte[] _roleName;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] roleName
        {
            // The null-coalesce returns _roleName unchanged, and a missing value reads as null
            // rather than as an empty array.
            get { return _roleName ?? null; }
            set { _roleName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleNameSpecified
        {
            get { return _roleName != null; }
            // Only assigning roleName can create an array, because setting the flag to true copies
            // the current value. Setting it to false drops the array.
            set { if (value == (_roleName == null)) _roleName = value ? roleName : (byte[])null; }
        }
        private bool ShouldSerializeroleName() { return roleNameSpecified; }
        private void ResetroleName() { roleNameSpecified = false; }
          
        /// <summary>
        /// Example: after power = 0, a write emits key byte 0x18 (field 3, varint) and then 0x00. A
        /// fresh instance emits nothing for this field.
        /// </summary>
        private uint? _power;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint power
        {
            get { return _power ?? default(uint); }
            set { _power = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool powerSpecified
        {
            get { return _power != null; }
            set { if (value == (_power == null)) _power = value ? this.power : (uint?)null; }
        }
        private bool ShouldSerializepower() { return powerSpecified; }
        private void Resetpower() { powerSpecified = false; }
          
        /// <summary>
        /// level, occupation and honor below use the same nullable-field pattern as roleId, with
        /// 32-bit unsigned varints of one to five bytes.
        /// </summary>
        private uint? _level;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
          
        private uint? _occupation;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occupation
        {
            get { return _occupation ?? default(uint); }
            set { _occupation = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool occupationSpecified
        {
            get { return _occupation != null; }
            set { if (value == (_occupation == null)) _occupation = value ? this.occupation : (uint?)null; }
        }
        private bool ShouldSerializeoccupation() { return occupationSpecified; }
        private void Resetoccupation() { occupationSpecified = false; }
          
        private uint? _honor;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint honor
        {
            get { return _honor ?? default(uint); }
            set { _honor = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool honorSpecified
        {
            get { return _honor != null; }
            set { if (value == (_honor == null)) _honor = value ? this.honor : (uint?)null; }
        }
        private bool ShouldSerializehonor() { return honorSpecified; }
        private void Resethonor() { honorSpecified = false; }
          
        /// <summary>
        /// A nested message that is written only when non-null. DefaultValue(null) marks null as
        /// the default, and reading data without field 11 leaves it null.
        /// </summary>
        private PkAttrData _pkAttr = null;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"pkAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PkAttrData))]
        public PkAttrData pkAttr
        {
            get { return _pkAttr; }
            set { _pkAttr = value; }
        }
        /// <summary>
        /// The list has no setter and is readonly, so the instance is never replaced.
        /// Deserialization adds to it, which means reading into an object that already holds
        /// entries keeps them and appends the new ones.
        /// </summary>
        private readonly List<ArenaBodyData> _body = new List<ArenaBodyData>();
        /// <summary>
        /// Each element is written as its own length-delimited field 12 record, and an empty list
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(12, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArenaBodyData> body
        {
            get { return _body; }
        }
    
        /// <summary>
        /// Typed from the Proto namespace, not DB. Like pkAttr, it is omitted when null.
        /// </summary>
        private global::Proto.ArenaWingData _wing = null;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::Proto.ArenaWingData))]
        public global::Proto.ArenaWingData wing
        {
            get { return _wing; }
            set { _wing = value; }
        }
        private ArenaPetData _pet = null;
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ArenaPetData))]
        public ArenaPetData pet
        {
            get { return _pet; }
            set { _pet = value; }
        }
        /// <summary>
        /// Same ownership rules as body: the one list lives as long as the instance, and callers
        /// change its contents rather than assigning a new list.
        /// </summary>
        private readonly List<ArenaSkillData> _skill = new List<ArenaSkillData>();
        [global::ProtoBuf.ProtoMemberAttribute(15, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArenaSkillData> skill
        {
            get { return _skill; }
        }
    
        /// <summary>
        /// Field 16 is the first number whose key needs two bytes: 16 shifted left 3 gives 128,
        /// which varint-encodes as 0x80 0x01.
        /// </summary>
        private uint? _fashionId;
        [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"fashionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fashionId
        {
            get { return _fashionId ?? default(uint); }
            set { _fashionId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool fashionIdSpecified
        {
            get { return _fashionId != null; }
            set { if (value == (_fashionId == null)) _fashionId = value ? this.fashionId : (uint?)null; }
        }
        private bool ShouldSerializefashionId() { return fashionIdSpecified; }
        private void ResetfashionId() { fashionIdSpecified = false; }
        
        /// <summary>
        /// Stays null until the serializer finds fields the contract does not declare. Those raw
        /// bytes are kept here and written back out, so a read followed by a write does not lose
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// createIfMissing lets readers ask for the store without allocating it, while the
        /// deserializer passes true when it has unknown data to keep.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One entry of DBTurntableData.item. All five fields are optional scalars that use the same
    /// presence pattern as ArenaData.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TurntableItemData")]
    public class TurntableItemData : global::ProtoBuf.IExtensible
    {
	    public TurntableItemData() {}
	    
	    private int? _itemId;
        /// <summary>
        /// A signed int stored with TwosComplement rather than ZigZag, so any negative itemId is
        /// sign-extended to 64 bits and always takes ten bytes. For example, -1 is written as nine
        /// 0xFF bytes followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId ?? default(int); }
            set { _itemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified
        {
            get { return _itemId != null; }
            // Same presence toggle as roleIdSpecified: setting true on an absent field stores 0,
            // and setting false discards any value.
            set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }
          
        private uint? _num;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint num
        {
            get { return _num ?? default(uint); }
            set { _num = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool numSpecified
        {
            get { return _num != null; }
            set { if (value == (_num == null)) _num = value ? this.num : (uint?)null; }
        }
        private bool ShouldSerializenum() { return numSpecified; }
        private void Resetnum() { numSpecified = false; }
          
        /// <summary>
        /// Stored as a full uint, not a bool, so any value round-trips unchanged, and 0 written
        /// explicitly stays distinct from absent through isshowSpecified.
        /// </summary>
        private uint? _isshow;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"isshow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint isshow
        {
            get { return _isshow ?? default(uint); }
            set { _isshow = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isshowSpecified
        {
            get { return _isshow != null; }
            set { if (value == (_isshow == null)) _isshow = value ? this.isshow : (uint?)null; }
        }
        private bool ShouldSerializeisshow() { return isshowSpecified; }
        private void Resetisshow() { isshowSpecified = false; }
          
        private uint? _worldtips;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"worldtips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint worldtips
        {
            get { return _worldtips ?? default(uint); }
            set { _worldtips = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool worldtipsSpecified
        {
            get { return _worldtips != null; }
            set { if (value == (_worldtips == null)) _worldtips = value ? this.worldtips : (uint?)null; }
        }
        private bool ShouldSerializeworldtips() { return worldtipsSpecified; }
        private void Resetworldtips() { worldtipsSpecified = false; }
          
        private uint? _shownum;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"shownum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint shownum
        {
            get { return _shownum ?? default(uint); }
            set { _shownum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool shownumSpecified
        {
            get { return _shownum != null; }
            set { if (value == (_shownum == null)) _shownum = value ? this.shownum : (uint?)null; }
        }
        private bool ShouldSerializeshownum() { return shownumSpecified; }
        private void Resetshownum() { shownumSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds per-role turntable state: five unsigned counters or stamps, a list of
    /// TurntableItemData entries and one signed value, each optional and independently present.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBTurntableData")]
    public class DBTurntableData : global::ProtoBuf.IExtensible
    {
	    public DBTurntableData() {}
	    
	    /// <summary>
	    /// Reads as 0 when absent, so code comparing it against a current value sees an unset
	    /// record as 0 unless it checks lastrefreshtimeSpecified first.
	    /// </summary>
	    private uint? _lastrefreshtime;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"lastrefreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastrefreshtime
        {
            get { return _lastrefreshtime ?? default(uint); }
            set { _lastrefreshtime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastrefreshtimeSpecified
        {
            get { return _lastrefreshtime != null; }
            set { if (value == (_lastrefreshtime == null)) _lastrefreshtime = value ? this.lastrefreshtime : (uint?)null; }
        }
        private bool ShouldSerializelastrefreshtime() { return lastrefreshtimeSpecified; }
        private void Resetlastrefreshtime() { lastrefreshtimeSpecified = false; }
          
        private uint? _freetimes;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"freetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint freetimes
        {
            get { return _freetimes ?? default(uint); }
            set { _freetimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool freetimesSpecified
        {
            get { return _freetimes != null; }
            set { if (value == (_freetimes == null)) _freetimes = value ? this.freetimes : (uint?)null; }
        }
        private bool ShouldSerializefreetimes() { return freetimesSpecified; }
        private void Resetfreetimes() { freetimesSpecified = false; }
          
        /// <summary>
        /// drawtimes, lastresettimes and refreshtimes follow the same pattern. Incrementing through
        /// the property, as in drawtimes++, reads 0 when absent and then marks the field present.
        /// </summary>
        private uint? _drawtimes;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"drawtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint drawtimes
        {
            get { return _drawtimes ?? default(uint); }
            set { _drawtimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool drawtimesSpecified
        {
            get { return _drawtimes != null; }
            set { if (value == (_drawtimes == null)) _drawtimes = value ? this.drawtimes : (uint?)null; }
        }
        private bool ShouldSerializedrawtimes() { return drawtimesSpecified; }
        private void Resetdrawtimes() { drawtimesSpecified = false; }
          
        private uint? _lastresettimes;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"lastresettimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastresettimes
        {
            get { return _lastresettimes ?? default(uint); }
            set { _lastresettimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastresettimesSpecified
        {
            get { return _lastresettimes != null; }
            set { if (value == (_lastresettimes == null)) _lastresettimes = value ? this.lastresettimes : (uint?)null; }
        }
        private bool ShouldSerializelastresettimes() { return lastresettimesSpecified; }
        private void Resetlastresettimes() { lastresettimesSpecified = false; }
          
        private uint? _refreshtimes;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"refreshtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint refreshtimes
        {
            get { return _refreshtimes ?? default(uint); }
            set { _refreshtimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool refreshtimesSpecified
        {
            get { return _refreshtimes != null; }
            set { if (value == (_refreshtimes == null)) _refreshtimes = value ? this.refreshtimes : (uint?)null; }
        }
        private bool ShouldSerializerefreshtimes() { return refreshtimesSpecified; }
        private void Resetrefreshtimes() { refreshtimesSpecified = false; }
          
        /// <summary>
        /// The list instance is fixed for the object's lifetime. Deserializing appends
        /// TurntableItemData entries in wire order, each written as a separate length-delimited
        /// field 6 record.
        /// </summary>
        private readonly List<TurntableItemData> _item = new List<TurntableItemData>();
        [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TurntableItemData> item
        {
            get { return _item; }
        }
    
        private int? _bigPrizeValue;
        /// <summary>
        /// Unlike the uint counters, this can be negative. With TwosComplement, values from 0 to
        /// 127 take one byte, but any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"bigPrizeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bigPrizeValue
        {
            get { return _bigPrizeValue ?? default(int); }
            set { _bigPrizeValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bigPrizeValueSpecified
        {
            get { return _bigPrizeValue != null; }
            // Setting the flag to true on an absent value stores 0, so the field serializes as an
            // explicit 0 rather than being left out.
            set { if (value == (_bigPrizeValue == null)) _bigPrizeValue = value ? this.bigPrizeValue : (int?)null; }
        }
        private bool ShouldSerializebigPrizeValue() { return bigPrizeValueSpecified; }
        private void ResetbigPrizeValue() { bigPrizeValueSpecified = false; }
        
        /// <summary>
        /// Each message class keeps its own store of unrecognized fields, so unknown data inside
        /// item entries stays with those entries and not with the parent.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
