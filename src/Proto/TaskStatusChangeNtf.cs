/*
 * Carries a list of OneTask entries under tag 1 in a protobuf-net message, each encoded as a
 * nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TaskStatusChangeNtf")]
    public class TaskStatusChangeNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and initialized here, so all_status_ntf is never null; an empty list writes no
        /// bytes, and merging into an existing instance appends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTask> _all_status_ntf = new global::System.Collections.Generic.List<OneTask>();

        [global::ProtoBuf.ProtoMember(1, Name = @"all_status_ntf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTask> all_status_ntf
        {
            get { return _all_status_ntf; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
