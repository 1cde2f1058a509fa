/*
 * Wraps a list of MiscUniqueTeamInsData records as one protobuf-net message, each written as a
 * repeated tag 1 sub-message.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="MiscUniqueTeamIns")]
    public class MiscUniqueTeamIns : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and set at construction, so uniqueTeamIns is never null; decoding appends
        /// entries, and an empty list encodes as nothing.
        /// </summary>
        private readonly List<MiscUniqueTeamInsData> _uniqueTeamIns = new List<MiscUniqueTeamInsData>();

        public MiscUniqueTeamIns()
        {
        }

        [ProtoMember(1, Name="uniqueTeamIns", DataFormat=DataFormat.Default)]
        public List<MiscUniqueTeamInsData> uniqueTeamIns
        {
            get
            {
                return this._uniqueTeamIns;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
