/*
 * Requests a count for one entry identified by infoId, the only field (number 1). If infoId is
 * never set, nothing is written for it and a reader sees 0 with infoIdSpecified false. So a sent 0
 * and an unset id differ on the wire but not through the getter.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdTeamInstanceBossCountReq")]
    public class CmdTeamInstanceBossCountReq : IExtensible
    {
        public CmdTeamInstanceBossCountReq() { }
        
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
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
