/*
 * Request and response messages for guild building equip-make, serialized with protobuf-net. Each
 * optional scalar is held in a nullable field, so a value sent as zero can be told apart from one
 * never sent. Each such field is paired with a Specified flag, a ShouldSerialize check and a Reset
 * method.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Has no data members, so it serializes to an empty body; only the message type carries
	/// meaning.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildBuildingEquipMakeDataReq")]
	public class CmdGuildBuildingEquipMakeDataReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGuildBuildingEquipMakeReq")]
	public class CmdGuildBuildingEquipMakeReq : IExtensible
	{
		/// <summary>
		/// Null means the value was never set or was not on the wire. The getter below then reports
		/// 0, so read idSpecified to tell "absent" from an explicit 0.
		/// </summary>
		private int? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				int? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new int?(value);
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
				// Acts only when the requested state differs from the current one. Example: with
				// _id unset, idSpecified = true stores this.id, which reads 0. With _id = 5,
				// idSpecified = false clears it to null, and idSpecified = true leaves the 5
				// alone.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new int?(this.id) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds ShouldSerialize&lt;member&gt; by name and writes field 1 only when it
		/// returns true, so an unset id is omitted.
		/// </summary>
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		/// <summary>
		/// Holds fields with unknown tags from the input so they survive a read-then-write; it is
		/// created only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGuildBuildingEquipMakeRes")]
	public class CmdGuildBuildingEquipMakeRes : IExtensible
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
		/// Follows the same nullable pattern under tag 2. With TwosComplement, a negative value is
		/// written as a ten-byte varint.
		/// </summary>
		private int? _blessValue;
		[ProtoMember(2, IsRequired=false, Name="blessValue", DataFormat=DataFormat.TwosComplement)]
		public int blessValue
		{
			get
			{
				int? nullable = this._blessValue;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._blessValue = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool blessValueSpecified
		{
			get
			{
				return this._blessValue.HasValue;
			}
			set
			{
				bool flag = value == !this._blessValue.HasValue;
				if (flag)
				{
					this._blessValue = (value ? new int?(this.blessValue) : null);
				}
			}
		}
		private bool ShouldSerializeblessValue()
		{
			return this.blessValueSpecified;
		}
		private void ResetblessValue()
		{
			this.blessValueSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
