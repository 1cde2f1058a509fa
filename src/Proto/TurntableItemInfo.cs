/*
 * Groups repeated unsigned job values (field 1) with repeated TurntableItemList entries (field 2)
 * in one protobuf message. Both lists are created with the object and exposed without setters.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [ProtoContract(Name="TurntableItemInfo"), Serializable]
    public class TurntableItemInfo : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// These readonly lists are never null; protobuf-net fills them in place while reading, and
        /// an empty list writes nothing.
        /// </summary>
        private readonly List<uint> _job = new List<uint>();
        private readonly List<TurntableItemList> _list = new List<TurntableItemList>();

        [ProtoMember(1, Name="job", DataFormat=DataFormat.TwosComplement)]
        public List<uint> job
        {
            get
            {
                return this._job;
            }
        }

        [ProtoMember(2, Name="list", DataFormat=DataFormat.Default)]
        public List<TurntableItemList> list
        {
            get
            {
                return this._list;
            }
        }

        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
