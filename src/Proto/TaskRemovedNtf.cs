/*
 * Carries a list of integer infoIds under tag 1 in a protobuf-net message; the list exists from
 * construction and is filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TaskRemovedNtf")]
    public class TaskRemovedNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly, so the list is never null; an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _infoIds = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Written as one varint per element, not packed; a negative entry takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"infoIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> infoIds
        {
            get { return _infoIds; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
