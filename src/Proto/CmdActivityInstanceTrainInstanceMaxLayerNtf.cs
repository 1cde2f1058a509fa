/*
 * Defines a protobuf-net message with two optional unsigned fields, tags 1 and 2. Each is held in
 * a nullable backing value, so an unset field is left out when serializing while its public getter
 * still reads 0. Tags read from the wire that are not declared here are kept in the extension
 * object.
 */
namespace Proto
{
     #region Designer generated code

     using global::System;


    [global::ProtoBuf.ProtoContract(Name = @"CmdActivityInstanceTrainInstanceMaxLayerNtf")]
    [System.Serializable]
    public class CmdActivityInstanceTrainInstanceMaxLayerNtf : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Null means the field was never assigned or read; any assignment through infoId,
        /// including 0, makes it non-null, so it gets written out.
        /// </summary>
        private uint? _infoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint infoId
        {
            get { return _infoId ?? default(uint); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            // Acts only when the flag changes: true on an unset field stores the default 0, and
            // false on a set field clears it to null. Setting the current state again leaves the
            // value untouched.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (uint?)null; }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }
        
        private uint? _maxlayer;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxlayer
        {
            get { return _maxlayer ?? default(uint); }
            set { _maxlayer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxlayerSpecified
        {
            get { return _maxlayer != null; }
            set { if (value == (_maxlayer == null)) _maxlayer = value ? this.maxlayer : (uint?)null; }
        }
        private bool ShouldSerializemaxlayer() { return maxlayerSpecified; }
        private void Resetmaxlayer() { maxlayerSpecified = false; }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      

      #endregion

    }

}
