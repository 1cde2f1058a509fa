/*
 * Reply contract with one optional unsigned field, lastDefeatTime at tag 1. A nullable backing
 * value tracks whether the field was set, and the property reads 0 when it is absent. The
 * Specified, ShouldSerialize and Reset members include or drop the tag according to that state.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceResetDefeatCDRes")]
    public class CmdArenaInstanceResetDefeatCDRes : IExtensible
    {
        private uint? _lastDefeatTime;
        [ProtoMember(1, IsRequired=false, Name="lastDefeatTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastDefeatTime
        {
            set
            {
                this._lastDefeatTime = new uint?(value);
            }
            get
            {
                return this._lastDefeatTime != null ? this._lastDefeatTime.Value : 0u;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool lastDefeatTimeSpecified
        {
            get
            {
                return this._lastDefeatTime != null;
            }
            set
            {
                // Example: on an absent field, lastDefeatTimeSpecified = true yields a stored 0
                // that is then encoded. A present value stays unchanged when true is set again.
                if (value == (null == this._lastDefeatTime))
                {
                    this._lastDefeatTime = (value ? new uint?(this.lastDefeatTime) : null);
                }
            }
        }
        private bool ShouldSerializelastDefeatTime()
        {
            return this.lastDefeatTimeSpecified;
        }
        private void ResetlastDefeatTime()
        {
            this.lastDefeatTimeSpecified = false;
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
