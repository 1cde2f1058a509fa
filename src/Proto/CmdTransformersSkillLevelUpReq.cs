/*
 * Models a protobuf-net message of five optional unsigned fields: ringid, skillId, passive,
 * targetLevel and level, at tags 1 to 5 in that order. Every field follows one pattern: a nullable
 * backing value, a getter that returns 0 when unset, a Specified flag, and private ShouldSerialize
 * and Reset methods located by their names. Only fields whose backing value is non-null are
 * encoded, so a receiver can tell a field sent as 0 from one never sent. Unknown tags read from
 * the wire survive in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTransformersSkillLevelUpReq")]
    [Serializable]
    public class CmdTransformersSkillLevelUpReq : IExtensible
    {
        /// <summary>
        /// Check the matching Specified flag before treating a 0 from a getter as a value that was
        /// actually sent or received.
        /// </summary>
        private uint? _ringid;
        private uint? _skillId;
        private uint? _passive;
        private uint? _targetLevel;
        private uint? _level;
        private IExtension extensionObject;

        public CmdTransformersSkillLevelUpReq()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = @"ringid", DataFormat = DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid.GetValueOrDefault(); }
            set { _ringid = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set
            {
                // Changes state only when the flag differs from the present one. True on a null
                // field stores the getter's 0, and false on a field holding 12 resets it to null.
                // True on a set field keeps its value.
                if (value == (_ringid == null))
                    _ringid = value ? ringid : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net calls this by name before writing tag 1 and skips the field when it returns
        /// false.
        /// </summary>
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
        public uint skillId
        {
            get { return _skillId.GetValueOrDefault(); }
            set { _skillId = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool skillIdSpecified
        {
            get { return _skillId != null; }
            set
            {
                if (value == (_skillId == null))
                    _skillId = value ? skillId : (uint?)null;
            }
        }
        private bool ShouldSerializeskillId() { return skillIdSpecified; }
        private void ResetskillId() { skillIdSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = @"passive", DataFormat = DataFormat.TwosComplement)]
        public uint passive
        {
            get { return _passive.GetValueOrDefault(); }
            set { _passive = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool passiveSpecified
        {
            get { return _passive != null; }
            set
            {
                if (value == (_passive == null))
                    _passive = value ? passive : (uint?)null;
            }
        }
        private bool ShouldSerializepassive() { return passiveSpecified; }
        private void Resetpassive() { passiveSpecified = false; }

        /// <summary>
        /// Tags come from the ProtoMember numbers, not from property order. Renumbering one breaks
        /// messages already exchanged with the other side.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"targetLevel", DataFormat = DataFormat.TwosComplement)]
        public uint targetLevel
        {
            get { return _targetLevel.GetValueOrDefault(); }
            set { _targetLevel = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool targetLevelSpecified
        {
            get { return _targetLevel != null; }
            set
            {
                if (value == (_targetLevel == null))
                    _targetLevel = value ? targetLevel : (uint?)null;
            }
        }
        private bool ShouldSerializetargetLevel() { return targetLevelSpecified; }
        private void ResettargetLevel() { targetLevelSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level.GetValueOrDefault(); }
            set { _level = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set
            {
                if (value == (_level == null))
                    _level = value ? level : (uint?)null;
            }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }
        /// <summary>
        /// Returns the stored unknown-field data. With createIfMissing false it can return null,
        /// and with true it allocates storage on first use.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
