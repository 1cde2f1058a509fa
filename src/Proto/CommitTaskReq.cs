/*
 * Wraps one optional infoId for protobuf-net and keeps it null until set, so ShouldSerializeinfoId
 * can leave it off the wire when it is absent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CommitTaskReq")]
    public class CommitTaskReq : global::ProtoBuf.IExtensible
    {
        private int? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            // Reads 0 when absent, so a 0 alone does not show that the field was sent.
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            // Toggles presence only; turning it on without a prior value yields 0.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }

        private bool ShouldSerializeinfoId() { return infoIdSpecified; }

        private void ResetinfoId() { infoIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields in the stream are kept in this lazily created extension store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
