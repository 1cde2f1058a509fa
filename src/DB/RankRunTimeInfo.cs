/*
 * Defines RankRunTimeInfo, a protobuf-net message with two optional fixed32 uint fields: rankType
 * under tag 1 and lastRankTime under tag 2. Each uses a nullable backing field whose Specified,
 * ShouldSerialize and Reset members decide whether it is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;
using ProtoBuf;



namespace DB
{
    [global::ProtoBuf.ProtoContractAttribute(Name = "RankRunTimeInfo")]
    [System.Serializable]
    public partial class RankRunTimeInfo : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Reads as 0 when unset; rankTypeSpecified separates that case from an explicit 0.
        /// </summary>
        private uint? _rankType;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "rankType", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint rankType
        {
            get { return _rankType ?? default(uint); }
            set { _rankType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankTypeSpecified
        {
            get { return _rankType != null; }
            set
            {
                // Example: on an unset field, rankTypeSpecified = true stores 0 as present.
                // Setting it false on a present value nulls it, so it is no longer written.
                if (value == (_rankType == null))
                    _rankType = value ? this.rankType : (uint?)null;
            }
        }
        private bool ShouldSerializerankType() { return rankTypeSpecified; }
        private void ResetrankType() { rankTypeSpecified = false; }

        private uint? _lastRankTime;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "lastRankTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint lastRankTime
        {
            get { return _lastRankTime ?? default(uint); }
            set { _lastRankTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRankTimeSpecified
        {
            get { return _lastRankTime != null; }
            set
            {
                if (value == (_lastRankTime == null))
                    _lastRankTime = value ? this.lastRankTime : (uint?)null;
            }
        }
        private bool ShouldSerializelastRankTime() { return lastRankTimeSpecified; }
        private void ResetlastRankTime() { lastRankTimeSpecified = false; }

        /// <summary>
        /// Created only on demand. It holds fields not declared here so they survive a read and
        /// rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
