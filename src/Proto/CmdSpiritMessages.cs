/*
 * Defines four protobuf-net message types whose fields are uint ids, end times and indexes, a bool
 * switch, and two repeated uint lists. Each scalar field keeps a nullable backing value, so a
 * field that is absent can be told apart from one sent as zero or false. The public property reads
 * the default when the field is absent, and the paired Specified property reports and toggles
 * presence. The ShouldSerialize and Reset methods let the serializer skip absent fields, and
 * unknown fields read from the wire are kept per instance through IExtensible.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// The contract name is used in generated schemas. On the wire, fields are identified only by
	/// the ProtoMember numbers below, so those numbers must stay stable; the property names are
	/// free to change.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSpiritActiveTimeNtf")]
	public class CmdSpiritActiveTimeNtf : IExtensible
	{
		/// <summary>
		/// Null means the field was never set or was not present on the wire. A stored 0 means it
		/// was sent as 0, which the uint property alone cannot show.
		/// </summary>
		private uint? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public uint id
		{
			get
			{
				// Reads 0 when absent, so callers that need to know whether id arrived must check
				// idSpecified instead of testing for 0.
				uint? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				// Acts only when the requested state differs from the current one. With _id null,
				// setting true evaluates true == true and stores the current getter value, 0. With
				// _id = 5, setting true evaluates true == false and leaves 5 untouched. Setting
				// false on a present value clears it to null.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new uint?(this.id) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this through the ShouldSerialize naming convention; returning false
		/// leaves tag 1 out of the output entirely.
		/// </summary>
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		/// <summary>
		/// Pairs with ShouldSerializeid through the Reset naming convention; clearing presence
		/// makes the next serialization omit the field.
		/// </summary>
		private void Resetid()
		{
			this.idSpecified = false;
		}
		private uint? _endTime;
		/// <summary>
		/// Uses the same presence pattern as id, under tag 2. As a uint it is encoded as an
		/// unsigned varint, so values up to 127 take one byte.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="endTime", DataFormat=DataFormat.TwosComplement)]
		public uint endTime
		{
			get
			{
				uint? nullable = this._endTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._endTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool endTimeSpecified
		{
			get
			{
				return this._endTime.HasValue;
			}
			set
			{
				bool flag = value == !this._endTime.HasValue;
				if (flag)
				{
					this._endTime = (value ? new uint?(this.endTime) : null);
				}
			}
		}
		private bool ShouldSerializeendTime()
		{
			return this.endTimeSpecified;
		}
		private void ResetendTime()
		{
			this.endTimeSpecified = false;
		}
		private IExtension extensionObject;
		/// <summary>
		/// Delegates to protobuf-net's Extensible helper, which creates the store on first use only
		/// when createIfMissing is true. Fields with tags this class does not declare are kept
		/// there and written back when the message is reserialized.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSpiritEquipOnOffReq")]
	public class CmdSpiritEquipOnOffReq : IExtensible
	{
		private uint? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public uint id
		{
			get
			{
				uint? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool idSpecified
		{
			get
			{
				return this._id.HasValue;
			}
			set
			{
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new uint?(this.id) : null);
				}
			}
		}
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		/// <summary>
		/// Stored as bool? so that an explicit false differs from absent. Both read as false
		/// through onoff, so only onoffSpecified tells them apart.
		/// </summary>
		private bool? _onoff;
		[ProtoMember(2, IsRequired=false, Name="onoff", DataFormat=DataFormat.Default)]
		public bool onoff
		{
			get
			{
				bool? nullable = this._onoff;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._onoff = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool onoffSpecified
		{
			get
			{
				return this._onoff.HasValue;
			}
			set
			{
				bool flag = value == !this._onoff.HasValue;
				if (flag)
				{
					this._onoff = (value ? new bool?(this.onoff) : null);
				}
			}
		}
		private bool ShouldSerializeonoff()
		{
			return this.onoffSpecified;
		}
		private void Resetonoff()
		{
			this.onoffSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSpiritEquipOnOffRes")]
	public class CmdSpiritEquipOnOffRes : IExtensible
	{
		private uint? _currIndex;
		[ProtoMember(1, IsRequired=false, Name="currIndex", DataFormat=DataFormat.TwosComplement)]
		public uint currIndex
		{
			get
			{
				uint? nullable = this._currIndex;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._currIndex = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool currIndexSpecified
		{
			get
			{
				return this._currIndex.HasValue;
			}
			set
			{
				bool flag = value == !this._currIndex.HasValue;
				if (flag)
				{
					this._currIndex = (value ? new uint?(this.currIndex) : null);
				}
			}
		}
		private bool ShouldSerializecurrIndex()
		{
			return this.currIndexSpecified;
		}
		private void ResetcurrIndex()
		{
			this.currIndexSpecified = false;
		}
		private uint? _lastId;
		[ProtoMember(2, IsRequired=false, Name="lastId", DataFormat=DataFormat.TwosComplement)]
		public uint lastId
		{
			get
			{
				uint? nullable = this._lastId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastIdSpecified
		{
			get
			{
				return this._lastId.HasValue;
			}
			set
			{
				bool flag = value == !this._lastId.HasValue;
				if (flag)
				{
					this._lastId = (value ? new uint?(this.lastId) : null);
				}
			}
		}
		private bool ShouldSerializelastId()
		{
			return this.lastIdSpecified;
		}
		private void ResetlastId()
		{
			this.lastIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSpiritInfoNtf")]
	public class CmdSpiritInfoNtf : IExtensible
	{
		private uint? _currId;
		[ProtoMember(1, IsRequired=false, Name="currId", DataFormat=DataFormat.TwosComplement)]
		public uint currId
		{
			get
			{
				uint? nullable = this._currId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._currId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool currIdSpecified
		{
			get
			{
				return this._currId.HasValue;
			}
			set
			{
				bool flag = value == !this._currId.HasValue;
				if (flag)
				{
					this._currId = (value ? new uint?(this.currId) : null);
				}
			}
		}
		private bool ShouldSerializecurrId()
		{
			return this.currIdSpecified;
		}
		private void ResetcurrId()
		{
			this.currIdSpecified = false;
		}
		/// <summary>
		/// Readonly and created with the instance, so ids is never null. The property has no
		/// setter, so deserialization and callers fill the existing list rather than replacing it.
		/// </summary>
		private readonly List<uint> _ids = new List<uint>();
		[ProtoMember(2, Name="ids", DataFormat=DataFormat.TwosComplement)]
		public List<uint> ids
		{
			get
			{
				return this._ids;
			}
		}
		private uint? _lastId;
		[ProtoMember(3, IsRequired=false, Name="lastId", DataFormat=DataFormat.TwosComplement)]
		public uint lastId
		{
			get
			{
				uint? nullable = this._lastId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastIdSpecified
		{
			get
			{
				return this._lastId.HasValue;
			}
			set
			{
				bool flag = value == !this._lastId.HasValue;
				if (flag)
				{
					this._lastId = (value ? new uint?(this.lastId) : null);
				}
			}
		}
		private bool ShouldSerializelastId()
		{
			return this.lastIdSpecified;
		}
		private void ResetlastId()
		{
			this.lastIdSpecified = false;
		}
		/// <summary>
		/// A repeated field under tag 4, separate from ids. Nothing in this class ties the lengths
		/// or order of the two lists to each other.
		/// </summary>
		private readonly List<uint> _endTime = new List<uint>();
		[ProtoMember(4, Name="endTime", DataFormat=DataFormat.TwosComplement)]
		public List<uint> endTime
		{
			get
			{
				return this._endTime;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
