/*
 * Defines one protobuf-net message for a single boss record. It uses the same optional-field
 * pattern: nullable backing fields, default-returning getters, Specified flags for presence, and
 * ShouldSerialize hooks that keep unset fields off the wire.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
    /// <summary>
    /// Every field is optional, so a freshly created record serializes to an empty message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MiscUniqueBossData")]
    public class MiscUniqueBossData : IExtensible
    {
        private int? _infoId;
        [ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool infoIdSpecified
        {
          get { return _infoId != null; }
          set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }

        /// <summary>
        /// Unsigned, so it cannot go negative. A read value of 0 is indistinguishable from an unset
        /// one unless curHpSpecified is checked.
        /// </summary>
        private uint? _curHp;
        [ProtoMember(2, IsRequired = false, Name=@"curHp", DataFormat = DataFormat.TwosComplement)]
        public uint curHp
        {
            get { return _curHp ?? default(uint); }
            set { _curHp = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool curHpSpecified
        {
          get { return _curHp != null; }
          set { if (value == (_curHp == null)) _curHp = value ? this.curHp : (uint?)null; }
        }
        private bool ShouldSerializecurHp() { return curHpSpecified; }
        private void ResetcurHp() { curHpSpecified = false; }

        /// <summary>
        /// isDead is stored on its own and is not derived from curHp; nothing here keeps the two
        /// consistent.
        /// </summary>
        private bool? _isDead;
        [ProtoMember(3, IsRequired = false, Name=@"isDead", DataFormat = DataFormat.Default)]
        public bool isDead
        {
            get { return _isDead ?? default(bool); }
            set { _isDead = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool isDeadSpecified
        {
          get { return _isDead != null; }
          set { if (value == (_isDead == null)) _isDead = value ? this.isDead : (bool?)null; }
        }
        private bool ShouldSerializeisDead() { return isDeadSpecified; }
        private void ResetisDead() { isDeadSpecified = false; }

        /// <summary>
        /// Setting lastCreateTimeSpecified to true on an unset record stores 0, not a current time.
        /// </summary>
        private uint? _lastCreateTime;
        [ProtoMember(4, IsRequired = false, Name=@"lastCreateTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastCreateTime
        {
            get { return _lastCreateTime ?? default(uint); }
            set { _lastCreateTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastCreateTimeSpecified
        {
          get { return _lastCreateTime != null; }
          set { if (value == (_lastCreateTime == null)) _lastCreateTime = value ? this.lastCreateTime : (uint?)null; }
        }
        private bool ShouldSerializelastCreateTime() { return lastCreateTimeSpecified; }
        private void ResetlastCreateTime() { lastCreateTimeSpecified = false; }

        /// <summary>
        /// Keeps undeclared wire fields so they are written back unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
