/*
 * Stores a role's fashion and charm state as a protobuf-net message. It has three repeated lists
 * of unsigned ids and times, a repeated list of condition ids, and four optional unsigned scalars.
 * The lists are created with the object and exposed get-only, so deserialization fills them in
 * place and callers edit them rather than replace them. The scalars use nullable backing fields,
 * so unset values are omitted on write and read back as 0. Unknown fields are kept in the
 * extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{

    [Serializable, ProtoContract(Name=@"RoleFashionData")]
    public class RoleFashionData : ProtoBuf.IExtensible
    {
        public RoleFashionData() {}

        /// <summary>
        /// The three lists at tags 1 to 3 are separate repeated fields; nothing in this class keeps
        /// their lengths equal or pairs their elements.
        /// </summary>
        private readonly List<uint> _fashionid = new List<uint>();
        /// <summary>
        /// No IsPacked is set, so each element is written with its own tag, and an empty list
        /// writes nothing at all.
        /// </summary>
        [ProtoMember(1, Name=@"fashionid", DataFormat = DataFormat.TwosComplement)]
        public List<uint> fashionid
        {
            // Never null; deserializing into an existing instance appends to whatever the list
            // already holds rather than replacing it.
            get { return _fashionid; }
        }

        private readonly List<uint> _expireTime = new List<uint>();
        [ProtoMember(2, Name=@"expireTime", DataFormat = DataFormat.TwosComplement)]
        public List<uint> expireTime
        {
            get { return _expireTime; }
        }

        private readonly List<uint> _cfgId = new List<uint>();
        [ProtoMember(3, Name=@"cfgId", DataFormat = DataFormat.TwosComplement)]
        public List<uint> cfgId
        {
            get { return _cfgId; }
        }

        private uint? _charmid;
        [ProtoMember(4, IsRequired = false, Name=@"charmid", DataFormat = DataFormat.TwosComplement)]
        public uint charmid
        {
            get { return _charmid ?? default(uint); }
            set { _charmid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool charmidSpecified
        {
            get { return _charmid != null; }
            // Setting true on an unset charm id records 0 as a real value, which is then written;
            // setting false clears it.
            set { if (value == (_charmid == null)) _charmid = value ? this.charmid : (uint?)null; }
        }
        private bool ShouldSerializecharmid() { return charmidSpecified; }
        private void Resetcharmid() { charmidSpecified = false; }

        private uint? _charmvalue;
        [ProtoMember(5, IsRequired = false, Name=@"charmvalue", DataFormat = DataFormat.TwosComplement)]
        public uint charmvalue
        {
            get { return _charmvalue ?? default(uint); }
            set { _charmvalue = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool charmvalueSpecified
        {
            get { return _charmvalue != null; }
            set { if (value == (_charmvalue == null)) _charmvalue = value ? this.charmvalue : (uint?)null; }
        }
        private bool ShouldSerializecharmvalue() { return charmvalueSpecified; }
        private void Resetcharmvalue() { charmvalueSpecified = false; }

        /// <summary>
        /// Like the other lists, this one is allocated once and readonly, so a reader that sees an
        /// empty list cannot tell it from one that was never sent.
        /// </summary>
        private readonly List<uint> _conditionids = new List<uint>();
        [ProtoMember(6, Name=@"conditionids", DataFormat = DataFormat.TwosComplement)]
        public List<uint> conditionids
        {
            get { return _conditionids; }
        }

        private uint? _equipid;
        [ProtoMember(7, IsRequired = false, Name=@"equipid", DataFormat = DataFormat.TwosComplement)]
        public uint equipid
        {
            get { return _equipid ?? default(uint); }
            set { _equipid = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool equipidSpecified
        {
            get { return _equipid != null; }
            set { if (value == (_equipid == null)) _equipid = value ? this.equipid : (uint?)null; }
        }
        private bool ShouldSerializeequipid() { return equipidSpecified; }
        private void Resetequipid() { equipidSpecified = false; }

        private uint? _appearanceid;
        [ProtoMember(8, IsRequired = false, Name=@"appearanceid", DataFormat = DataFormat.TwosComplement)]
        public uint appearanceid
        {
            get { return _appearanceid ?? default(uint); }
            // Assigning any value, including 0, marks the field as set, so it will be serialized.
            set { _appearanceid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool appearanceidSpecified
        {
            get { return _appearanceid != null; }
            set { if (value == (_appearanceid == null)) _appearanceid = value ? this.appearanceid : (uint?)null; }
        }
        private bool ShouldSerializeappearanceid() { return appearanceidSpecified; }
        private void Resetappearanceid() { appearanceidSpecified = false; }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
