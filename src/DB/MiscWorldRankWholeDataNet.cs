/*
 * Defines the protobuf-net contract MiscWorldRankWholeData, which groups two lists of separately
 * defined message types with four optional uint time values. Both lists are read-only references
 * created with the object and filled in place. Each uint field keeps nullable storage that its
 * Specified, ShouldSerialize and Reset members share. Fields are identified on the wire by tags 1
 * to 6, so those numbers, not the property names, decide compatibility with data already stored.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;
using ProtoBuf;



namespace DB
{
    [global::ProtoBuf.ProtoContractAttribute(Name = "MiscWorldRankWholeData")]
    [System.Serializable]
    public partial class MiscWorldRankWholeData : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Created once with the object and never null. Each element is written as an embedded
        /// message under tag 1, in list order.
        /// </summary>
        private readonly System.Collections.Generic.List<MiscWorldRankData> _rankDataList = new System.Collections.Generic.List<MiscWorldRankData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "rankDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MiscWorldRankData> rankDataList
        {
            get { return _rankDataList; }
        }
        /// <summary>
        /// Same ownership as rankDataList, under tag 2. The two lists are independent, and nothing
        /// here keeps them the same length or in step.
        /// </summary>
        private readonly System.Collections.Generic.List<MiscRankRoleStatData> _roleStatList = new System.Collections.Generic.List<MiscRankRoleStatData>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "roleStatList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MiscRankRoleStatData> roleStatList
        {
            get { return _roleStatList; }
        }
        /// <summary>
        /// Reads as 0 both when unset and when set to 0; lastExportRankDaySpecified tells the two
        /// cases apart.
        /// </summary>
        private uint? _lastExportRankDay;
        /// <summary>
        /// Fixed32, so the value takes four bytes on the wire whatever it is.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "lastExportRankDay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint lastExportRankDay
        {
            get { return _lastExportRankDay ?? default(uint); }
            set { _lastExportRankDay = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastExportRankDaySpecified
        {
            get { return _lastExportRankDay != null; }
            set
            {
                // Example: on an unset field, lastExportRankDaySpecified = true gives a present 0.
                // Setting it true again keeps whatever value is already stored.
                if (value == (_lastExportRankDay == null))
                    _lastExportRankDay = value ? this.lastExportRankDay : (uint?)null;
            }
        }
        private bool ShouldSerializelastExportRankDay() { return lastExportRankDaySpecified; }
        private void ResetlastExportRankDay() { lastExportRankDaySpecified = false; }

        private uint? _lastPrizeTime;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "lastPrizeTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint lastPrizeTime
        {
            get { return _lastPrizeTime ?? default(uint); }
            set { _lastPrizeTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastPrizeTimeSpecified
        {
            get { return _lastPrizeTime != null; }
            set
            {
                if (value == (_lastPrizeTime == null))
                    _lastPrizeTime = value ? this.lastPrizeTime : (uint?)null;
            }
        }
        /// <summary>
        /// Only a null backing field suppresses writing; an explicit 0 is still written.
        /// </summary>
        private bool ShouldSerializelastPrizeTime() { return lastPrizeTimeSpecified; }
        private void ResetlastPrizeTime() { lastPrizeTimeSpecified = false; }

        private uint? _lastrankrewardtime;
        /// <summary>
        /// Tag 5. The all-lowercase property name is also the name that
        /// ShouldSerializelastrankrewardtime and Resetlastrankrewardtime are matched against.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "lastrankrewardtime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint lastrankrewardtime
        {
            get { return _lastrankrewardtime ?? default(uint); }
            set { _lastrankrewardtime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastrankrewardtimeSpecified
        {
            get { return _lastrankrewardtime != null; }
            set
            {
                if (value == (_lastrankrewardtime == null))
                    _lastrankrewardtime = value ? this.lastrankrewardtime : (uint?)null;
            }
        }
        private bool ShouldSerializelastrankrewardtime() { return lastrankrewardtimeSpecified; }
        private void Resetlastrankrewardtime() { lastrankrewardtimeSpecified = false; }

        private uint? _lastEloMatchRefreshTime;
        /// <summary>
        /// Tag 6, encoded as fixed32 like the other time fields.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "lastEloMatchRefreshTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint lastEloMatchRefreshTime
        {
            get { return _lastEloMatchRefreshTime ?? default(uint); }
            set { _lastEloMatchRefreshTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastEloMatchRefreshTimeSpecified
        {
            get { return _lastEloMatchRefreshTime != null; }
            set
            {
                if (value == (_lastEloMatchRefreshTime == null))
                    _lastEloMatchRefreshTime = value ? this.lastEloMatchRefreshTime : (uint?)null;
            }
        }
        private bool ShouldSerializelastEloMatchRefreshTime() { return lastEloMatchRefreshTimeSpecified; }
        private void ResetlastEloMatchRefreshTime() { lastEloMatchRefreshTimeSpecified = false; }

        /// <summary>
        /// Lazily created store for fields not declared here, kept so that data written with extra
        /// fields survives a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
