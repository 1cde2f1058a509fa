/*
 * Carries an update with two optional numbers, a signed result in field 1 and an unsigned leftTime
 * in field 2, which protobuf-net reads and writes. Each value sits in a nullable field where null
 * means absent. The getter turns absent into 0, any assignment marks the value present, and
 * protobuf-net calls the ShouldSerialize methods to skip absent fields.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdTeamInsTanceEvaluationUpdateNtf")]
    public class CmdTeamInsTanceEvaluationUpdateNtf : IExtensible
    {
        public CmdTeamInsTanceEvaluationUpdateNtf() { }
        
        private int? _result;
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result ?? default(int); }
          set { _result = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool resultSpecified
        {
          get { return _result != null; }
          // Acts only on a mismatch: true on an absent result stores 0 and marks it present, and
          // false on a present one clears it. The other two cases leave it as is.
          set { if (value == (_result== null))_result = value ? this.result : (int?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        private uint? _leftTime;
        [ProtoMember(2, IsRequired = false, Name = @"leftTime", DataFormat = DataFormat.TwosComplement)]
        public uint leftTime
        {
          get { return _leftTime ?? default(uint); }
          set { _leftTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool leftTimeSpecified
        {
          get { return _leftTime != null; }
          set { if (value == (_leftTime== null))_leftTime = value ? this.leftTime : (uint?)null; }
        }
        private bool ShouldSerializeleftTime() { return leftTimeSpecified; }
        private void ResetleftTime() { leftTimeSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
