/*
 * Holds one optional flag as a protobuf-net message. A nullable backing field records whether the
 * flag was ever set, and the public property reads it as false when unset. The Specified,
 * ShouldSerialize and Reset members let serializers skip the flag when it is absent.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name=@"BILogData")]
    public class BILogData : IExtensible
    {
        private bool? _roleNewFlag;
        private IExtension extensionObject;

        public BILogData()
        {
        }

        [ProtoMember(1, IsRequired = false, Name=@"roleNewFlag", DataFormat=DataFormat.Default)]
        public bool roleNewFlag
        {
            get { return this._roleNewFlag ?? default(bool); }
            set { this._roleNewFlag = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool roleNewFlagSpecified
        {
            get { return this._roleNewFlag != null; }
            set
            {
                // Acts only when the requested state differs: setting true on an unset flag stores
                // false explicitly, and setting false on a set flag clears it.
                if (value == (this._roleNewFlag == null))
                    this._roleNewFlag = value ? this.roleNewFlag : (bool?)null;
            }
        }
        private bool ShouldSerializeroleNewFlag() { return this.roleNewFlagSpecified; }
        private void ResetroleNewFlag() { this.roleNewFlagSpecified = false; }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
