/*
 * Returns a mail listing as two repeated nested-message fields: full MailData entries under field
 * 1 and CmdMailStatus entries under field 2.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="CmdMailListRes")]
    public class CmdMailListRes : IExtensible
    {
        /// <summary>
        /// Read-only and created at construction, so neither list is ever null. Reading adds
        /// entries to these instances, and an empty list writes nothing.
        /// </summary>
        private readonly List<MailData> _mail = new List<MailData>();
        private readonly List<CmdMailStatus> _mailStatus = new List<CmdMailStatus>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="mail", DataFormat=DataFormat.Default)]
        public List<MailData> mail
        {
            get
            {
                return this._mail;
            }
        }

        [ProtoMember(2, Name="mailStatus", DataFormat=DataFormat.Default)]
        public List<CmdMailStatus> mailStatus
        {
            get
            {
                return this._mailStatus;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
