/*
 * Declares request and response contracts for listing, updating, batch-claiming, single-claiming
 * and sorting entries of a temporary bag. The list response, the update notification and the sort
 * response each carry a repeated TempItemBag field 1, which deserialization fills into a
 * getter-only list. The single-item request carries an optional infoId and pos. The remaining
 * requests and responses declare no fields at all, so they serialize to zero bytes unless the
 * extension object holds unknown fields, and their meaning lies wholly in which type is sent.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagListReq")]
    public class CmdItemTempBagListReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty request: its only state is the extension object, which stays null unless the
        /// serializer meets unknown fields or asks to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagListRes")]
    public class CmdItemTempBagListRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each TempItemBag is written as a length-delimited nested message under field 1. On read,
        /// entries are appended, so deserializing into an existing instance keeps the earlier
        /// items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.TempItemBag> _TempBag = new global::System.Collections.Generic.List<Proto.TempItemBag>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"TempBag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.TempItemBag> TempBag
        {
            get { return _TempBag; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// 临时背包数据更新
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagNtf")]
    public class CmdItemTempBagNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same element type and field number as CmdItemTempBagListRes, so the two messages are
        /// identical on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.TempItemBag> _TempBag = new global::System.Collections.Generic.List<Proto.TempItemBag>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"TempBag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.TempItemBag> TempBag
        {
            get { return _TempBag; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// 临时背包批量领取道具
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagBatchItemReq")]
    public class CmdItemTempBagBatchItemReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries no fields, so a serialized instance is empty.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagBatchItemRes")]
    public class CmdItemTempBagBatchItemRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields; only its type distinguishes it from the other empty messages.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// 临时背包 单个道具请求
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagSingleItemReq")]
    public class CmdItemTempBagSingleItemReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// infoId and pos are signed here, unlike the unsigned pos of TempItemBag; a negative value
        /// written with TwosComplement takes ten bytes.
        /// </summary>
        private int? _infoId;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
                // Turning infoIdSpecified on when unset stores 0, so field 1 is sent as 0; turning
                // it off clears the value; a call matching the current state does nothing.
                if (value == (_infoId == null))
                    _infoId = value ? this.infoId : (int?)null;
            }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;

        /// <summary>
        /// pos is field 2; an absent pos reads as 0, so posSpecified is the only way to tell an
        /// unsent position from position 0.
        /// </summary>
        private int? _pos;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos ?? default(int); }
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
                    _pos = value ? this.pos : (int?)null;
            }
        }
        private bool ShouldSerializepos() => posSpecified;
        private void Resetpos() => posSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagSingleItemRes")]
    public class CmdItemTempBagSingleItemRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields, so its wire form is empty apart from preserved unknown fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// 临时背包道具排序
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagSortItemReq")]
    public class CmdItemTempBagSortItemReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields; CmdItemTempBagSortItemRes below is the type that carries a TempBag
        /// list.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemTempBagSortItemRes")]
    public class CmdItemTempBagSortItemRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only and never null; an empty result writes nothing for field 1 and reads back as
        /// an empty list rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.TempItemBag> _TempBag = new global::System.Collections.Generic.List<Proto.TempItemBag>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"TempBag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.TempItemBag> TempBag
        {
            get { return _TempBag; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
