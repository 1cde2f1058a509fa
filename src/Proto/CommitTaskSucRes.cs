/*
 * Returns one optional infoId as a protobuf-net message whose nullable backing field separates not
 * sent from an explicit 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CommitTaskSucRes")]
    public class CommitTaskSucRes : global::ProtoBuf.IExtensible
    {
        private int? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? default(int); }
            // Storing any value marks it present; null can only be reached through infoIdSpecified
            // or ResetinfoId.
            set { _infoId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            // Setting true on a present value keeps that value; setting false drops it.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }

        /// <summary>
        /// protobuf-net writes tag 1 only when this returns true.
        /// </summary>
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }

        private void ResetinfoId() { infoIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
