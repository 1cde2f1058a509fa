/*
 * Pairs a signed infoId (field 1) with an unsigned per (field 2) for one list entry of
 * CmdTeamInstanceBossInfoRes. Both track presence through nullable fields: a getter maps absent to
 * 0, and any assignment marks the value present.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"TeamInstanceBossInfo")]
    public class TeamInstanceBossInfo : IExtensible
    {
        public TeamInstanceBossInfo() { }
        
        private int? _infoId;
        [ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = DataFormat.TwosComplement)]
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
          set { if (value == (_infoId== null))_infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }
        
        /// <summary>
        /// Unsigned, so it cannot hold a negative value; the class sets no upper bound.
        /// </summary>
        private uint? _per;
        [ProtoMember(2, IsRequired = false, Name = @"per", DataFormat = DataFormat.TwosComplement)]
        public uint per
        {
          get { return _per ?? default(uint); }
          set { _per = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool perSpecified
        {
          get { return _per != null; }
          // Acts only on a mismatch: true while absent stores 0, and false while present clears
          // it.
          set { if (value == (_per== null))_per = value ? this.per : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net consults this before writing field 2, so an absent per costs no bytes.
        /// </summary>
        private bool ShouldSerializeper() { return perSpecified; }
        private void Resetper() { perSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
