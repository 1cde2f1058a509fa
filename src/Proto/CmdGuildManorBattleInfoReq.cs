/*
 * Request message for protobuf-net carrying one optional integer, infoId, held as a nullable so an
 * unset field can be told apart from an explicit zero. The Specified, ShouldSerialize and Reset
 * members all read or clear that same nullable. The extension object keeps any fields the contract
 * does not list.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdGuildManorBattleInfoReq")]
    public class CmdGuildManorBattleInfoReq : IExtensible
    {
        private int? _infoId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            get
            {
                return (this._infoId.HasValue ? this._infoId.GetValueOrDefault() : 0);
            }
            set
            {
                this._infoId = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool infoIdSpecified
        {
            get
            {
                return this._infoId.HasValue;
            }
            set
            {
                // Acts only when the requested state differs from the current one. True on an
                // absent field stores the default 0 and makes it present; false drops the value.
                if (value == !this._infoId.HasValue)
                {
                    this._infoId = value ? new int?(this.infoId) : null;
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
