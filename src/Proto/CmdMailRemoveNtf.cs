/*
 * Lists the ids of removed mails as repeated ulong field 1. The list is created once and never
 * null, and reading a message appends each decoded id to it.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="CmdMailRemoveNtf")]
    public class CmdMailRemoveNtf : IExtensible
    {
        /// <summary>
        /// Not marked as packed, so each id goes out with its own field tag. Duplicates and order
        /// pass through unchanged.
        /// </summary>
        private readonly List<ulong> _mailId = new List<ulong>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="mailId", DataFormat=DataFormat.TwosComplement)]
        public List<ulong> mailId
        {
            get
            {
                return this._mailId;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
