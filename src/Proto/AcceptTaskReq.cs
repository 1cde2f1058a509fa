/*
 * Holds an optional infoId and a list of normalTask integers for one protobuf-net message. The
 * scalar keeps its presence in a nullable field, while the list is created once and filled in
 * place during reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AcceptTaskReq")]
    public class AcceptTaskReq : global::ProtoBuf.IExtensible
    {
        private int? _infoId;
        /// <summary>
        /// Readonly and getter-only, so the list is never null; callers add to it rather than
        /// replace it, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _normalTask = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }

        /// <summary>
        /// protobuf-net calls this to decide whether to write tag 1, so an infoId explicitly set to
        /// 0 is sent but an unset one is not.
        /// </summary>
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }

        private void ResetinfoId() { infoIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, Name = @"normalTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> normalTask
        {
            get { return _normalTask; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
