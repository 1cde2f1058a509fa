/*
 * Declares protobuf-net contracts for one notification holding a repeated list of messages and a
 * request/response pair with optional 32-bit fields. Each optional scalar is kept nullable and
 * exposed through a getter that yields 0 when unset. Specified, ShouldSerialize and Reset members
 * control whether it reaches the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRetrieveDataNtf")]
	public class CmdRetrieveDataNtf : IExtensible
	{
		/// <summary>
		/// The list is created once and never replaced, so it is never null. Deserializing appends
		/// one entry per field-1 occurrence, and an empty list writes nothing.
		/// </summary>
		private readonly List<RetrieveData> _retrieveData = new List<RetrieveData>();
		[ProtoMember(1, Name="retrieveData", DataFormat=DataFormat.Default)]
		public List<RetrieveData> retrieveData
		{
			get
			{
				return this._retrieveData;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRetrieveRetrieveReq")]
	public class CmdRetrieveRetrieveReq : IExtensible
	{
		/// <summary>
		/// With TwosComplement an int is written as a plain varint, so 300 takes two bytes (0xAC
		/// 0x02) while any negative value takes ten.
		/// </summary>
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
				// Only acts when the request differs from the current state; setting true on an
				// unset field stores 0, so that 0 is then sent.
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		/// <summary>
		/// Named by the protobuf-net ShouldSerialize convention; returning false leaves field 1 out
		/// of the output.
		/// </summary>
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		/// <summary>
		/// Clears the value through the Specified setter, so afterwards infoId reads 0 and is no
		/// longer written.
		/// </summary>
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		/// <summary>
		/// Field 2's key byte is (2 &lt;&lt; 3) | 0 = 0x10, the varint wire type.
		/// </summary>
		private int? _retrieveType;
		[ProtoMember(2, IsRequired=false, Name="retrieveType", DataFormat=DataFormat.TwosComplement)]
		public int retrieveType
		{
			get
			{
				int? nullable = this._retrieveType;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._retrieveType = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool retrieveTypeSpecified
		{
			get
			{
				return this._retrieveType.HasValue;
			}
			set
			{
				bool flag = value == !this._retrieveType.HasValue;
				if (flag)
				{
					this._retrieveType = (value ? new int?(this.retrieveType) : null);
				}
			}
		}
		private bool ShouldSerializeretrieveType()
		{
			return this.retrieveTypeSpecified;
		}
		private void ResetretrieveType()
		{
			this.retrieveTypeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdRetrieveRetrieveRes")]
	public class CmdRetrieveRetrieveRes : IExtensible
	{
		/// <summary>
		/// Tag 1 here is independent of the request's tag 1; each contract numbers its own fields.
		/// </summary>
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
		/// Unsigned, so a value above int.MaxValue such as 3000000000 still fits, encoded as a
		/// five-byte varint.
		/// </summary>
		private uint? _leftTimes;
		[ProtoMember(2, IsRequired=false, Name="leftTimes", DataFormat=DataFormat.TwosComplement)]
		public uint leftTimes
		{
			get
			{
				uint? nullable = this._leftTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._leftTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool leftTimesSpecified
		{
			get
			{
				return this._leftTimes.HasValue;
			}
			set
			{
				bool flag = value == !this._leftTimes.HasValue;
				if (flag)
				{
					this._leftTimes = (value ? new uint?(this.leftTimes) : null);
				}
			}
		}
		private bool ShouldSerializeleftTimes()
		{
			return this.leftTimesSpecified;
		}
		private void ResetleftTimes()
		{
			this.leftTimesSpecified = false;
		}
		/// <summary>
		/// Keeps fields read from the wire that this contract does not declare. It is created
		/// lazily when createIfMissing is true, so those fields can be written back out.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
