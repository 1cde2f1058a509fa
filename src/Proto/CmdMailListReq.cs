/*
 * Carries an optional upper mail id for a listing request, in field 1 of a protobuf-net message.
 * Whether the id was sent is tracked by whether the nullable backing field has a value. maxMailId
 * reads 0 when absent. maxMailIdSpecified, ShouldSerializemaxMailId and ResetmaxMailId all test or
 * clear that presence, and protobuf-net calls the last two by naming convention.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdMailListReq")]
    public class CmdMailListReq : IExtensible
    {
        private ulong? _maxMailId;
        private IExtension extensionObject;

        /// <summary>
        /// Omits field 1 when no bound was set, so the receiver cannot tell an unset bound from one
        /// that was never included.
        /// </summary>
        private bool ShouldSerializemaxMailId()
        {
            return this.maxMailIdSpecified;
        }

        private void ResetmaxMailId()
        {
            this.maxMailIdSpecified = false;
        }

        /// <summary>
        /// A plain varint on the wire. An unset value and an explicit 0 both read back as 0 here.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="maxMailId", DataFormat=DataFormat.TwosComplement)]
        public ulong maxMailId
        {
            get
            {
                ulong? nullable = this._maxMailId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.Value;
            }
            set
            {
                this._maxMailId = new ulong?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool maxMailIdSpecified
        {
            get
            {
                return this._maxMailId.HasValue;
            }
            set
            {
                // Changes state only when presence actually flips. For example, setting true when
                // maxMailId already holds 50 keeps the 50.
                bool flag = value == !this._maxMailId.HasValue;
                if (flag)
                {
                    ulong? nullable;
                    CmdMailListReq local1 = this;
                    if (value)
                    {
                        // On an unset field this stores 0, so the bound is then written as an
                        // explicit 0.
                        nullable = new ulong?(this.maxMailId);
                    }
                    else
                    {
                        ulong? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._maxMailId = nullable;
                }
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
