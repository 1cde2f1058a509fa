/*
 * Sends one optional taskId through protobuf-net; its nullable backing field makes presence
 * explicit, and only a present value is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTaskTalkOverReq")]
    public class CmdTaskTalkOverReq : global::ProtoBuf.IExtensible
    {
        private int? _taskId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId ?? default(int); }
            // Setting any value, even 0, makes taskIdSpecified true.
            set { _taskId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            // With taskId at 4, false clears it to null; with it null, true stores 0.
            set { if (value == (_taskId == null)) _taskId = value ? this.taskId : (int?)null; }
        }

        private bool ShouldSerializetaskId() { return taskIdSpecified; }

        /// <summary>
        /// Clears the value, so the getter reads 0 again and tag 1 is skipped on write.
        /// </summary>
        private void ResettaskId() { taskIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
