/*
 * Notifies four optional signed counts in fields 1 to 4: insInfoId, killCount, remainBossCount and
 * totalBossCount. Each sits in a nullable field, with null meaning absent. The getter maps absent
 * to 0, so a reader who needs to tell 0 from absent must check the Specified flag. protobuf-net
 * calls the ShouldSerialize methods to decide whether to write each field, so only values that
 * were set or read reach the wire. The class keeps no rule linking remainBossCount to
 * totalBossCount.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdTeamInstanceInfoUpdateNtf")]
    public class CmdTeamInstanceInfoUpdateNtf : IExtensible
    {
        public CmdTeamInstanceInfoUpdateNtf() { }
        
        /// <summary>
        /// Null until set or read; assigning any value, 0 included, marks it present.
        /// </summary>
        private int? _insInfoId;
        [ProtoMember(1, IsRequired = false, Name = @"insInfoId", DataFormat = DataFormat.TwosComplement)]
        public int insInfoId
        {
          get { return _insInfoId ?? default(int); }
          set { _insInfoId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool insInfoIdSpecified
        {
          get { return _insInfoId != null; }
          // Changes state only when the flag disagrees with presence: setting true while absent
          // stores 0, and setting false while present drops the value. For example, killCount 5
          // with true assigned stays 5.
          set { if (value == (_insInfoId== null))_insInfoId = value ? this.insInfoId : (int?)null; }
        }
        private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
        /// <summary>
        /// Clears presence through the flag, so a later write omits the field.
        /// </summary>
        private void ResetinsInfoId() { insInfoIdSpecified = false; }
        
        private int? _killCount;
        [ProtoMember(2, IsRequired = false, Name = @"killCount", DataFormat = DataFormat.TwosComplement)]
        public int killCount
        {
          get { return _killCount ?? default(int); }
          set { _killCount = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool killCountSpecified
        {
          get { return _killCount != null; }
          set { if (value == (_killCount== null))_killCount = value ? this.killCount : (int?)null; }
        }
        private bool ShouldSerializekillCount() { return killCountSpecified; }
        private void ResetkillCount() { killCountSpecified = false; }
        
        private int? _remainBossCount;
        [ProtoMember(3, IsRequired = false, Name = @"remainBossCount", DataFormat = DataFormat.TwosComplement)]
        public int remainBossCount
        {
          get { return _remainBossCount ?? default(int); }
          set { _remainBossCount = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool remainBossCountSpecified
        {
          get { return _remainBossCount != null; }
          set { if (value == (_remainBossCount== null))_remainBossCount = value ? this.remainBossCount : (int?)null; }
        }
        private bool ShouldSerializeremainBossCount() { return remainBossCountSpecified; }
        private void ResetremainBossCount() { remainBossCountSpecified = false; }
        
        private int? _totalBossCount;
        [ProtoMember(4, IsRequired = false, Name = @"totalBossCount", DataFormat = DataFormat.TwosComplement)]
        public int totalBossCount
        {
          get { return _totalBossCount ?? default(int); }
          set { _totalBossCount = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool totalBossCountSpecified
        {
          get { return _totalBossCount != null; }
          set { if (value == (_totalBossCount== null))_totalBossCount = value ? this.totalBossCount : (int?)null; }
        }
        private bool ShouldSerializetotalBossCount() { return totalBossCountSpecified; }
        private void ResettotalBossCount() { totalBossCountSpecified = false; }
        
        /// <summary>
        /// Holds fields whose numbers this class does not know, created only when asked with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
