/*
 * Carries one optional integer, infoId, as a protobuf-net message. The nullable backing field
 * keeps an unset value and an explicit 0 apart, and only a set value is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AbandonTaskReq")]
    public class AbandonTaskReq : global::ProtoBuf.IExtensible
    {
        private int? _infoId;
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
            // Acts only when presence would change: on an unset field, true stores the getter's 0;
            // on a set one, false clears it, and true keeps the old value.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }

        private bool ShouldSerializeinfoId() { return infoIdSpecified; }

        private void ResetinfoId() { infoIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
