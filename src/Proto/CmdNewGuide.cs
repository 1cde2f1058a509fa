#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    /// <summary>
    /// Pairs an item id with an amount, both optional varint fields at tags 1 and 2. Inside
    /// prizeItemInfoList it is written as a length-prefixed nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuideItemInfo")]
    public class GuideItemInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the field was never set or was reset. The public getter hides this by
        /// returning 0, so read itemIdSpecified to tell an absent field from a zero.
        /// </summary>
        private uint? _itemId;
        /// <summary>
        /// TwosComplement on a uint gives a plain base-128 varint, so 300 is written as the two
        /// bytes 0xAC 0x02, and values below 128 take one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint itemId
        {
            get { return _itemId ?? default(uint); }
            // Any assignment, including 0, marks the field as present. A zero assigned here is
            // written to the wire, while an itemId that was never set is left out.
            set { _itemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified
        {
            get { return _itemId != null; }
            // Acts only when the flag would change. Setting it true on an unset field stores the
            // getter's default of 0, so the field is then written as zero. Setting it false on a
            // set field clears it to null. Setting it true on a field already holding 7 leaves 7
            // in place.
            set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net checks this before writing tag 1 and skips the field entirely when it
        /// returns false.
        /// </summary>
        private bool ShouldSerializeitemId() => itemIdSpecified;
        /// <summary>
        /// Goes back to the absent state through the Specified setter rather than by storing 0.
        /// </summary>
        private void ResetitemId() => itemIdSpecified = false;

        private uint? _itemAmount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint itemAmount
        {
            get { return _itemAmount ?? default(uint); }
            set { _itemAmount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemAmountSpecified
        {
            get { return _itemAmount != null; }
            set { if (value == (_itemAmount == null)) _itemAmount = value ? this.itemAmount : (uint?)null; }
        }
        private bool ShouldSerializeitemAmount() => itemAmountSpecified;
        private void ResetitemAmount() => itemAmountSpecified = false;
        /// <summary>
        /// Holds any wire fields this contract does not declare, so they can be carried along when
        /// the message is written again. It is created lazily and only when createIfMissing is
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no fields, so its serialized body is empty; only the message type carries the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishedGuideReq")]
    public class CmdNewGuideFinishedGuideReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishedGuideRes")]
    public class CmdNewGuideFinishedGuideRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so guideList is never null. Deserialization adds entries
        /// to this same instance, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _guideList = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// No IsPacked option is set, so each entry goes out as its own tag-1 varint. Order and
        /// duplicates are kept as they stand in the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"guideList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> guideList
        {
            get { return _guideList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries one optional guide id at tag 1. If guideId is left unset the field is omitted, and a
    /// reader then sees 0 with guideIdSpecified false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishGuideReq")]
    public class CmdNewGuideFinishGuideReq : global::ProtoBuf.IExtensible
    {
        private uint? _guideId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guideId
        {
            get { return _guideId ?? default(uint); }
            set { _guideId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guideIdSpecified
        {
            get { return _guideId != null; }
            set { if (value == (_guideId == null)) _guideId = value ? this.guideId : (uint?)null; }
        }
        private bool ShouldSerializeguideId() => guideIdSpecified;
        private void ResetguideId() => guideIdSpecified = false;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same single-field layout as CmdNewGuideFinishGuideReq, so the two bodies are
    /// byte-identical for the same id. Only the message type tells them apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishGuideSucRes")]
    public class CmdNewGuideFinishGuideSucRes : global::ProtoBuf.IExtensible
    {
        private uint? _guideId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guideId
        {
            get { return _guideId ?? default(uint); }
            set { _guideId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guideIdSpecified
        {
            get { return _guideId != null; }
            set { if (value == (_guideId == null)) _guideId = value ? this.guideId : (uint?)null; }
        }
        private bool ShouldSerializeguideId() => guideIdSpecified;
        private void ResetguideId() => guideIdSpecified = false;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no fields, so it serializes to an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishedAimGuideReq")]
    public class CmdNewGuideFinishedAimGuideReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Combines an optional scalar at tag 1 with a repeated list at tag 2. The two are read
    /// independently, so lastAimGuideIdSpecified can be false while aimGuideList still has entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishedAimGuideRes")]
    public class CmdNewGuideFinishedAimGuideRes : global::ProtoBuf.IExtensible
    {
        private uint? _lastAimGuideId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"lastAimGuideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastAimGuideId
        {
            get { return _lastAimGuideId ?? default(uint); }
            set { _lastAimGuideId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastAimGuideIdSpecified
        {
            get { return _lastAimGuideId != null; }
            set { if (value == (_lastAimGuideId == null)) _lastAimGuideId = value ? this.lastAimGuideId : (uint?)null; }
        }
        private bool ShouldSerializelastAimGuideId() => lastAimGuideIdSpecified;
        private void ResetlastAimGuideId() => lastAimGuideIdSpecified = false;

        /// <summary>
        /// Never null and filled in place on read. An empty list adds no bytes to the output.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _aimGuideList = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(2, Name = @"aimGuideList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> aimGuideList
        {
            get { return _aimGuideList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends one optional aim guide id at tag 1. If it is left unset the body is empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishAimGuideReq")]
    public class CmdNewGuideFinishAimGuideReq : global::ProtoBuf.IExtensible
    {
        private uint? _aimGuideId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"aimGuideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint aimGuideId
        {
            get { return _aimGuideId ?? default(uint); }
            set { _aimGuideId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool aimGuideIdSpecified
        {
            get { return _aimGuideId != null; }
            set { if (value == (_aimGuideId == null)) _aimGuideId = value ? this.aimGuideId : (uint?)null; }
        }
        private bool ShouldSerializeaimGuideId() => aimGuideIdSpecified;
        private void ResetaimGuideId() => aimGuideIdSpecified = false;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Returns the id at tag 1 and zero or more nested GuideItemInfo entries at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdNewGuideFinishAimGuideSucRes")]
    public class CmdNewGuideFinishAimGuideSucRes : global::ProtoBuf.IExtensible
    {
        private uint? _aimGuideId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"aimGuideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint aimGuideId
        {
            get { return _aimGuideId ?? default(uint); }
            set { _aimGuideId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool aimGuideIdSpecified
        {
            get { return _aimGuideId != null; }
            set { if (value == (_aimGuideId == null)) _aimGuideId = value ? this.aimGuideId : (uint?)null; }
        }
        private bool ShouldSerializeaimGuideId() => aimGuideIdSpecified;
        private void ResetaimGuideId() => aimGuideIdSpecified = false;

        /// <summary>
        /// Each element is written as its own length-prefixed GuideItemInfo at tag 2. Fields left
        /// unset inside an element are omitted there, so an entry with neither field set is encoded
        /// as an empty nested message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GuideItemInfo> _prizeItemInfoList = new global::System.Collections.Generic.List<GuideItemInfo>();
        /// <summary>
        /// For a message element type, Default selects length-delimited nested encoding rather than
        /// a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"prizeItemInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GuideItemInfo> prizeItemInfoList
        {
            get { return _prizeItemInfoList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
