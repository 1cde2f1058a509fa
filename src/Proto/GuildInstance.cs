/*
 * Defines two protobuf-net message contracts: GuildInstanceInfo, with eleven optional int and uint
 * fields, which the notifications in CmdGuildInstance.cs embed, and GuildInstanceRecord, with two
 * optional fields. Every field runs the same cycle: a nullable backing value; a property that
 * reads 0 when unset and marks the field present when assigned; a Specified property that switches
 * presence; a ShouldSerialize method protobuf-net checks before writing; and a Reset that unsets
 * it. The classes share no state, and the only order needed is to assign a field before
 * serializing if it is to appear on the wire.
 */
using System;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// Tags 1 to 11 are the field identities on the wire, so renumbering or reusing one breaks data
	/// already encoded. Each tag fits the one-byte key range of 1 to 15. For example, tag 11 as a
	/// varint has the key (11 &lt;&lt; 3) | 0 = 88.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GuildInstanceInfo")]
	public class GuildInstanceInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nullable, so that "never set" and "set to 0" stay distinct here even though the getter
        /// returns 0 for both.
        /// </summary>
        private int? _activityId;
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"activityId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityId
        {
            get { return this._activityId ?? default(int); }
            set { this._activityId = value; }
        }

        /// <summary>
        /// XmlIgnore and Browsable(false) hide this flag from XML serialization and property grids,
        /// while protobuf-net and code still use it to read or change presence.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool activityIdSpecified
        {
            get { return this._activityId != null; }
            set
            {
                // Comparing the request with the current null state makes the setter idempotent.
                // True on an absent field stores the getter's 0, false on a present field nulls
                // it, and a matching request changes nothing, so a stored value is never
                // overwritten here.
                if (value == (this._activityId == null))
                {
                    this._activityId = value ? this.activityId : (int?)null;
                }
            }
        }
        /// <summary>
        /// Returning false makes protobuf-net skip tag 1 entirely, so a reader gets
        /// activityIdSpecified false rather than a 0.
        /// </summary>
        private bool ShouldSerializeactivityId() { return this.activityIdSpecified; }
        /// <summary>
        /// Goes through the Specified setter, so it nulls the field only when it is present.
        /// </summary>
        private void ResetactivityId() { this.activityIdSpecified = false; }

        private uint? _lastTime;
        /// <summary>
        /// A uint under TwosComplement is an unsigned varint. A value below 128 takes one byte, 300
        /// takes two, and the maximum, 4294967295, takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastTime
        {
            get { return this._lastTime ?? default(uint); }
            set { this._lastTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastTimeSpecified
        {
            get { return this._lastTime != null; }
            set
            {
                if (value == (this._lastTime == null))
                {
                    this._lastTime = value ? this.lastTime : (uint?)null;
                }
            }
        }

        private bool ShouldSerializelastTime() { return this.lastTimeSpecified; }
        private void ResetlastTime() { this.lastTimeSpecified = false; }

        private int? _lastInsId;
        /// <summary>
        /// For a signed int with TwosComplement, negative values are sign-extended to 64 bits and
        /// always cost ten bytes; no ZigZag encoding is used.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"lastInsId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastInsId
        {
            get { return this._lastInsId ?? default(int); }
            set { this._lastInsId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastInsIdSpecified
        {
            get { return this._lastInsId != null; }
            set
            {
                if (value == (this._lastInsId == null))
                {
                    this._lastInsId = value ? this.lastInsId : (int?)null;
                }
            }
        }

        private bool ShouldSerializelastInsId() { return this.lastInsIdSpecified; }
        private void ResetlastInsId() { this.lastInsIdSpecified = false; }

        /// <summary>
        /// Assigning curOpenedMode = 0 still sets curOpenedModeSpecified to true, and a zero is
        /// written on the wire. Only leaving the field unset, or setting the Specified flag to
        /// false, omits it.
        /// </summary>
        private uint? _curOpenedMode;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curOpenedMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint curOpenedMode
        {
            get { return this._curOpenedMode ?? default(uint); }
            set { this._curOpenedMode = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool curOpenedModeSpecified
        {
            get { return this._curOpenedMode != null; }
            set
            {
                if (value == (this._curOpenedMode == null))
                {
                    this._curOpenedMode = value ? this.curOpenedMode : (uint?)null;
                }
            }
        }

        private bool ShouldSerializecurOpenedMode() { return this.curOpenedModeSpecified; }
        private void ResetcurOpenedMode() { this.curOpenedModeSpecified = false; }

        private uint? _curState;
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"curState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint curState
        {
            get { return this._curState ?? default(uint); }
            set { this._curState = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool curStateSpecified
        {
            get { return this._curState != null; }
            set
            {
                if (value == (this._curState == null))
                {
                    this._curState = value ? this.curState : (uint?)null;
                }
            }
        }

        private bool ShouldSerializecurState() { return this.curStateSpecified; }
        private void ResetcurState() { this.curStateSpecified = false; }

        /// <summary>
        /// This createTime is separate from the field of the same name in CmdGuildInstanceEnterNtf,
        /// and each message keeps its own backing value.
        /// </summary>
        private uint? _createTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint createTime
        {
            get { return this._createTime ?? default(uint); }
            set { this._createTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool createTimeSpecified
        {
            get { return this._createTime != null; }
            set
            {
                if (value == (this._createTime == null))
                {
                    this._createTime = value ? this.createTime : (uint?)null;
                }
            }
        }
        private bool ShouldSerializecreateTime() { return this.createTimeSpecified; }
        private void ResetcreateTime() { this.createTimeSpecified = false; }

        private uint? _joinNum;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"joinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint joinNum
        {
            get { return this._joinNum ?? default(uint); }
            set { this._joinNum = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool joinNumSpecified
        {
            get { return this._joinNum != null; }
            set
            {
                if (value == (this._joinNum == null))
                {
                    this._joinNum = value ? this.joinNum : (uint?)null;
                }
            }
        }
        private bool ShouldSerializejoinNum() { return this.joinNumSpecified; }
        private void ResetjoinNum() { this.joinNumSpecified = false; }


        /// <summary>
        /// The definiteTime, definiteMode, lastDefRefreshTime and curDefiniteTime fields are
        /// checked neither against each other nor against the rest. For example, curDefiniteTime
        /// can be present while definiteTime is absent.
        /// </summary>
        private uint? _definiteTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"definiteTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint definiteTime
        {
            get { return this._definiteTime ?? default(uint); }
            set { this._definiteTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool definiteTimeSpecified
        {
            get { return this._definiteTime != null; }
            set
            {
                if (value == (this._definiteTime == null))
                {
                    this._definiteTime = value ? this.definiteTime : (uint?)null;
                }
            }
        }
        private bool ShouldSerializedefiniteTime() { return this.definiteTimeSpecified; }
        private void ResetdefiniteTime() { this.definiteTimeSpecified = false; }

        private uint? _definiteMode;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"definiteMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint definiteMode
        {
            get { return this._definiteMode ?? default(uint); }
            set { this._definiteMode = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool definiteModeSpecified
        {
            get { return this._definiteMode != null; }
            set
            {
                if (value == (this._definiteMode == null))
                {
                    this._definiteMode = value ? this.definiteMode : (uint?)null;
                }
            }
        }
        private bool ShouldSerializedefiniteMode() { return this.definiteModeSpecified; }
        private void ResetdefiniteMode() { this.definiteModeSpecified = false; }

        private uint? _lastDefRefreshTime;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"lastDefRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastDefRefreshTime
        {
            get { return this._lastDefRefreshTime ?? default(uint); }
            set { this._lastDefRefreshTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastDefRefreshTimeSpecified
        {
            get { return this._lastDefRefreshTime != null; }
            set
            {
                if (value == (this._lastDefRefreshTime == null))
                {
                    this._lastDefRefreshTime = value ? this.lastDefRefreshTime : (uint?)null;
                }
            }
        }
        private bool ShouldSerializelastDefRefreshTime() { return this.lastDefRefreshTimeSpecified; }
        private void ResetlastDefRefreshTime() { this.lastDefRefreshTimeSpecified = false; }

        private uint? _curDefiniteTime;
        /// <summary>
        /// A field added after this one needs an unused tag, and tags from 16 upward take a
        /// two-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"curDefiniteTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint curDefiniteTime
        {
            get { return this._curDefiniteTime ?? default(uint); }
            set { this._curDefiniteTime = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool curDefiniteTimeSpecified
        {
            get { return this._curDefiniteTime != null; }
            set
            {
                if (value == (this._curDefiniteTime == null))
                {
                    this._curDefiniteTime = value ? this.curDefiniteTime : (uint?)null;
                }
            }
        }
        private bool ShouldSerializecurDefiniteTime() { return this.curDefiniteTimeSpecified; }
        private void ResetcurDefiniteTime() { this.curDefiniteTimeSpecified = false; }

        /// <summary>
        /// Keeps tags this contract does not declare, such as a tag 12 sent by a newer peer, so
        /// they are written back out when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

	/// <summary>
	/// A separate, smaller contract with its own tag space. Tag 2 here is lastLeaveTime, while tag
	/// 2 in GuildInstanceInfo is lastTime, so bytes of one type parsed as the other would load
	/// without error into the wrong field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = "GuildInstanceRecord")]
	public class GuildInstanceRecord : global::ProtoBuf.IExtensible
	{
		private int? _activityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int activityId
		{
			get { return this._activityId ?? default(int); }
			set { this._activityId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool activityIdSpecified
		{
			get { return this._activityId != null; }
			set
			{
				if (value == (this._activityId == null))
				{
					this._activityId = value ? this.activityId : (int?)null;
				}
			}
		}
		private bool ShouldSerializeactivityId() { return this.activityIdSpecified; }
		private void ResetactivityId() { this.activityIdSpecified = false; }

		/// <summary>
		/// An unset value reads as 0, so only lastLeaveTimeSpecified shows whether a time was
		/// actually recorded.
		/// </summary>
		private uint? _lastLeaveTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastLeaveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastLeaveTime
		{
			get { return this._lastLeaveTime ?? default(uint); }
			set { this._lastLeaveTime = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastLeaveTimeSpecified
		{
			get { return this._lastLeaveTime != null; }
			set
			{
				if (value == (this._lastLeaveTime == null))
				{
					this._lastLeaveTime = value ? this.lastLeaveTime : (uint?)null;
				}
			}
		}

		/// <summary>
		/// protobuf-net checks this before writing tag 2.
		/// </summary>
		private bool ShouldSerializelastLeaveTime()
		{ return this.lastLeaveTimeSpecified; }
		private void ResetlastLeaveTime()
		{ this.lastLeaveTimeSpecified = false; }


		/// <summary>
		/// Each instance has its own unknown-field store, created lazily as in GuildInstanceInfo.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
