/*
 * Holds one per-day count entry as a protobuf-net message with five optional fields. It has the
 * same shape and tag numbers as RolePVPInstance, except field 1 is activityId. The two classes are
 * separate contracts with no shared code, so a change to one does not affect the other. Each field
 * pairs a nullable backing value with a 0-defaulting getter and a Specified flag that drives
 * ShouldSerialize and Reset. RolePVPInstaceData keeps these entries in its dayTimes list.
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
    /// 角色副本每日次数
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RolePVPInstanceDayTimes")]
    public  class RolePVPInstanceDayTimes : global::ProtoBuf.IExtensible
    {
        public RolePVPInstanceDayTimes() {}
        
        /// <summary>
        /// Null means the id was never set. activityId then reads 0, and only activityIdSpecified
        /// tells that apart from an explicit 0.
        /// </summary>
        private int? _activityId;
        /// <summary>
        /// A signed field under TwosComplement, so a negative activity id is written as a ten-byte
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityId
        {
            get { return _activityId ?? default(int); }
            set { _activityId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool activityIdSpecified
        {
            get { return _activityId != null; }
            // Only a change of state acts. Setting true on an unset field stores 0. Setting false
            // clears the field. Setting the current state keeps the stored value.
            set { if (value == (_activityId == null)) _activityId = value ? this.activityId : (int?)null; }
        }
        private bool ShouldSerializeactivityId() { return activityIdSpecified; }
        /// <summary>
        /// Reset clears through the flag. The field then reads 0 and is skipped on write.
        /// </summary>
        private void ResetactivityId() { activityIdSpecified = false; }
        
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
        /// Unsigned count. It is 0 when unset, and it wraps to a large value if decremented past 0
        /// in unchecked code.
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
        /// The full attribute name is the same attribute as ProtoMember, so tag 4 is handled like
        /// the rest.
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
        /// Assigning any value, 0 included, marks this field present so it is written.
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
        /// Keeps undeclared-tag fields across a read-then-write. The store is created only when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
