/*
 * Request contract with one optional signed field, infoId at tag 1, whose presence is tracked by a
 * nullable backing value. The property reads 0 when unset. infoIdSpecified and the private
 * ShouldSerialize and Reset hooks make sure the tag is sent only when a value was assigned.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceListReq")]
    public class CmdArenaInstanceListReq : IExtensible
    {
        private int? _infoId;
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            set
            {
                this._infoId = new int?(value);
            }
            get
            {
                return this._infoId != null ? this._infoId.Value : 0;
            }
        }
        [Browsable(false), XmlIgnore]
        public bool infoIdSpecified
        {
            get
            {
                return this._infoId != null;
            }
            set
            {
                // Example: assigning infoId = 0 marks the field present and sends 0. Setting
                // infoIdSpecified = false afterwards clears it, so no tag is sent.
                if (value == (null == this._infoId))
                {
                    this._infoId = (value ? new int?(this.infoId) : null);
                }
            }
        }
        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }
        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
