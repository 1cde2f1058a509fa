/*
 * Records one instance entry as a protobuf-net message with five optional fields: a signed id and
 * four unsigned values for joining and item use. Each field has a nullable backing value, so the
 * Specified flag and its ShouldSerialize/Reset pair can tell an absent field from an explicit 0.
 * The public getters return 0 either way. RolePVPInstaceData collects these entries in pvpInsList.
 */
using System;
using System . Collections . Generic ;
using ProtoBuf ;
using System . ComponentModel ;
using System . IO ;
using System . Text ;

namespace DB
{

    /// <summary>
    /// 角色副本记录
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RolePVPInstance")]
    public  class RolePVPInstance : global::ProtoBuf.IExtensible
    {
        public RolePVPInstance() {}
        
        /// <summary>
        /// Null until assigned or after a read without tag 1. In both cases insInfoId reports 0,
        /// which cannot be told apart from a stored 0 without insInfoIdSpecified.
        /// </summary>
        private int? _insInfoId;
        /// <summary>
        /// Tag 1 identifies this field in stored data. Being signed under TwosComplement, a
        /// negative id costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int insInfoId
        {
            get { return _insInfoId ?? default(int); }
            set { _insInfoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool insInfoIdSpecified
        {
            get { return _insInfoId != null; }
            // Example: unset, setting true stores 0 and the field becomes written. Set, setting
            // false nulls it. Setting a flag to its current value changes nothing.
            set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
        }
        private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
        /// <summary>
        /// Clears the field through the flag. joinTimes-style reads then return 0 and the tag is
        /// omitted on write.
        /// </summary>
        private void ResetinsInfoId() { insInfoIdSpecified = false; }
        
        private uint? _lastJoinTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastJoinTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastJoinTime
        {
            get { return _lastJoinTime ?? default(uint); }
            set { _lastJoinTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastJoinTimeSpecified
        {
            get { return _lastJoinTime != null; }
            set { if (value == (_lastJoinTime == null)) _lastJoinTime = value ? this.lastJoinTime : (uint?)null; }
        }
        private bool ShouldSerializelastJoinTime() { return lastJoinTimeSpecified; }
        private void ResetlastJoinTime() { lastJoinTimeSpecified = false; }
        
        private uint? _joinTimes;
        /// <summary>
        /// Unsigned, so the count starts at 0 when unset. Decrementing below 0 in unchecked code
        /// wraps to a very large value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"joinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint joinTimes
        {
            get { return _joinTimes ?? default(uint); }
            set { _joinTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool joinTimesSpecified
        {
            get { return _joinTimes != null; }
            set { if (value == (_joinTimes == null)) _joinTimes = value ? this.joinTimes : (uint?)null; }
        }
        private bool ShouldSerializejoinTimes() { return joinTimesSpecified; }
        private void ResetjoinTimes() { joinTimesSpecified = false; }
        
        private uint? _lastUseItemTime;
        /// <summary>
        /// ProtoMemberAttribute is the full spelling of the same ProtoMember attribute, so tag 4
        /// behaves like the other members.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"lastUseItemTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastUseItemTime
        {
            get { return _lastUseItemTime ?? default(uint); }
            set { _lastUseItemTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastUseItemTimeSpecified
        {
            get { return _lastUseItemTime != null; }
            set { if (value == (_lastUseItemTime == null)) _lastUseItemTime = value ? this.lastUseItemTime : (uint?)null; }
        }
        private bool ShouldSerializelastUseItemTime() { return lastUseItemTimeSpecified; }
        private void ResetlastUseItemTime() { lastUseItemTimeSpecified = false; }
        
        private uint? _useItemCount;
        /// <summary>
        /// Tag 5 follows the same presence rules. Assigning 0 still marks it present and writes it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"useItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint useItemCount
        {
            get { return _useItemCount ?? default(uint); }
            set { _useItemCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool useItemCountSpecified
        {
            get { return _useItemCount != null; }
            set { if (value == (_useItemCount == null)) _useItemCount = value ? this.useItemCount : (uint?)null; }
        }
        private bool ShouldSerializeuseItemCount() { return useItemCountSpecified; }
        private void ResetuseItemCount() { useItemCountSpecified = false; }
        
        /// <summary>
        /// Holds fields under undeclared tags so a read-then-write keeps them. The store is created
        /// only on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
