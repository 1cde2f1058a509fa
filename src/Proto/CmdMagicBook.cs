#pragma warning disable CS1591, CS0612
namespace Proto
{
  
    /// <summary>
    /// The contract Name is the message name used by protobuf-net, so renaming the C# class does
    /// not change it. Keep ProtoMember numbers fixed, because they are what goes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterLevelUpRes")]
    [global::System.Serializable]
    public class CmdMagicBookChapterLevelUpRes : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterLevelUpRes() {}

        /// <summary>
        /// A null value means the field was never set or was cleared. A serializer that honors
        /// ShouldSerializeinfoId writes nothing for it, and the getter below reports 0.
        /// </summary>
        private uint? _infoId;
        /// <summary>
        /// IsRequired = false together with the nullable field lets an absent field round-trip as
        /// absent. TwosComplement writes the value as a plain varint, which is the normal encoding
        /// for uint32.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint infoId
        {
            // Reading an unset field gives 0 but leaves it unset. Use infoIdSpecified, not a
            // comparison with 0, to tell the two cases apart.
            get { return _infoId ?? default(uint); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set 
            { 
                // The setter acts only when the requested state differs from the current one. From
                // unset, passing true stores this.infoId, which is 0, so an explicit zero gets
                // serialized. From a stored 5, passing false nulls the field. Passing true while a
                // value is set keeps that value.
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net calls this by its ShouldSerialize-plus-member-name pattern to decide
        /// whether field 1 is written. Renaming the property without renaming this method breaks
        /// that link.
        /// </summary>
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        /// <summary>
        /// Clears the field through the Specified setter, so the value reads as 0 again and is left
        /// out of the next serialization.
        /// </summary>
        private void ResetinfoId() { infoIdSpecified = false; }

        private uint? _bodyPos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bodyPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bodyPos
        {
            get { return _bodyPos ?? default(uint); }
            set { _bodyPos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bodyPosSpecified
        {
            get { return _bodyPos != null; }
            set 
            { 
                if (value == (_bodyPos == null))
                    _bodyPos = value ? this.bodyPos : (uint?)null;
            }
        }
        private bool ShouldSerializebodyPos() { return bodyPosSpecified; }
        private void ResetbodyPos() { bodyPosSpecified = false; }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject, only when protobuf-net asks with
        /// createIfMissing true. It holds unrecognized fields so they can be written back out when
        /// the message is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so the method can be reached only through
        /// an IExtensible reference. The ref argument lets the library create the object and store
        /// it in this instance's field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A chapter record with two optional fields, used as the element type of the decompose
    /// request's list.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChapterItem")]
    [global::System.Serializable]
    public class ChapterItem : global::ProtoBuf.IExtensible
    {
        public ChapterItem() {}

        private uint? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set 
            { 
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (uint?)null;
            }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }

        /// <summary>
        /// Pos keeps the same nullable and Specified pattern as infoId. Its wire name is Pos with a
        /// capital P, unlike the lowercase pos in the other messages here. Serializers that match
        /// by the Name string, such as JSON mappings, see that difference.
        /// </summary>
        private uint? _Pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Pos
        {
            get { return _Pos ?? default(uint); }
            set { _Pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool PosSpecified
        {
            get { return _Pos != null; }
            set 
            { 
                if (value == (_Pos == null))
                    _Pos = value ? this.Pos : (uint?)null;
            }
        }
        private bool ShouldSerializePos() { return PosSpecified; }
        private void ResetPos() { PosSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A request that sends its chapters as a repeated list of ChapterItem.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterDecomposeReq")]
    [global::System.Serializable]
    public class CmdMagicBookChapterDecomposeReq : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterDecomposeReq() {}
        
        /// <summary>
        /// The list is readonly and exposed only through a getter. Deserialization therefore adds
        /// items to this instance rather than replacing it, and merging into an existing request
        /// appends to what is already there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.ChapterItem> _info = new global::System.Collections.Generic.List<Proto.ChapterItem>();
        /// <summary>
        /// This list uses field number 3 while nothing in the class uses 1 or 2. The peer's schema
        /// must also use tag 3 for info, or the items are dropped into the extension object when
        /// read. An empty list writes no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.ChapterItem> info
        {
            get { return _info; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// This response has no members of its own, so it serializes to an empty payload unless
    /// extension data was kept. Its arrival is the only information it carries.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterDecomposeRes")]
    [global::System.Serializable]
    public class CmdMagicBookChapterDecomposeRes : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterDecomposeRes() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// ChapterItemBag is the element type of the three chapterbag lists below. Each of its four
    /// fields follows the same unset/explicit-value rule as the other optional scalars.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChapterItemBag")]
    [global::System.Serializable]
    public class ChapterItemBag : global::ProtoBuf.IExtensible
    {
        public ChapterItemBag() {}

        /// <summary>
        /// infoId is a signed int here, while ChapterItem and MailItem use uint. With
        /// TwosComplement a negative value is written as a ten-byte varint, and a value above
        /// int.MaxValue from a uint-typed peer will not fit.
        /// </summary>
        private int? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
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
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (int?)null;
            }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }

        /// <summary>
        /// count can be explicitly 0, for example when sent by setting countSpecified = true on a
        /// fresh item. That is different from leaving count absent, though both read back as 0.
        /// </summary>
        private uint? _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint count
        {
            get { return _count ?? default(uint); }
            set { _count = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countSpecified
        {
            get { return _count != null; }
            set 
            { 
                if (value == (_count == null))
                    _count = value ? this.count : (uint?)null;
            }
        }
        private bool ShouldSerializecount() { return countSpecified; }
        private void Resetcount() { countSpecified = false; }

        /// <summary>
        /// bool? uses the same rule. Setting bound = false makes boundSpecified true, so field 3 is
        /// written as false instead of being omitted.
        /// </summary>
        private bool? _bound;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bound
        {
            get { return _bound ?? default(bool); }
            set { _bound = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool boundSpecified
        {
            get { return _bound != null; }
            set 
            { 
                if (value == (_bound == null))
                    _bound = value ? this.bound : (bool?)null;
            }
        }
        private bool ShouldSerializebound() { return boundSpecified; }
        private void Resetbound() { boundSpecified = false; }

        /// <summary>
        /// pos is field 4 here, while other messages in this file number their pos fields
        /// differently. Only the field number in each contract matters for decoding.
        /// </summary>
        private uint? _pos;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set 
            { 
                if (value == (_pos == null))
                    _pos = value ? this.pos : (uint?)null;
            }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A notification that carries a list of bag items in field 1 and has no request or response
    /// fields.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterBagNtf")]
    [global::System.Serializable]
    public class CmdMagicBookChapterBagNtf : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterBagNtf() {}
        
        /// <summary>
        /// The list has the same read-only shape as the update notification and the sort response.
        /// All three encode a list of ChapterItemBag under field 1, so their bytes are
        /// interchangeable. The contract Name alone decides which type a reader deserializes into.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.ChapterItemBag> _chapterbag = new global::System.Collections.Generic.List<Proto.ChapterItemBag>();
        [global::ProtoBuf.ProtoMember(1, Name=@"chapterbag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.ChapterItemBag> chapterbag
        {
            get { return _chapterbag; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The class name and contract Name use "MagicBoo" without the "k". The message must keep that
    /// exact spelling to match whatever the other side declares.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBooChapterBagUpdateNtf")]
    [global::System.Serializable]
    public class CmdMagicBooChapterBagUpdateNtf : global::ProtoBuf.IExtensible
    {
        public CmdMagicBooChapterBagUpdateNtf() {}
        
        private readonly global::System.Collections.Generic.List<Proto.ChapterItemBag> _chapterbag = new global::System.Collections.Generic.List<Proto.ChapterItemBag>();
        [global::ProtoBuf.ProtoMember(1, Name=@"chapterbag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.ChapterItemBag> chapterbag
        {
            get { return _chapterbag; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// An empty request: serializing it produces no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookSortChapterBagReq")]
    [global::System.Serializable]
    public class CmdMagicBookSortChapterBagReq : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookSortChapterBagReq() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns the bag items as a repeated field 1. After deserialization the list holds them in
    /// wire order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookSortChapterBagRes")]
    [global::System.Serializable]
    public class CmdMagicBookSortChapterBagRes : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookSortChapterBagRes() {}
        
        /// <summary>
        /// Because the list is created with the instance and can't be reassigned, a caller that
        /// reuses one response object must clear the list before filling or deserializing into it
        /// again.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.ChapterItemBag> _chapterbag = new global::System.Collections.Generic.List<Proto.ChapterItemBag>();
        [global::ProtoBuf.ProtoMember(1, Name=@"chapterbag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.ChapterItemBag> chapterbag
        {
            get { return _chapterbag; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A request with two optional uint fields, pos and type. Either can be left unset, so a
    /// receiver that checks posSpecified and typeSpecified can tell an omitted field from an
    /// explicit 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterEnchantReq")]
    [global::System.Serializable]
    public class CmdMagicBookChapterEnchantReq : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterEnchantReq() {}
        
        private uint? _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set 
            { 
                if (value == (_pos == null))
                    _pos = value ? this.pos : (uint?)null;
            }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        /// <summary>
        /// type is stored as uint? like pos. Assigning any value, including 0, marks it as
        /// specified for serialization.
        /// </summary>
        private uint? _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type ?? default(uint); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            set 
            { 
                if (value == (_type == null))
                    _type = value ? this.type : (uint?)null;
            }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A response holding one nested ChapterEnchantUnit message in field 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterEnchantRes")]
    [global::System.Serializable]
    public class CmdMagicBookChapterEnchantRes : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterEnchantRes() {}

        /// <summary>
        /// The setter stores the reference it is given, so later changes to that object show up in
        /// this response and in what it serializes.
        /// </summary>
        private Proto.ChapterEnchantUnit _enchant;
        /// <summary>
        /// DefaultValue(null) marks null as the default. When enchant is null, protobuf-net writes
        /// nothing for field 1, and reading a message without field 1 leaves the property null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enchant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ChapterEnchantUnit enchant
        {
            get { return _enchant; }
            set { _enchant = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A request with only an optional pos in field 1. An unset pos and an explicit 0 stay distinct
    /// on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterSaveAttrReq")]
    [global::System.Serializable]
    public class CmdMagicBookChapterSaveAttrReq : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterSaveAttrReq() {}
        
        private uint? _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set 
            { 
                if (value == (_pos == null))
                    _pos = value ? this.pos : (uint?)null;
            }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same shape as CmdMagicBookChapterEnchantRes, with one nullable nested enchant
    /// message in field 1. The two responses encode identically, so only the contract Name
    /// separates them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CmdMagicBookChapterSaveAttrRes")]
    [global::System.Serializable]
    public class CmdMagicBookChapterSaveAttrRes : global::ProtoBuf.IExtensible
    {
        public CmdMagicBookChapterSaveAttrRes() {}

        private Proto.ChapterEnchantUnit _enchant;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enchant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ChapterEnchantUnit enchant
        {
            get { return _enchant; }
            set { _enchant = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// MailItem has the same three-optional-field shape as ChapterItemBag without pos. Here the
    /// flag is named bind instead of bound, and infoId is unsigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MailItem")]
    [global::System.Serializable]
    public class MailItem : global::ProtoBuf.IExtensible
    {
        public MailItem() {}

        private uint? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set 
            { 
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (uint?)null;
            }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }

        private uint? _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set 
            { 
                if (value == (_num == null))
                    _num = value ? this.num : (uint?)null;
            }
        }
        private bool ShouldSerializenum() { return numSpecified; }
        private void Resetnum() { numSpecified = false; }

        /// <summary>
        /// As with bound, assigning false still makes bindSpecified true and sends field 3. To
        /// leave it out, set bindSpecified = false or call Resetbind.
        /// </summary>
        private bool? _bind;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bind
        {
            get { return _bind ?? default(bool); }
            set { _bind = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bindSpecified
        {
            get { return _bind != null; }
            set 
            { 
                if (value == (_bind == null))
                    _bind = value ? this.bind : (bool?)null;
            }
        }
        private bool ShouldSerializebind() { return bindSpecified; }
        private void Resetbind() { bindSpecified = false; }

        /// <summary>
        /// Each message instance has its own extension object, so unrecognized fields read into one
        /// MailItem never appear when another is serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612
