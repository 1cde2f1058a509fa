/*
 * Five protobuf-net contracts built from a few optional values: roleId (ulong), infoId (int),
 * npcId (uint) and, only in CmdProgressLoadNtf, leftTime and totalTime as floats. Both requests
 * carry infoId and npcId; all three notifications carry roleId and npcId, and
 * CmdProgressCompleteNtf and CmdProgressLoadNtf add infoId. Every scalar keeps presence in a
 * nullable backing field exposed through a Specified property and private ShouldSerialize/Reset
 * hooks, so an unset field is left off the wire and reads back as 0. Field numbers for the same
 * name differ between messages, so values must be matched by property, not by position.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Fields: roleId 1 (ulong), infoId 2 (int), npcId 3 (uint), all optional.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdProgressCompleteNtf")]
	public class CmdProgressCompleteNtf : IExtensible
	{
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				// An unset roleId reads as 0uL; roleIdSpecified is the only way to tell it from an
				// explicit 0.
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				// Acts only when presence must flip. For example, with roleId holding 42,
				// roleIdSpecified = true gives (true == !true), which is false, so 42 is left
				// untouched.
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		private int? _infoId;
		/// <summary>
		/// infoId is a signed int under TwosComplement, not zigzag: infoId -1 is written as a
		/// ten-byte varint, while an explicit 0 still goes out as one value byte.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		/// <summary>
		/// npcId is field 3 here but field 2 in both request messages and field 1 in
		/// CmdProgressTerminateNtf, so values must be copied property by property, not as raw
		/// bytes.
		/// </summary>
		private uint? _npcId;
		[ProtoMember(3, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement)]
		public uint npcId
		{
			get
			{
				uint? nullable = this._npcId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._npcId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool npcIdSpecified
		{
			get
			{
				return this._npcId.HasValue;
			}
			set
			{
				bool flag = value == !this._npcId.HasValue;
				if (flag)
				{
					this._npcId = (value ? new uint?(this.npcId) : null);
				}
			}
		}
		private bool ShouldSerializenpcId()
		{
			return this.npcIdSpecified;
		}
		private void ResetnpcId()
		{
			this.npcIdSpecified = false;
		}
		/// <summary>
		/// Keeps unknown fields read from the wire so they are written back when the message is
		/// re-sent.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same layout as CmdProgressLoadReq, infoId 1 and npcId 2, so bytes of one parse as the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdProgressCompleteReq")]
	public class CmdProgressCompleteReq : IExtensible
	{
		private int? _infoId;
		[ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				// Trace: infoId unset, then infoIdSpecified = true stores 0, so field 1 is sent as
				// 0 instead of being skipped.
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		private uint? _npcId;
		[ProtoMember(2, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement)]
		public uint npcId
		{
			get
			{
				uint? nullable = this._npcId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._npcId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool npcIdSpecified
		{
			get
			{
				return this._npcId.HasValue;
			}
			set
			{
				bool flag = value == !this._npcId.HasValue;
				if (flag)
				{
					this._npcId = (value ? new uint?(this.npcId) : null);
				}
			}
		}
		private bool ShouldSerializenpcId()
		{
			return this.npcIdSpecified;
		}
		/// <summary>
		/// Clears npcId through npcIdSpecified; if the field is already absent, the setter's check
		/// fails and nothing changes.
		/// </summary>
		private void ResetnpcId()
		{
			this.npcIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Layout: roleId 1, npcId 2, leftTime 3, totalTime 4, infoId 5. The two time fields are floats
	/// and appear only in this message.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdProgressLoadNtf")]
	public class CmdProgressLoadNtf : IExtensible
	{
		private ulong? _roleId;
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		private uint? _npcId;
		[ProtoMember(2, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement)]
		public uint npcId
		{
			get
			{
				uint? nullable = this._npcId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._npcId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool npcIdSpecified
		{
			get
			{
				return this._npcId.HasValue;
			}
			set
			{
				bool flag = value == !this._npcId.HasValue;
				if (flag)
				{
					this._npcId = (value ? new uint?(this.npcId) : null);
				}
			}
		}
		private bool ShouldSerializenpcId()
		{
			return this.npcIdSpecified;
		}
		private void ResetnpcId()
		{
			this.npcIdSpecified = false;
		}
		private float? _leftTime;
		/// <summary>
		/// FixedSize maps a float to a 4-byte fixed32 field, so every present leftTime costs four
		/// bytes plus its tag, whatever its value.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="leftTime", DataFormat=DataFormat.FixedSize)]
		public float leftTime
		{
			get
			{
				float? nullable = this._leftTime;
				// Absent reads as 0f, which cannot be told apart from an explicit zero without
				// leftTimeSpecified.
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._leftTime = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool leftTimeSpecified
		{
			get
			{
				return this._leftTime.HasValue;
			}
			set
			{
				// Trace: leftTime = 2.5f, then leftTimeSpecified = false, so (false == !true)
				// holds and the field becomes null; field 3 is dropped. Setting it true again
				// stores 0f, not 2.5f.
				bool flag = value == !this._leftTime.HasValue;
				if (flag)
				{
					this._leftTime = (value ? new float?(this.leftTime) : null);
				}
			}
		}
		private bool ShouldSerializeleftTime()
		{
			return this.leftTimeSpecified;
		}
		private void ResetleftTime()
		{
			this.leftTimeSpecified = false;
		}
		private float? _totalTime;
		/// <summary>
		/// totalTime is set and read on its own; nothing in this class ties it to leftTime or
		/// checks leftTime &lt;= totalTime.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="totalTime", DataFormat=DataFormat.FixedSize)]
		public float totalTime
		{
			get
			{
				float? nullable = this._totalTime;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._totalTime = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool totalTimeSpecified
		{
			get
			{
				return this._totalTime.HasValue;
			}
			set
			{
				bool flag = value == !this._totalTime.HasValue;
				if (flag)
				{
					this._totalTime = (value ? new float?(this.totalTime) : null);
				}
			}
		}
		private bool ShouldSerializetotalTime()
		{
			return this.totalTimeSpecified;
		}
		private void ResettotalTime()
		{
			this.totalTimeSpecified = false;
		}
		private int? _infoId;
		/// <summary>
		/// infoId sits at field 5 here, after the two time fields, unlike field 2 in
		/// CmdProgressCompleteNtf and field 1 in the requests.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with infoId (1) and npcId (2). Both start absent, so an untouched instance
	/// serializes to nothing.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdProgressLoadReq")]
	public class CmdProgressLoadReq : IExtensible
	{
		private int? _infoId;
		[ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				// Flips presence only on a mismatch: setting true on an unset infoId stores 0, and
				// setting false on a stored 12 nulls it.
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		private uint? _npcId;
		[ProtoMember(2, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement)]
		public uint npcId
		{
			get
			{
				uint? nullable = this._npcId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._npcId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool npcIdSpecified
		{
			get
			{
				return this._npcId.HasValue;
			}
			set
			{
				bool flag = value == !this._npcId.HasValue;
				if (flag)
				{
					this._npcId = (value ? new uint?(this.npcId) : null);
				}
			}
		}
		private bool ShouldSerializenpcId()
		{
			return this.npcIdSpecified;
		}
		private void ResetnpcId()
		{
			this.npcIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries npcId as field 1 and roleId as field 2, the reverse of their relative order in the
	/// other notifications, and has no infoId.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdProgressTerminateNtf")]
	public class CmdProgressTerminateNtf : IExtensible
	{
		private uint? _npcId;
		[ProtoMember(1, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement)]
		public uint npcId
		{
			get
			{
				uint? nullable = this._npcId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._npcId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool npcIdSpecified
		{
			get
			{
				return this._npcId.HasValue;
			}
			set
			{
				bool flag = value == !this._npcId.HasValue;
				if (flag)
				{
					this._npcId = (value ? new uint?(this.npcId) : null);
				}
			}
		}
		private bool ShouldSerializenpcId()
		{
			return this.npcIdSpecified;
		}
		private void ResetnpcId()
		{
			this.npcIdSpecified = false;
		}
		private ulong? _roleId;
		/// <summary>
		/// roleId is a ulong varint: a 0 written explicitly costs one value byte, while an unset
		/// roleId costs none.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				ulong? nullable = this._roleId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._roleId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return this._roleId.HasValue;
			}
			set
			{
				// Trace: roleId = 9, then roleIdSpecified = false, so (false == !true) is true and
				// _roleId becomes null; roleId now reads 0uL.
				bool flag = value == !this._roleId.HasValue;
				if (flag)
				{
					this._roleId = (value ? new ulong?(this.roleId) : null);
				}
			}
		}
		private bool ShouldSerializeroleId()
		{
			// Returns roleIdSpecified, so protobuf-net writes field 2 only when a value, even 0,
			// was assigned.
			return this.roleIdSpecified;
		}
		private void ResetroleId()
		{
			this.roleIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
