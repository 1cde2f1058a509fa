/*
 * Wraps a single MailData as a protobuf-net message, with the mail under field 1 and an extension
 * slot that holds any incoming fields this class does not map.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="CmdMailAddNtf")]
    public class CmdMailAddNtf : IExtensible
    {
        private MailData _mail;
        private IExtension extensionObject;

        /// <summary>
        /// A null mail counts as absent and is not written. A non-null one is encoded as a nested
        /// sub-message, and reading fills it from the payload.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(1, IsRequired=false, Name="mail", DataFormat=DataFormat.Default)]
        public MailData mail
        {
            get
            {
                return this._mail;
            }
            set
            {
                this._mail = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
