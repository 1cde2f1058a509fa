/*
 * Defines the protobuf-net request and response contracts for gem unequipping, mapping each
 * property to a numbered wire field. Optional scalars keep a nullable backing field so an unset
 * value and an explicit zero stay distinct. Getters hide this by returning zero, while the
 * Specified property and the ShouldSerialize and Reset methods expose and control presence for the
 * serializer. The response adds a repeated field held in a getter-only list that deserialization
 * fills in place.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemGemUnEquipReq")]
    public class CmdItemGemUnEquipReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the field was absent on the wire or never assigned; assigning bodyPos = 0
        /// makes it non-null, so the zero is then written.
        /// </summary>
        private uint? _bodyPos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bodyPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
                // Acts only when the requested state differs from the current one: true on an
                // unset field stores 0, false on a set field clears it, and any other call does
                // nothing.
                if (value == (_bodyPos == null))
                    _bodyPos = value ? this.bodyPos : (uint?) null;
            }
        }
        /// <summary>
        /// protobuf-net finds these by name to decide whether to write field 1 and to clear it, so
        /// renaming them changes serialization.
        /// </summary>
        private bool ShouldSerializebodyPos() => bodyPosSpecified;
        private void ResetbodyPos() => bodyPosSpecified = false;

        private uint? _gemInfoId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"gemInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gemInfoId
        {
            get { return _gemInfoId ?? default(uint); }
            set { _gemInfoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gemInfoIdSpecified
        {
            get { return _gemInfoId != null; }
            set
            {
                if (value == (_gemInfoId == null))
                    _gemInfoId = value ? this.gemInfoId : (uint?) null;
            }
        }
        private bool ShouldSerializegemInfoId() => gemInfoIdSpecified;
        private void ResetgemInfoId() => gemInfoIdSpecified = false;

        /// <summary>
        /// Holds fields with numbers not declared here, so they are written back unchanged when the
        /// message is re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdItemGemUnEquipRes")]
    public class CmdItemGemUnEquipRes : global::ProtoBuf.IExtensible
    {
        private uint? _bodyPos;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"bodyPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bodyPos
        {
            get { return _bodyPos ?? default(uint); }
            set { _bodyPos = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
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
        private bool ShouldSerializebodyPos() => bodyPosSpecified;
        private void ResetbodyPos() => bodyPosSpecified = false;

        /// <summary>
        /// Never null and has no setter: reads append into this list, and an empty list writes
        /// nothing for field 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _itemInfoId = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"itemInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> itemInfoId
        {
            get { return _itemInfoId; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
