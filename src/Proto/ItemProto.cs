/*
 * Message contracts for protobuf-net covering an item bag exchange: a bag listing with capacity
 * values, pushed item updates, remove and use requests with their replies, the equipped-item list,
 * and an equip command. Each optional scalar sits in a nullable backing field, where null means
 * the field is not on the wire. The public property reads 0 or false in that case, and any
 * assignment marks the field present. The paired Specified property, ShouldSerialize method and
 * Reset method all read or clear that same nullable field. Repeated fields are read-only lists
 * filled in place, and each class keeps an extension object so that fields with tags it does not
 * declare survive a read and re-write.
 */
namespace Proto {
    
    
    /// <summary>物品列表</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemListRes")]
    public partial class CmdItemListRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Null means the sender omitted the field, which is different from an explicit 0; only
        /// bagSizeSpecified can tell the two apart, because the getter hides the null.
        /// </summary>
        private uint? _bagSize;
        private uint? _maxBagSize;
        private uint? _addBagSizeCount;
        /// <summary>
        /// Readonly and created with the instance, so item is never null and an empty bag is an
        /// empty list rather than a missing one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
        /// <summary>
        /// Field 1 is encoded as a plain varint, so bagSize = 100 is written as the key byte 0x08
        /// ((1 &lt;&lt; 3) | 0) followed by the single byte 0x64.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bagSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bagSize {
            // An absent field reads as 0 here, so code that needs to reject a missing value must
            // check bagSizeSpecified instead of comparing with 0.
            get { return _bagSize ?? default(uint); }
            // Any assignment, including 0, makes the field present, so it will then be serialized.
            set { _bagSize = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bagSizeSpecified {
            get { return _bagSize != null; }
            // The guard acts only when the requested state differs from the current one. Setting
            // true while absent stores the current getter value, 0, so the field becomes present
            // with 0. Setting true while present with 7 changes nothing. Setting false while
            // present with 7 clears it back to null.
            set { if (value == (_bagSize==null)) _bagSize = value ? this.bagSize : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name pattern and writes the member only when it
        /// returns true, so renaming the property or this method changes what goes on the wire.
        /// </summary>
        private bool ShouldSerializebagSize() { return bagSizeSpecified; }
        /// <summary>
        /// Follows the ComponentModel Reset naming pattern; it clears presence, after which the
        /// getter falls back to 0.
        /// </summary>
        private void ResetbagSize() { bagSizeSpecified = false; }
        
        /// <summary>
        /// Repeated message field: each Item is written as its own length-delimited entry, key byte
        /// 0x12 ((2 &lt;&lt; 3) | 2), then a length, then the item's bytes, in list order; reading
        /// into an existing instance appends to the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> item {
            // No setter exists, so callers replace contents with Clear and Add rather than by
            // assigning a new list.
            get { return _item; }
        }
        
        /// <summary>
        /// Tag 3 is declared after tag 2, but the wire layout follows the tag numbers, not
        /// declaration order; changing a tag number breaks compatibility with whatever peer reads
        /// or writes this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxBagSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxBagSize {
            get { return _maxBagSize ?? default(uint); }
            set { _maxBagSize = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxBagSizeSpecified {
            get { return _maxBagSize != null; }
            set { if (value == (_maxBagSize==null)) _maxBagSize = value ? this.maxBagSize : (uint?)null; }
        }
        private bool ShouldSerializemaxBagSize() { return maxBagSizeSpecified; }
        private void ResetmaxBagSize() { maxBagSizeSpecified = false; }
        
        /// <summary>
        /// Field 4 follows the same presence rules as bagSize: an omitted count reads as 0 and is
        /// told apart only through addBagSizeCountSpecified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addBagSizeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint addBagSizeCount {
            get { return _addBagSizeCount ?? default(uint); }
            set { _addBagSizeCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool addBagSizeCountSpecified {
            get { return _addBagSizeCount != null; }
            set { if (value == (_addBagSizeCount==null)) _addBagSizeCount = value ? this.addBagSizeCount : (uint?)null; }
        }
        private bool ShouldSerializeaddBagSizeCount() { return addBagSizeCountSpecified; }
        private void ResetaddBagSizeCount() { addBagSizeCountSpecified = false; }
        
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so they can be
        /// written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference; with createIfMissing false, no extension storage is created when none exists
        /// yet.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>推送物品更新</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemUpdateNtf")]
    public partial class CmdItemUpdateNtf : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Three optional flags and codes are stored alongside the item list; each one is null
        /// until it is assigned or read from the wire.
        /// </summary>
        private bool? _newGet;
        private uint? _actionReason;
        private bool? _sysTipNtf;
        private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
        /// <summary>
        /// Tag numbers are scoped to each message, so item is field 1 here even though the bag
        /// listing uses field 2 for its item list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> item {
            get { return _item; }
        }
        
        /// <summary>
        /// Booleans travel as a varint of 0 or 1; an omitted newGet reads as false exactly like a
        /// sent false, so use newGetSpecified when the difference matters.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool newGet {
            get { return _newGet ?? default(bool); }
            set { _newGet = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool newGetSpecified {
            get { return _newGet != null; }
            // Turning newGetSpecified on while the field is absent stores false as an explicit
            // value, because the getter returns false for null.
            set { if (value == (_newGet==null)) _newGet = value ? this.newGet : (bool?)null; }
        }
        private bool ShouldSerializenewGet() { return newGetSpecified; }
        private void ResetnewGet() { newGetSpecified = false; }
        
        /// <summary>
        /// A varint uint; a sent 0 and an omitted value both read as 0 through this getter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"actionReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actionReason {
            get { return _actionReason ?? default(uint); }
            set { _actionReason = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool actionReasonSpecified {
            get { return _actionReason != null; }
            set { if (value == (_actionReason==null)) _actionReason = value ? this.actionReason : (uint?)null; }
        }
        private bool ShouldSerializeactionReason() { return actionReasonSpecified; }
        private void ResetactionReason() { actionReasonSpecified = false; }
        
        /// <summary>
        /// Field 4 is a second optional flag with the same null-as-false rule as newGet.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sysTipNtf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool sysTipNtf {
            get { return _sysTipNtf ?? default(bool); }
            set { _sysTipNtf = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sysTipNtfSpecified {
            get { return _sysTipNtf != null; }
            set { if (value == (_sysTipNtf==null)) _sysTipNtf = value ? this.sysTipNtf : (bool?)null; }
        }
        private bool ShouldSerializesysTipNtf() { return sysTipNtfSpecified; }
        private void ResetsysTipNtf() { sysTipNtfSpecified = false; }
        
        /// <summary>
        /// Unknown-field storage for this message; it stays null until extension data is read or
        /// requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>物品移除:从背包丢弃指定物品,不包含角色身上装备的物品</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemRemoveReq")]
    public partial class CmdItemRemoveReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// ulong ids can use the full 64-bit range; a varint of the largest value,
        /// 18446744073709551615, takes 10 bytes on the wire.
        /// </summary>
        private ulong? _itemId;
        private uint? _pos;
        /// <summary>
        /// Field 1; an itemId of 300 is encoded as key 0x08 followed by the two bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong itemId {
            get { return _itemId ?? default(ulong); }
            set { _itemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified {
            get { return _itemId != null; }
            set { if (value == (_itemId==null)) _itemId = value ? this.itemId : (ulong?)null; }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }
        
        /// <summary>
        /// pos is an independent optional field; nothing in this class requires itemId and pos to
        /// be set together or exclusively.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified {
            get { return _pos != null; }
            // The same transition rule as the other Specified setters: switching it on while
            // absent makes pos present with value 0.
            set { if (value == (_pos==null)) _pos = value ? this.pos : (uint?)null; }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }
        
        /// <summary>
        /// Unknown-field storage, used the same way as in the other messages.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>物品移除:从背包丢弃指定物品,不包含角色身上装备的物品</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemRemoveRes")]
    public partial class CmdItemRemoveRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The message declares no fields, so an instance with no extension data serializes to zero
        /// bytes; any unknown fields received are still kept here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>请求使用物品</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemUseReq")]
    public partial class CmdItemUseReq : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Five optional values, each with its own null presence state; an instance with none
        /// assigned serializes to an empty message.
        /// </summary>
        private ulong? _itemId;
        private uint? _pos;
        private uint? _count;
        private uint? _petId;
        private uint? _horseId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong itemId {
            get { return _itemId ?? default(ulong); }
            set { _itemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified {
            get { return _itemId != null; }
            set { if (value == (_itemId==null)) _itemId = value ? this.itemId : (ulong?)null; }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified {
            get { return _pos != null; }
            set { if (value == (_pos==null)) _pos = value ? this.pos : (uint?)null; }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }
        
        /// <summary>
        /// An omitted count reads as 0; this class applies no range check, so any uint from 0 to
        /// 4294967295 can be sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count {
            get { return _count ?? default(uint); }
            set { _count = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countSpecified {
            get { return _count != null; }
            set { if (value == (_count==null)) _count = value ? this.count : (uint?)null; }
        }
        private bool ShouldSerializecount() { return countSpecified; }
        private void Resetcount() { countSpecified = false; }
        
        /// <summary>
        /// petId and horseId are separate optional fields; this class lets both, one, or neither be
        /// present at once.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint petId {
            get { return _petId ?? default(uint); }
            set { _petId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool petIdSpecified {
            get { return _petId != null; }
            set { if (value == (_petId==null)) _petId = value ? this.petId : (uint?)null; }
        }
        private bool ShouldSerializepetId() { return petIdSpecified; }
        private void ResetpetId() { petIdSpecified = false; }
        
        /// <summary>
        /// Field 5, the highest tag in this message; a new field needs an unused number to stay
        /// readable by existing peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"horseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint horseId {
            get { return _horseId ?? default(uint); }
            set { _horseId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool horseIdSpecified {
            get { return _horseId != null; }
            set { if (value == (_horseId==null)) _horseId = value ? this.horseId : (uint?)null; }
        }
        private bool ShouldSerializehorseId() { return horseIdSpecified; }
        private void ResethorseId() { horseIdSpecified = false; }
        
        /// <summary>
        /// Unknown-field storage for the use request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>表示使用物品完成</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemUseRes")]
    public partial class CmdItemUseRes : global::ProtoBuf.IExtensible {
        private ulong? _itemId;
        /// <summary>
        /// Unlike the other numeric fields here, infoId is signed.
        /// </summary>
        private int? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong itemId {
            get { return _itemId ?? default(ulong); }
            set { _itemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified {
            get { return _itemId != null; }
            set { if (value == (_itemId==null)) _itemId = value ? this.itemId : (ulong?)null; }
        }
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }
        
        /// <summary>
        /// TwosComplement on a signed int is plain varint without zigzag, so -1 is written as 10
        /// bytes while 1 takes one byte; negative values are legal but costly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId {
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified {
            get { return _infoId != null; }
            // Clearing infoIdSpecified while present drops the value entirely, so a later read of
            // infoId returns 0.
            set { if (value == (_infoId==null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }
        
        /// <summary>
        /// Unknown-field storage for the use reply.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>所有装备数据</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemBodyList")]
    public partial class CmdItemBodyList : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Repeated field created with the instance, so bodyPosData is never null; entries keep the
        /// order in which they were added or read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BodyPositionData> _bodyPosData = new global::System.Collections.Generic.List<BodyPositionData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"bodyPosData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BodyPositionData> bodyPosData {
            get { return _bodyPosData; }
        }
        
        /// <summary>
        /// Message-typed fields use null itself to mean absent, so there is no Specified companion;
        /// a null occEquip1 is simply not written.
        /// </summary>
        private BodyEquipData _occEquip1;
        /// <summary>
        /// DefaultValue(null) marks null as the default, matching the rule that a null member is
        /// not emitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"occEquip1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BodyEquipData occEquip1 {
            get { return _occEquip1; }
            set { _occEquip1 = value; }
        }
        /// <summary>
        /// Field 3 has the same null-means-absent rule as occEquip1, and the two are set
        /// independently of each other.
        /// </summary>
        private BodyEquipData _occEquip2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"occEquip2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BodyEquipData occEquip2 {
            get { return _occEquip2; }
            set { _occEquip2 = value; }
        }
        /// <summary>
        /// Unknown-field storage for the equipped list.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>装备/在背包中替换</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemEquip")]
    public partial class CmdItemEquip : global::ProtoBuf.IExtensible {
        private uint? _bagPos;
        private uint? _bodyPos;
        private uint? _occ;
        private bool? _autoRecover;
        /// <summary>
        /// bagPos and bodyPos are separate optional values; a missing one reads as 0, which is
        /// indistinguishable from slot 0 without the Specified check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bagPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bagPos {
            get { return _bagPos ?? default(uint); }
            set { _bagPos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bagPosSpecified {
            get { return _bagPos != null; }
            set { if (value == (_bagPos==null)) _bagPos = value ? this.bagPos : (uint?)null; }
        }
        private bool ShouldSerializebagPos() { return bagPosSpecified; }
        private void ResetbagPos() { bagPosSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bodyPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bodyPos {
            get { return _bodyPos ?? default(uint); }
            set { _bodyPos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bodyPosSpecified {
            get { return _bodyPos != null; }
            set { if (value == (_bodyPos==null)) _bodyPos = value ? this.bodyPos : (uint?)null; }
        }
        private bool ShouldSerializebodyPos() { return bodyPosSpecified; }
        private void ResetbodyPos() { bodyPosSpecified = false; }
        
        /// <summary>
        /// Field 3 is a uint varint with the same null presence rule as the two positions above it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"occ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint occ {
            get { return _occ ?? default(uint); }
            set { _occ = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool occSpecified {
            get { return _occ != null; }
            set { if (value == (_occ==null)) _occ = value ? this.occ : (uint?)null; }
        }
        private bool ShouldSerializeocc() { return occSpecified; }
        private void Resetocc() { occSpecified = false; }
        
        /// <summary>
        /// An optional flag where an omitted value and false read the same through this getter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"autoRecover", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool autoRecover {
            get { return _autoRecover ?? default(bool); }
            set { _autoRecover = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool autoRecoverSpecified {
            get { return _autoRecover != null; }
            // Turning this on while absent records an explicit false, which is then serialized.
            set { if (value == (_autoRecover==null)) _autoRecover = value ? this.autoRecover : (bool?)null; }
        }
        private bool ShouldSerializeautoRecover() { return autoRecoverSpecified; }
        private void ResetautoRecover() { autoRecoverSpecified = false; }
        
        /// <summary>
        /// Unknown-field storage for the equip command, created lazily through GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
