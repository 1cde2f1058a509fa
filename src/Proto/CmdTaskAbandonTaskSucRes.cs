/*
 * Carries one optional taskId in a protobuf-net message, stored as a nullable int so a reader can
 * tell absent from 0 through taskIdSpecified.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTaskAbandonTaskSucRes")]
    public class CmdTaskAbandonTaskSucRes : global::ProtoBuf.IExtensible
    {
        private int? _taskId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId ?? default(int); }
            // Any assignment, including 0, marks the field present and so makes it serialized.
            set { _taskId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            set { if (value == (_taskId == null)) _taskId = value ? this.taskId : (int?)null; }
        }

        private bool ShouldSerializetaskId() { return taskIdSpecified; }

        private void ResettaskId() { taskIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Hands back the store for unknown fields read from the stream, creating it lazily when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
