/*
 * Defines protobuf-net message contracts for activity data: per-activity records that carry item
 * lists, two notifications that carry those records or items together with a lastDay value, and a
 * request that carries three optional numbers for taking an award. Every scalar field is an
 * optional uint kept in a nullable backing field. Its XxxSpecified flag and the ShouldSerializeXxx
 * and ResetXxx methods all read or change that same field. Repeated fields are read-only lists
 * created with the object. Deserialization fills the existing list instead of replacing it.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// One activity record: an optional activityId under tag 1 and a repeated itemsData list under
    /// tag 2, each entry a nested RoleActivityItemsData message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RoleActivityCommentData")]
    public class RoleActivityCommentData : IExtensible
    {
        /// <summary>
        /// A null value means the field is absent from the message, and that is what keeps it off
        /// the wire; a stored 0 is still sent.
        /// </summary>
        private uint? _activityId;
        private IExtension extensionObject;
        /// <summary>
        /// Created with the object and never reassigned, so itemsData is never null and callers add
        /// to it rather than replace it.
        /// </summary>
        private readonly List<RoleActivityItemsData> _itemsData = new List<RoleActivityItemsData>();

        [ProtoMember(1, IsRequired=false, Name="activityId", DataFormat=DataFormat.TwosComplement)]
        public uint activityId
        {
            get
            {
                // Reading an absent field yields 0, so callers that need to tell "unset" from
                // "zero" must check activityIdSpecified instead.
                uint? nullable = this._activityId;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                // Any assignment, 0 included, marks the field present; after activityId = 0 the
                // specified flag reads true and tag 1 is written with value 0.
                this._activityId = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool activityIdSpecified
        {
            get
            {
                return this._activityId.HasValue;
            }
            set
            {
                // The body runs only when the requested state differs from the current one: true
                // on an absent field stores the getter's 0, false clears it, and true on a present
                // field keeps its value untouched.
                if (value == (this._activityId == null))
                {
                    this._activityId = value ? new uint?(this.activityId) : null;
                }
            }
        }

        /// <summary>
        /// Found by name by protobuf-net, which writes tag 1 only when this returns true, so an
        /// unset id produces no bytes at all.
        /// </summary>
        private bool ShouldSerializeactivityId()
        {
            return this.activityIdSpecified;
        }

        /// <summary>
        /// Follows the component-model Reset convention; clearing through the specified flag drops
        /// the value rather than setting it to 0.
        /// </summary>
        private void ResetactivityId()
        {
            this.activityIdSpecified = false;
        }

        /// <summary>
        /// Written as one length-delimited sub-message per list element under tag 2, so an empty
        /// list adds nothing to the output.
        /// </summary>
        [ProtoMember(2, Name="itemsData", DataFormat=DataFormat.Default)]
        public List<RoleActivityItemsData> itemsData
        {
            get
            {
                return this._itemsData;
            }
        }

        /// <summary>
        /// Holds fields the contract does not declare, so a message read and rewritten keeps them;
        /// with createIfMissing false it can return null when no such fields were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries a list of RoleActivityCommentData under tag 1 and an optional lastDay under tag 2;
    /// here the list has the lower tag, unlike the record type above.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdActivityRoleActivityDataNtf")]
    public class CmdActivityRoleActivityDataNtf : IExtensible
    {
        private uint? _lastDay;
        private IExtension extensionObject;
        private readonly List<RoleActivityCommentData> _data = new List<RoleActivityCommentData>();

        [ProtoMember(1, Name="data", DataFormat=DataFormat.Default)]
        public List<RoleActivityCommentData> data
        {
            get
            {
                return this._data;
            }
        }

        /// <summary>
        /// Encoded as a plain varint; for example lastDay = 300 becomes key byte 0x10 followed by
        /// 0xAC 0x02, and an unset lastDay writes nothing.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="lastDay", DataFormat=DataFormat.TwosComplement)]
        public uint lastDay
        {
            get
            {
                uint? nullable = this._lastDay;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._lastDay = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastDaySpecified
        {
            get
            {
                return this._lastDay.HasValue;
            }
            set
            {
                // Turning the flag on when no value is held gives lastDay a stored 0, which will
                // then be sent.
                if (value == (this._lastDay == null))
                {
                    this._lastDay = value ? new uint?(this.lastDay) : null;
                }
            }
        }

        private bool ShouldSerializelastDay()
        {
            return this.lastDaySpecified;
        }

        private void ResetlastDay()
        {
            this.lastDaySpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one actId (tag 1), its item list (tag 2) and lastDay (tag 3); it reuses
    /// RoleActivityItemsData, the element type of RoleActivityCommentData.itemsData.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdActivityRoleActivityItemDataNtf")]
    public class CmdActivityRoleActivityItemDataNtf : IExtensible
    {
        private uint? _actId;
        private uint? _lastDay;
        private IExtension extensionObject;
        private readonly List<RoleActivityItemsData> _itemData = new List<RoleActivityItemsData>();

        [ProtoMember(1, IsRequired=false, Name="actId", DataFormat=DataFormat.TwosComplement)]
        public uint actId
        {
            get
            {
                uint? nullable = this._actId;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._actId = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool actIdSpecified
        {
            get
            {
                return this._actId.HasValue;
            }
            set
            {
                if (value == (this._actId == null))
                {
                    this._actId = value ? new uint?(this.actId) : null;
                }
            }
        }

        private bool ShouldSerializeactId()
        {
            return this.actIdSpecified;
        }

        private void ResetactId()
        {
            this.actIdSpecified = false;
        }

        /// <summary>
        /// Same read-only list pattern as the other messages: deserialized items are appended to
        /// this instance, never swapped for a new list.
        /// </summary>
        [ProtoMember(2, Name="itemData", DataFormat=DataFormat.Default)]
        public List<RoleActivityItemsData> itemData
        {
            get
            {
                return this._itemData;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="lastDay", DataFormat=DataFormat.TwosComplement)]
        public uint lastDay
        {
            get
            {
                uint? nullable = this._lastDay;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._lastDay = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastDaySpecified
        {
            get
            {
                return this._lastDay.HasValue;
            }
            set
            {
                if (value == (this._lastDay == null))
                {
                    this._lastDay = value ? new uint?(this.lastDay) : null;
                }
            }
        }

        private bool ShouldSerializelastDay()
        {
            return this.lastDaySpecified;
        }

        private void ResetlastDay()
        {
            this.lastDaySpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with three optional uints: actId (tag 1), index (tag 2) and num (tag 3). Members are
    /// declared out of tag order, which has no effect because the wire layout follows the tag
    /// numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdActivityTakeAwardReq")]
    public class CmdActivityTakeAwardReq : IExtensible
    {
        private uint? _actId;
        private uint? _index;
        private uint? _num;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="actId", DataFormat=DataFormat.TwosComplement)]
        public uint actId
        {
            get
            {
                uint? nullable = this._actId;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._actId = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool actIdSpecified
        {
            get
            {
                return this._actId.HasValue;
            }
            set
            {
                if (value == (this._actId == null))
                {
                    this._actId = value ? new uint?(this.actId) : null;
                }
            }
        }

        private bool ShouldSerializeactId()
        {
            return this.actIdSpecified;
        }

        private void ResetactId()
        {
            this.actIdSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool indexSpecified
        {
            get
            {
                return this._index.HasValue;
            }
            set
            {
                if (value == (this._index == null))
                {
                    // Because the getter returns 0 for an absent index, switching this flag on
                    // yields a stored index of 0 that is then serialized.
                    this._index = value ? new uint?(this.index) : null;
                }
            }
        }

        private bool ShouldSerializeindex()
        {
            return this.indexSpecified;
        }

        private void Resetindex()
        {
            this.indexSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool numSpecified
        {
            get
            {
                return this._num.HasValue;
            }
            set
            {
                if (value == (this._num == null))
                {
                    this._num = value ? new uint?(this.num) : null;
                }
            }
        }

        private bool ShouldSerializenum()
        {
            return this.numSpecified;
        }

        private void Resetnum()
        {
            this.numSpecified = false;
        }

        /// <summary>
        /// Unknown fields from an incoming request are kept here, so they survive being serialized
        /// again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 2 is what identifies this field on the wire; renaming the property is harmless, but
        /// changing the number breaks compatibility with the peer.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        public uint index
        {
            get
            {
                uint? nullable = this._index;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._index = new uint?(value);
            }
        }

        [ProtoMember(3, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public uint num
        {
            get
            {
                // An absent num reads as 0, the same as an explicit 0; only numSpecified tells the
                // two apart.
                uint? nullable = this._num;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._num = new uint?(value);
            }
        }
    }
}
