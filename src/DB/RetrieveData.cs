/*
 * Stores one entry of three optional numbers, a signed id and two unsigned counts, as a
 * protobuf-net message. Each field keeps a nullable backing value, so the message can tell a field
 * that was never set from one set to 0. The public getter hides that difference and returns 0 in
 * both cases. The Specified flag and the ShouldSerialize/Reset pair built on it expose the
 * difference. RoleRetrieve keeps a list of these entries.
 */
using System;
using System . Collections . Generic ;
using ProtoBuf ;
using System . ComponentModel ;
using System . IO ;
using System . Text ;

namespace DB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetrieveData")]
    public  class RetrieveData : global::ProtoBuf.IExtensible
    {
        public RetrieveData() {}
        
        /// <summary>
        /// Null means unset or cleared. Any assigned value, including 0, marks the field as
        /// present, and it is written.
        /// </summary>
        private int? _infoId;
        /// <summary>
        /// Tag 1, not the property name, identifies this field in stored bytes. Under
        /// TwosComplement a negative id is written as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            // This setter only acts when asked to change state. Setting true on an unset field
            // stores 0, the getter's default. Setting false clears the field. Repeating the
            // current state keeps the value unchanged.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        /// <summary>
        /// Resetting goes through the flag, so it nulls the field. Afterwards infoId reads 0 and
        /// the field is left out when writing.
        /// </summary>
        private void ResetinfoId() { infoIdSpecified = false; }
        
        private uint? _totalTimes;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalTimes
        {
            get { return _totalTimes ?? default(uint); }
            set { _totalTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totalTimesSpecified
        {
            get { return _totalTimes != null; }
            set { if (value == (_totalTimes == null)) _totalTimes = value ? this.totalTimes : (uint?)null; }
        }
        private bool ShouldSerializetotalTimes() { return totalTimesSpecified; }
        private void ResettotalTimes() { totalTimesSpecified = false; }
        
        private uint? _retrieveTimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retrieveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint retrieveTimes
        {
            get { return _retrieveTimes ?? default(uint); }
            set { _retrieveTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool retrieveTimesSpecified
        {
            get { return _retrieveTimes != null; }
            set { if (value == (_retrieveTimes == null)) _retrieveTimes = value ? this.retrieveTimes : (uint?)null; }
        }
        private bool ShouldSerializeretrieveTimes() { return retrieveTimesSpecified; }
        private void ResetretrieveTimes() { retrieveTimesSpecified = false; }
        
        /// <summary>
        /// Keeps fields read under tag numbers this class does not declare, so they survive a
        /// read-then-write round trip. The store is created only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
