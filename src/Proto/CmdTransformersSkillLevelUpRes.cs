/*
 * Describes a protobuf-net message with four optional unsigned fields: ringid, skillId, skillLvl
 * and passive, at tags 1 to 4. Each has a nullable backing value, so an unset field reads as 0 and
 * is not encoded, while a value assigned through the property, 0 included, is encoded.
 * CmdTransformersSkillLevelUpReq sends passive at tag 3, whereas this message puts skillLvl at 3
 * and passive at 4. So tags 3 and 4 do not carry the same fields in the two types. Extra tags from
 * the wire are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTransformersSkillLevelUpRes")]
    [Serializable]
    public class CmdTransformersSkillLevelUpRes : IExtensible
    {
        private uint? _ringid;
        private uint? _skillId;
        private uint? _skillLvl;
        private uint? _passive;
        private IExtension extensionObject;

        public CmdTransformersSkillLevelUpRes()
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
                if (value == (_ringid == null))
                    _ringid = value ? ringid : (uint?)null;
            }
        }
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

        /// <summary>
        /// Assigning any value, even 0, makes skillLvlSpecified true and puts tag 3 on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"skillLvl", DataFormat = DataFormat.TwosComplement)]
        public uint skillLvl
        {
            get { return _skillLvl.GetValueOrDefault(); }
            set { _skillLvl = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool skillLvlSpecified
        {
            get { return _skillLvl != null; }
            set
            {
                // Turning the flag on for an unset field stores 0, and turning it off clears the
                // value. A call that matches the current state does nothing.
                if (value == (_skillLvl == null))
                    _skillLvl = value ? skillLvl : (uint?)null;
            }
        }
        private bool ShouldSerializeskillLvl() { return skillLvlSpecified; }
        private void ResetskillLvl() { skillLvlSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = @"passive", DataFormat = DataFormat.TwosComplement)]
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
        /// <summary>
        /// protobuf-net consults this through its name, and while it returns false no tag 4 is
        /// written.
        /// </summary>
        private bool ShouldSerializepassive() { return passiveSpecified; }
        private void Resetpassive() { passiveSpecified = false; }
        /// <summary>
        /// Lets protobuf-net keep and write back fields this type does not declare. Storage is
        /// created lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
