/*
 * Defines two protobuf-net message contracts for charge statistics. ChargeStatUnit holds three
 * optional fixed-width counters and a repeated list of uint values, and MisChargeStatData nests
 * two ChargeStatUnit instances under field numbers 1 and 2. Each optional scalar sits in a
 * nullable backing field, so the object can tell an unset field from one set to zero. The
 * Specified, ShouldSerialize and Reset members all read or clear that one field. Fields this
 * contract does not declare are kept in a per-instance extension object, so they survive a
 * read-modify-write cycle.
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
    [global::ProtoBuf.ProtoContractAttribute(Name = "ChargeStatUnit")]
    [System.Serializable]
    public partial class ChargeStatUnit : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Null means the field was absent on the wire or has been reset. Any assignment through
        /// the property, even of 0, makes it present.
        /// </summary>
        private uint? _LastChargeTime;
        /// <summary>
        /// FixedSize writes this uint as fixed32, always four bytes, instead of a varint. Changing
        /// the tag number or format breaks reading of data already stored.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "LastChargeTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint LastChargeTime
        {
            get { return _LastChargeTime ?? default(uint); }
            set { _LastChargeTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool LastChargeTimeSpecified
        {
            get { return _LastChargeTime != null; }
            set
            {
                // The assignment runs only when the requested state differs from the current one.
                // Example: with the field unset, setting true stores this.LastChargeTime, which is
                // 0, so the field becomes present with value 0. With the field holding 5, setting
                // true changes nothing and setting false nulls it.
                if (value == (_LastChargeTime == null))
                    _LastChargeTime = value ? this.LastChargeTime : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net and XmlSerializer find this method by name, so it must keep the
        /// ShouldSerialize prefix plus the exact property name. It keeps the field from being
        /// written while it is unset.
        /// </summary>
        private bool ShouldSerializeLastChargeTime() { return LastChargeTimeSpecified; }
        /// <summary>
        /// Also found by name. It returns the field to null, which makes it unset rather than 0.
        /// </summary>
        private void ResetLastChargeTime() { LastChargeTimeSpecified = false; }

        private uint? _TotalTimes;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "TotalTimes", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint TotalTimes
        {
            get { return _TotalTimes ?? default(uint); }
            set { _TotalTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool TotalTimesSpecified
        {
            get { return _TotalTimes != null; }
            set
            {
                if (value == (_TotalTimes == null))
                    _TotalTimes = value ? this.TotalTimes : (uint?)null;
            }
        }
        private bool ShouldSerializeTotalTimes() { return TotalTimesSpecified; }
        private void ResetTotalTimes() { TotalTimesSpecified = false; }

        private uint? _TotalRMB;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "TotalRMB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint TotalRMB
        {
            get { return _TotalRMB ?? default(uint); }
            set { _TotalRMB = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool TotalRMBSpecified
        {
            get { return _TotalRMB != null; }
            set
            {
                if (value == (_TotalRMB == null))
                    _TotalRMB = value ? this.TotalRMB : (uint?)null;
            }
        }
        private bool ShouldSerializeTotalRMB() { return TotalRMBSpecified; }
        private void ResetTotalRMB() { TotalRMBSpecified = false; }

        /// <summary>
        /// Read-only and created once, so it is never null. Callers add or remove items in place,
        /// and deserializing into an instance that already holds items appends to them.
        /// </summary>
        private readonly System.Collections.Generic.List<uint> _chargeNum = new System.Collections.Generic.List<uint>();
        /// <summary>
        /// No IsPacked is set, so each element is written with its own tag as a four-byte fixed32
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = "chargeNum", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public List<uint> chargeNum
        {
            get { return _chargeNum; }
        }
        /// <summary>
        /// Lazily created store for fields this contract does not declare. GetExtensionObject
        /// creates it only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [global::ProtoBuf.ProtoContractAttribute(Name = "MisChargeStatData")]
    [System.Serializable]
    public partial class MisChargeStatData : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// A null reference means the field is absent and is not written. No instance is created on
        /// construction, so readers must check for null before use.
        /// </summary>
        private ChargeStatUnit _todaydata;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "todaydata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(default(ChargeStatUnit))]
        public ChargeStatUnit todaydata
        {
            get { return _todaydata; }
            set { _todaydata = value; }
        }
        private ChargeStatUnit _lastdata;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "lastdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(default(ChargeStatUnit))]
        public ChargeStatUnit lastdata
        {
            get { return _lastdata; }
            set { _lastdata = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
