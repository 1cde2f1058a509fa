/*
 * Carries a list of OneTask entries under tag 1 as a protobuf-net message; the list exists from
 * construction and is filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NewTaskAcceptNtf")]
    public class NewTaskAcceptNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly, so all_tasks is never null; an empty list produces no bytes for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OneTask> _all_tasks = new global::System.Collections.Generic.List<OneTask>();

        [global::ProtoBuf.ProtoMember(1, Name = @"all_tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneTask> all_tasks
        {
            get { return _all_tasks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
