/*
 * Holds one optional mail id as a protobuf-net message under field number 2. A payload that uses
 * field 1 for the id would therefore land in the extension data instead of mailId. Presence lives
 * in the nullable backing field. mailId falls back to 0 when unset, and the Specified property and
 * the ShouldSerialize and Reset methods read or clear that same field.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdMailGetItemRes")]
    public class CmdMailGetItemRes : IExtensible
    {
        private ulong? _mailId;
        private IExtension extensionObject;

        /// <summary>
        /// Field 2 is written only when an id is present, so an id that was assigned 0 is still
        /// sent.
        /// </summary>
        private bool ShouldSerializemailId()
        {
            return this.mailIdSpecified;
        }

        private void ResetmailId()
        {
            this.mailIdSpecified = false;
        }

        [ProtoMember(2, IsRequired=false, Name="mailId", DataFormat=DataFormat.TwosComplement)]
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
                // Acts only on a real change of presence. For example, setting it to true after
                // mailId was assigned 7 leaves the 7 untouched.
                bool flag = value == !this._mailId.HasValue;
                if (flag)
                {
                    ulong? nullable;
                    CmdMailGetItemRes local1 = this;
                    if (value)
                    {
                        // If the field was unset, this stores 0, the getter's fallback.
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
