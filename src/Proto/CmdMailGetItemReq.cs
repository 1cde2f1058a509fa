/*
 * Carries one optional mail id as a protobuf-net message in field 1. Presence is kept in the
 * nullable backing field: mailId reads 0 when nothing was set, and mailIdSpecified reports and
 * toggles presence. ShouldSerializemailId and ResetmailId, which protobuf-net finds by their
 * names, let the serializer skip or clear the field through that flag. Unmapped fields go to the
 * extension object.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdMailGetItemReq")]
    public class CmdMailGetItemReq : IExtensible
    {
        private ulong? _mailId;
        private IExtension extensionObject;

        private bool ShouldSerializemailId()
        {
            return this.mailIdSpecified;
        }

        private void ResetmailId()
        {
            this.mailIdSpecified = false;
        }

        /// <summary>
        /// TwosComplement writes the ulong as a plain varint, not ZigZag, so an id such as 100
        /// takes one byte.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="mailId", DataFormat=DataFormat.TwosComplement)]
        public ulong mailId
        {
            get
            {
                ulong? nullable = this._mailId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.Value;
            }
            set
            {
                this._mailId = new ulong?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool mailIdSpecified
        {
            get
            {
                return this._mailId.HasValue;
            }
            set
            {
                // True only when the request changes presence, that is turning it on while unset
                // or off while set. Any other assignment does nothing.
                bool flag = value == !this._mailId.HasValue;
                if (flag)
                {
                    ulong? nullable;
                    CmdMailGetItemReq local1 = this;
                    if (value)
                    {
                        // On an unset field the getter yields 0, so marking a fresh instance as
                        // specified makes it send an explicit 0.
                        nullable = new ulong?(this.mailId);
                    }
                    else
                    {
                        ulong? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._mailId = nullable;
                }
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
