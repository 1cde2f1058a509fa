/*
 * Wraps a list of MemGuildBossActive entries as one protobuf-net message, each entry written as a
 * repeated tag 1 sub-message.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="MemGuildBossActiveWhole")]
    public class MemGuildBossActiveWhole : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and created up front, so bossActs is never null; decoding adds entries to this
        /// list rather than replacing it.
        /// </summary>
        private readonly List<MemGuildBossActive> _bossActs = new List<MemGuildBossActive>();

        public MemGuildBossActiveWhole()
        {
        }

        [ProtoMember(1, Name="bossActs", DataFormat=DataFormat.Default)]
        public List<MemGuildBossActive> bossActs
        {
            get
            {
                return this._bossActs;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
