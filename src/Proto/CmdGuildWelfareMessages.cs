/*
 * Three protobuf-net message contracts carry the guild welfare command fields and hold no logic
 * beyond storing them. Each optional scalar sits in a nullable backing field, which lets the class
 * tell an unset field from one set to zero. The public property reads 0 when the field is unset.
 * The Specified property and the private ShouldSerialize and Reset methods expose and clear that
 * state for the serializer, which writes only the fields that are present. Each class also keeps
 * an extension object, so fields the contract does not declare are kept from a read and written
 * out again.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// protobuf-net lays out the four optional fields by their numbers, 1 to 4. A newly constructed
	/// instance serializes to zero bytes, because no field has been set yet.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildWelfareGetGiftRes")]
	public class CmdGuildWelfareGetGiftRes : IExtensible
	{
		/// <summary>
		/// Null means giftId was never assigned or was cleared. This, not the value 0, decides
		/// whether field 1 is written.
		/// </summary>
		private int? _giftId;
		/// <summary>
		/// Only the number 1 goes on the wire, so it must stay fixed for both sides to agree. With
		/// TwosComplement an int is a plain varint: giftId 5 becomes bytes 08 05, while a negative
		/// value such as -1 takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="giftId", DataFormat=DataFormat.TwosComplement)]
		public int giftId
		{
			get
			{
				// An unset field reads as 0, so a caller cannot tell a missing giftId from an
				// explicit 0 without checking giftIdSpecified.
				int? nullable = this._giftId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Any assignment marks the field present, 0 included. A 0 is then written as 08 00
				// rather than left out.
				this._giftId = new int?(value);
			}
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property
		/// grids. It only mirrors the backing field's HasValue.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool giftIdSpecified
		{
			get
			{
				return this._giftId.HasValue;
			}
			set
			{
				// flag is true only when the requested state differs from the current one. Setting
				// true on a field that is already set keeps its value, and setting false on an
				// unset field does nothing.
				bool flag = value == !this._giftId.HasValue;
				if (flag)
				{
					// Turning the flag on for an unset field stores the getter's fallback 0, so
					// the field will then be written as 0. Turning it off drops the stored value.
					this._giftId = (value ? new int?(this.giftId) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this private method by its name and skips field 1 on write when it
		/// returns false.
		/// </summary>
		private bool ShouldSerializegiftId()
		{
			return this.giftIdSpecified;
		}
		/// <summary>
		/// Clearing goes through the Specified setter, so the stored value is discarded and the
		/// getter returns 0 again.
		/// </summary>
		private void ResetgiftId()
		{
			this.giftIdSpecified = false;
		}
		/// <summary>
		/// This is the same nullable pattern as _giftId, for field 2 with tag byte 10.
		/// </summary>
		private int? _myGiftCount;
		[ProtoMember(2, IsRequired=false, Name="myGiftCount", DataFormat=DataFormat.TwosComplement)]
		public int myGiftCount
		{
			get
			{
				int? nullable = this._myGiftCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myGiftCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myGiftCountSpecified
		{
			get
			{
				return this._myGiftCount.HasValue;
			}
			set
			{
				bool flag = value == !this._myGiftCount.HasValue;
				if (flag)
				{
					this._myGiftCount = (value ? new int?(this.myGiftCount) : null);
				}
			}
		}
		private bool ShouldSerializemyGiftCount()
		{
			return this.myGiftCountSpecified;
		}
		private void ResetmyGiftCount()
		{
			this.myGiftCountSpecified = false;
		}
		private uint? _nextGetGiftTime;
		/// <summary>
		/// A uint with TwosComplement is an unsigned varint. For example, 300 is encoded after tag
		/// byte 18 as AC 02, and values of 2^28 or more need five bytes.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="nextGetGiftTime", DataFormat=DataFormat.TwosComplement)]
		public uint nextGetGiftTime
		{
			get
			{
				uint? nullable = this._nextGetGiftTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._nextGetGiftTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool nextGetGiftTimeSpecified
		{
			get
			{
				return this._nextGetGiftTime.HasValue;
			}
			set
			{
				bool flag = value == !this._nextGetGiftTime.HasValue;
				if (flag)
				{
					this._nextGetGiftTime = (value ? new uint?(this.nextGetGiftTime) : null);
				}
			}
		}
		private bool ShouldSerializenextGetGiftTime()
		{
			return this.nextGetGiftTimeSpecified;
		}
		private void ResetnextGetGiftTime()
		{
			this.nextGetGiftTimeSpecified = false;
		}
		private uint? _nextGiftRefreshTime;
		/// <summary>
		/// Field 4 uses tag byte 20. When unset it reads as 0u, exactly like field 3.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="nextGiftRefreshTime", DataFormat=DataFormat.TwosComplement)]
		public uint nextGiftRefreshTime
		{
			get
			{
				uint? nullable = this._nextGiftRefreshTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._nextGiftRefreshTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool nextGiftRefreshTimeSpecified
		{
			get
			{
				return this._nextGiftRefreshTime.HasValue;
			}
			set
			{
				bool flag = value == !this._nextGiftRefreshTime.HasValue;
				if (flag)
				{
					this._nextGiftRefreshTime = (value ? new uint?(this.nextGiftRefreshTime) : null);
				}
			}
		}
		private bool ShouldSerializenextGiftRefreshTime()
		{
			return this.nextGiftRefreshTimeSpecified;
		}
		private void ResetnextGiftRefreshTime()
		{
			this.nextGiftRefreshTimeSpecified = false;
		}
		/// <summary>
		/// Holds data for field numbers this contract does not declare. It stays null until the
		/// serializer stores such a field or a caller asks for it with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Extensible.GetExtensionObject creates the store through the ref parameter only when
			// createIfMissing is true. Otherwise it returns the current value, which may be null.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields, so an instance serializes to an empty message. Only undeclared incoming
	/// fields, kept in the extension object, can give it content.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildWelfareGetOffExpTimReq")]
	public class CmdGuildWelfareGetOffExpTimReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGuildWelfareGetOffExpTimRes")]
	public class CmdGuildWelfareGetOffExpTimRes : IExtensible
	{
		/// <summary>
		/// Unset and 0 both read as 0u here, so check offExpGainCountSpecified to tell them apart.
		/// </summary>
		private uint? _offExpGainCount;
		[ProtoMember(1, IsRequired=false, Name="offExpGainCount", DataFormat=DataFormat.TwosComplement)]
		public uint offExpGainCount
		{
			get
			{
				uint? nullable = this._offExpGainCount;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._offExpGainCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool offExpGainCountSpecified
		{
			get
			{
				return this._offExpGainCount.HasValue;
			}
			set
			{
				// Only a change of presence does anything. Enabling an unset field stores 0u, so
				// it will be written as 08 00.
				bool flag = value == !this._offExpGainCount.HasValue;
				if (flag)
				{
					this._offExpGainCount = (value ? new uint?(this.offExpGainCount) : null);
				}
			}
		}
		private bool ShouldSerializeoffExpGainCount()
		{
			return this.offExpGainCountSpecified;
		}
		private void ResetoffExpGainCount()
		{
			this.offExpGainCountSpecified = false;
		}
		/// <summary>
		/// Field 2 has tag byte 10. It follows the same rule: when it is missing from a received
		/// message it reads as 0u and is not written back.
		/// </summary>
		private uint? _lastOffExpTimeGainTime;
		[ProtoMember(2, IsRequired=false, Name="lastOffExpTimeGainTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastOffExpTimeGainTime
		{
			get
			{
				uint? nullable = this._lastOffExpTimeGainTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastOffExpTimeGainTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastOffExpTimeGainTimeSpecified
		{
			get
			{
				return this._lastOffExpTimeGainTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastOffExpTimeGainTime.HasValue;
				if (flag)
				{
					this._lastOffExpTimeGainTime = (value ? new uint?(this.lastOffExpTimeGainTime) : null);
				}
			}
		}
		private bool ShouldSerializelastOffExpTimeGainTime()
		{
			return this.lastOffExpTimeGainTimeSpecified;
		}
		private void ResetlastOffExpTimeGainTime()
		{
			this.lastOffExpTimeGainTimeSpecified = false;
		}
		/// <summary>
		/// Keeps undeclared fields from a parsed message so that a later write of this instance
		/// emits them again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
