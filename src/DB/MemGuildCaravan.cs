/*
 * Wraps a list of MemGuildCaravanSeekHelp records as one protobuf-net message, each written as a
 * repeated tag 1 sub-message.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="MemGuildCaravan")]
    public class MemGuildCaravan : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private readonly List<MemGuildCaravanSeekHelp> _seekHelps = new List<MemGuildCaravanSeekHelp>();

        public MemGuildCaravan()
        {
        }

        /// <summary>
        /// Getter only: callers change the contents, and an empty list writes nothing, so it
        /// decodes back as empty, not null.
        /// </summary>
        [ProtoMember(1, Name="seekHelps", DataFormat=DataFormat.Default)]
        public List<MemGuildCaravanSeekHelp> seekHelps
        {
            get
            {
                return this._seekHelps;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
