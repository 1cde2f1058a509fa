/*
 * Defines protobuf-net messages that return shop item lists. CmdShopBlackListRes carries an
 * optional int shopId, two optional uint values and a BlackShopItem list. CmdShopNormalRecordRes
 * pairs an optional shopId with a NormalShopItem list, and CmdShopGuildRecordRes carries only a
 * GuildShopItem list. Optional scalars use the nullable-with-Specified pattern, so a consumer
 * checks shopIdSpecified rather than treating 0 as absent. Lists are created with the object and
 * filled in place on read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdShopBlackListRes")]
	public class CmdShopBlackListRes : IExtensible
	{
		/// <summary>
		/// shopId is a signed int written as TwosComplement. Values 0 to 127 take one byte, while
		/// any negative value, such as -1, takes ten bytes.
		/// </summary>
		private int? _shopId;
		[ProtoMember(1, IsRequired=false, Name="shopId", DataFormat=DataFormat.TwosComplement)]
		public int shopId
		{
			get
			{
				int? nullable = this._shopId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._shopId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool shopIdSpecified
		{
			get
			{
				return this._shopId.HasValue;
			}
			set
			{
				// With shopId unset, shopIdSpecified = true stores 0 through the getter, so the
				// message then carries shop 0. Setting false clears any stored id.
				bool flag = value == !this._shopId.HasValue;
				if (flag)
				{
					this._shopId = (value ? new int?(this.shopId) : null);
				}
			}
		}
		private bool ShouldSerializeshopId()
		{
			return this.shopIdSpecified;
		}
		private void ResetshopId()
		{
			this.shopIdSpecified = false;
		}
		/// <summary>
		/// vipRefreshCount (field 2) and vipCountRefreshTime (field 3) use similar words in a
		/// different order, so match them by field number when mapping.
		/// </summary>
		private uint? _vipRefreshCount;
		[ProtoMember(2, IsRequired=false, Name="vipRefreshCount", DataFormat=DataFormat.TwosComplement)]
		public uint vipRefreshCount
		{
			get
			{
				uint? nullable = this._vipRefreshCount;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipRefreshCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipRefreshCountSpecified
		{
			get
			{
				return this._vipRefreshCount.HasValue;
			}
			set
			{
				bool flag = value == !this._vipRefreshCount.HasValue;
				if (flag)
				{
					this._vipRefreshCount = (value ? new uint?(this.vipRefreshCount) : null);
				}
			}
		}
		private bool ShouldSerializevipRefreshCount()
		{
			return this.vipRefreshCountSpecified;
		}
		private void ResetvipRefreshCount()
		{
			this.vipRefreshCountSpecified = false;
		}
		private uint? _vipCountRefreshTime;
		[ProtoMember(3, IsRequired=false, Name="vipCountRefreshTime", DataFormat=DataFormat.TwosComplement)]
		public uint vipCountRefreshTime
		{
			get
			{
				uint? nullable = this._vipCountRefreshTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._vipCountRefreshTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool vipCountRefreshTimeSpecified
		{
			get
			{
				return this._vipCountRefreshTime.HasValue;
			}
			set
			{
				bool flag = value == !this._vipCountRefreshTime.HasValue;
				if (flag)
				{
					this._vipCountRefreshTime = (value ? new uint?(this.vipCountRefreshTime) : null);
				}
			}
		}
		private bool ShouldSerializevipCountRefreshTime()
		{
			return this.vipCountRefreshTimeSpecified;
		}
		private void ResetvipCountRefreshTime()
		{
			this.vipCountRefreshTimeSpecified = false;
		}
		/// <summary>
		/// item sits at field 4 here, at field 1 in CmdShopGuildRecordRes and at field 2 in
		/// CmdShopNormalRecordRes, each with a different element type. Code shared across these
		/// classes can't assume one number.
		/// </summary>
		private readonly List<BlackShopItem> _item = new List<BlackShopItem>();
		[ProtoMember(4, Name="item", DataFormat=DataFormat.Default)]
		public List<BlackShopItem> item
		{
			get
			{
				return this._item;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdShopGuildRecordRes")]
	public class CmdShopGuildRecordRes : IExtensible
	{
		private readonly List<GuildShopItem> _item = new List<GuildShopItem>();
		[ProtoMember(1, Name="item", DataFormat=DataFormat.Default)]
		public List<GuildShopItem> item
		{
			get
			{
				return this._item;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdShopNormalRecordRes")]
	public class CmdShopNormalRecordRes : IExtensible
	{
		/// <summary>
		/// This shopId has the same int type and field 1 as shopId in CmdShopBlackListRes, with the
		/// same rule that an unset value reads as 0.
		/// </summary>
		private int? _shopId;
		[ProtoMember(1, IsRequired=false, Name="shopId", DataFormat=DataFormat.TwosComplement)]
		public int shopId
		{
			get
			{
				int? nullable = this._shopId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._shopId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool shopIdSpecified
		{
			get
			{
				return this._shopId.HasValue;
			}
			set
			{
				bool flag = value == !this._shopId.HasValue;
				if (flag)
				{
					this._shopId = (value ? new int?(this.shopId) : null);
				}
			}
		}
		private bool ShouldSerializeshopId()
		{
			return this.shopIdSpecified;
		}
		private void ResetshopId()
		{
			this.shopIdSpecified = false;
		}
		private readonly List<NormalShopItem> _item = new List<NormalShopItem>();
		[ProtoMember(2, Name="item", DataFormat=DataFormat.Default)]
		public List<NormalShopItem> item
		{
			get
			{
				return this._item;
			}
		}
		private IExtension extensionObject;
		/// <summary>
		/// Unknown fields in a received record are kept in extensionObject, created only when asked
		/// with createIfMissing true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
