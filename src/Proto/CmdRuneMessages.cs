/*
 * Declares protobuf-net contracts for requests, responses and notifications built from small
 * optional fields: unsigned 32-bit values, 64-bit ids, booleans and one signed int, plus two
 * messages with no fields. Every optional field keeps a nullable backing value so absence differs
 * from 0 or false. The getter maps absence to that default, the Specified property toggles
 * presence, and the ShouldSerialize and Reset methods let the serializer skip or clear the field.
 * Each contract numbers its own fields from 1, independently of the others.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRuneActivateNtf")]
	public class CmdRuneActivateNtf : IExtensible
	{
		/// <summary>
		/// Null means tag 1 is absent; cellPos then reads 0, which cannot be told from a sent 0
		/// unless cellPosSpecified is checked.
		/// </summary>
		private uint? _cellPos;
		[ProtoMember(1, IsRequired=false, Name="cellPos", DataFormat=DataFormat.TwosComplement)]
		public uint cellPos
		{
			get
			{
				uint? nullable = this._cellPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._cellPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cellPosSpecified
		{
			get
			{
				return this._cellPos.HasValue;
			}
			set
			{
				// Runs the assignment only when the desired presence differs: unset plus true
				// stores 0, set plus false stores null, and anything else is left as is.
				bool flag = value == !this._cellPos.HasValue;
				if (flag)
				{
					this._cellPos = (value ? new uint?(this.cellPos) : null);
				}
			}
		}
		private bool ShouldSerializecellPos()
		{
			return this.cellPosSpecified;
		}
		private void ResetcellPos()
		{
			// Clears via the Specified setter, leaving the field absent and reading 0.
			this.cellPosSpecified = false;
		}
		/// <summary>
		/// Booleans use DataFormat.Default, which writes a one-byte varint, 1 for true and 0 for
		/// false, under key (2 &lt;&lt; 3) | 0 = 0x10.
		/// </summary>
		private bool? _activated;
		[ProtoMember(2, IsRequired=false, Name="activated", DataFormat=DataFormat.Default)]
		public bool activated
		{
			get
			{
				bool? nullable = this._activated;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._activated = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool activatedSpecified
		{
			get
			{
				return this._activated.HasValue;
			}
			set
			{
				// Example: activated was never set; setting activatedSpecified true stores false,
				// so an explicit false is now sent rather than nothing.
				bool flag = value == !this._activated.HasValue;
				if (flag)
				{
					this._activated = (value ? new bool?(this.activated) : null);
				}
			}
		}
		/// <summary>
		/// Consulted by the serializer through the ShouldSerialize naming convention; false keeps
		/// tag 2 off the wire.
		/// </summary>
		private bool ShouldSerializeactivated()
		{
			return this.activatedSpecified;
		}
		private void Resetactivated()
		{
			this.activatedSpecified = false;
		}
		/// <summary>
		/// Unknown fields from a decoded notification are stored here, created on demand, so
		/// re-encoding keeps them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries a single optional position; an instance with cellPos never assigned encodes to zero
	/// bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneActivateReq")]
	public class CmdRuneActivateReq : IExtensible
	{
		/// <summary>
		/// Tag 1 uses varint key 0x08; a position of 0 is sent as 0x08 0x00 once assigned.
		/// </summary>
		private uint? _cellPos;
		[ProtoMember(1, IsRequired=false, Name="cellPos", DataFormat=DataFormat.TwosComplement)]
		public uint cellPos
		{
			get
			{
				uint? nullable = this._cellPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._cellPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cellPosSpecified
		{
			get
			{
				return this._cellPos.HasValue;
			}
			set
			{
				// Setting true on a value already present keeps it, so cellPos = 7 stays 7.
				bool flag = value == !this._cellPos.HasValue;
				if (flag)
				{
					this._cellPos = (value ? new uint?(this.cellPos) : null);
				}
			}
		}
		private bool ShouldSerializecellPos()
		{
			return this.cellPosSpecified;
		}
		private void ResetcellPos()
		{
			this.cellPosSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields; encodes to zero bytes unless extension data was captured on decode.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneEnhanceReq")]
	public class CmdRuneEnhanceReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two optional unsigned values; if the peer sends only tag 1, cellLevel reads 0 and
	/// cellLevelSpecified is false.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneEnhanceRes")]
	public class CmdRuneEnhanceRes : IExtensible
	{
		/// <summary>
		/// Null until assigned; cellPos then reads 0 and is not written.
		/// </summary>
		private uint? _cellPos;
		[ProtoMember(1, IsRequired=false, Name="cellPos", DataFormat=DataFormat.TwosComplement)]
		public uint cellPos
		{
			get
			{
				uint? nullable = this._cellPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._cellPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cellPosSpecified
		{
			get
			{
				return this._cellPos.HasValue;
			}
			set
			{
				bool flag = value == !this._cellPos.HasValue;
				if (flag)
				{
					this._cellPos = (value ? new uint?(this.cellPos) : null);
				}
			}
		}
		private bool ShouldSerializecellPos()
		{
			return this.cellPosSpecified;
		}
		private void ResetcellPos()
		{
			this.cellPosSpecified = false;
		}
		/// <summary>
		/// With cellLevel set to 5, tag 2 encodes as the two bytes 0x10 0x05.
		/// </summary>
		private uint? _cellLevel;
		[ProtoMember(2, IsRequired=false, Name="cellLevel", DataFormat=DataFormat.TwosComplement)]
		public uint cellLevel
		{
			get
			{
				uint? nullable = this._cellLevel;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._cellLevel = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cellLevelSpecified
		{
			get
			{
				return this._cellLevel.HasValue;
			}
			set
			{
				// Clearing with false sets the backing field to null, after which the getter falls
				// back to 0.
				bool flag = value == !this._cellLevel.HasValue;
				if (flag)
				{
					this._cellLevel = (value ? new uint?(this.cellLevel) : null);
				}
			}
		}
		private bool ShouldSerializecellLevel()
		{
			return this.cellLevelSpecified;
		}
		/// <summary>
		/// Reset convention hook: clears tag 2 so it is not written.
		/// </summary>
		private void ResetcellLevel()
		{
			this.cellLevelSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Both positions are independent optional fields; setting one does not mark the other as
	/// present.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneEquipReq")]
	public class CmdRuneEquipReq : IExtensible
	{
		private uint? _bagPos;
		/// <summary>
		/// Unsigned varint: a position of 200 is written as 0xC8 0x01 after key 0x08.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="bagPos", DataFormat=DataFormat.TwosComplement)]
		public uint bagPos
		{
			get
			{
				uint? nullable = this._bagPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bagPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bagPosSpecified
		{
			get
			{
				return this._bagPos.HasValue;
			}
			set
			{
				// Only flips presence when it differs from the current state, so repeated true
				// calls never overwrite an assigned bagPos.
				bool flag = value == !this._bagPos.HasValue;
				if (flag)
				{
					this._bagPos = (value ? new uint?(this.bagPos) : null);
				}
			}
		}
		private bool ShouldSerializebagPos()
		{
			return this.bagPosSpecified;
		}
		private void ResetbagPos()
		{
			this.bagPosSpecified = false;
		}
		private uint? _cellPos;
		/// <summary>
		/// This field is tag 2, while the same-named field is tag 1 in other contracts in this
		/// file; the number, not the name, identifies it on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="cellPos", DataFormat=DataFormat.TwosComplement)]
		public uint cellPos
		{
			get
			{
				uint? nullable = this._cellPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._cellPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cellPosSpecified
		{
			get
			{
				return this._cellPos.HasValue;
			}
			set
			{
				bool flag = value == !this._cellPos.HasValue;
				if (flag)
				{
					this._cellPos = (value ? new uint?(this.cellPos) : null);
				}
			}
		}
		private bool ShouldSerializecellPos()
		{
			return this.cellPosSpecified;
		}
		private void ResetcellPos()
		{
			this.cellPosSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds two positions plus a boolean and a signed int, all optional; any of them can be
	/// missing independently.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneEquipRes")]
	public class CmdRuneEquipRes : IExtensible
	{
		/// <summary>
		/// Unset by default; bagPos then reads 0 and tag 1 is skipped on write.
		/// </summary>
		private uint? _bagPos;
		[ProtoMember(1, IsRequired=false, Name="bagPos", DataFormat=DataFormat.TwosComplement)]
		public uint bagPos
		{
			get
			{
				uint? nullable = this._bagPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bagPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bagPosSpecified
		{
			get
			{
				return this._bagPos.HasValue;
			}
			set
			{
				bool flag = value == !this._bagPos.HasValue;
				if (flag)
				{
					this._bagPos = (value ? new uint?(this.bagPos) : null);
				}
			}
		}
		private bool ShouldSerializebagPos()
		{
			return this.bagPosSpecified;
		}
		private void ResetbagPos()
		{
			this.bagPosSpecified = false;
		}
		/// <summary>
		/// Tag 2, key 0x10; its Specified, ShouldSerialize and Reset members work like those for
		/// bagPos.
		/// </summary>
		private uint? _cellPos;
		[ProtoMember(2, IsRequired=false, Name="cellPos", DataFormat=DataFormat.TwosComplement)]
		public uint cellPos
		{
			get
			{
				uint? nullable = this._cellPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._cellPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cellPosSpecified
		{
			get
			{
				return this._cellPos.HasValue;
			}
			set
			{
				bool flag = value == !this._cellPos.HasValue;
				if (flag)
				{
					this._cellPos = (value ? new uint?(this.cellPos) : null);
				}
			}
		}
		private bool ShouldSerializecellPos()
		{
			return this.cellPosSpecified;
		}
		private void ResetcellPos()
		{
			this.cellPosSpecified = false;
		}
		/// <summary>
		/// Reads false when absent; check bindSpecified to tell a sent false from a missing field.
		/// </summary>
		private bool? _bind;
		[ProtoMember(3, IsRequired=false, Name="bind", DataFormat=DataFormat.Default)]
		public bool bind
		{
			get
			{
				bool? nullable = this._bind;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bind = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bindSpecified
		{
			get
			{
				return this._bind.HasValue;
			}
			set
			{
				// Example: bind holds true and bindSpecified is set false; flag is (false ==
				// false), so _bind becomes null and bind reads false.
				bool flag = value == !this._bind.HasValue;
				if (flag)
				{
					this._bind = (value ? new bool?(this.bind) : null);
				}
			}
		}
		private bool ShouldSerializebind()
		{
			return this.bindSpecified;
		}
		private void Resetbind()
		{
			this.bindSpecified = false;
		}
		/// <summary>
		/// Signed int in TwosComplement: runeInfoId = -1 costs ten bytes, while 100 costs one byte
		/// after key 0x20.
		/// </summary>
		private int? _runeInfoId;
		[ProtoMember(4, IsRequired=false, Name="runeInfoId", DataFormat=DataFormat.TwosComplement)]
		public int runeInfoId
		{
			get
			{
				int? nullable = this._runeInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._runeInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool runeInfoIdSpecified
		{
			get
			{
				return this._runeInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._runeInfoId.HasValue;
				if (flag)
				{
					this._runeInfoId = (value ? new int?(this.runeInfoId) : null);
				}
			}
		}
		/// <summary>
		/// False when never assigned, so tag 4 is skipped.
		/// </summary>
		private bool ShouldSerializeruneInfoId()
		{
			return this.runeInfoIdSpecified;
		}
		private void ResetruneInfoId()
		{
			this.runeInfoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Six optional fields mixing 64-bit and 32-bit unsigned values over tags 1 to 6; each is
	/// present only once assigned, independent of the others.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneStepUpReq")]
	public class CmdRuneStepUpReq : IExtensible
	{
		/// <summary>
		/// Unsigned 64-bit varint; ids from 2^63 upward use the full ten bytes.
		/// </summary>
		private ulong? _itemId;
		[ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public ulong itemId
		{
			get
			{
				ulong? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool itemIdSpecified
		{
			get
			{
				return this._itemId.HasValue;
			}
			set
			{
				bool flag = value == !this._itemId.HasValue;
				if (flag)
				{
					this._itemId = (value ? new ulong?(this.itemId) : null);
				}
			}
		}
		/// <summary>
		/// False omits tag 1, so an item id of 0 is only sent after an explicit assignment.
		/// </summary>
		private bool ShouldSerializeitemId()
		{
			return this.itemIdSpecified;
		}
		private void ResetitemId()
		{
			this.itemIdSpecified = false;
		}
		/// <summary>
		/// The key for tag 2 is 0x10; pos = 3 encodes as 0x10 0x03.
		/// </summary>
		private uint? _pos;
		[ProtoMember(2, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
		public uint pos
		{
			get
			{
				uint? nullable = this._pos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool posSpecified
		{
			get
			{
				return this._pos.HasValue;
			}
			set
			{
				bool flag = value == !this._pos.HasValue;
				if (flag)
				{
					this._pos = (value ? new uint?(this.pos) : null);
				}
			}
		}
		private bool ShouldSerializepos()
		{
			return this.posSpecified;
		}
		private void Resetpos()
		{
			this.posSpecified = false;
		}
		/// <summary>
		/// Tag 3, key 0x18; costPos1 = 10 encodes as 0x18 0x0A.
		/// </summary>
		private uint? _costPos1;
		[ProtoMember(3, IsRequired=false, Name="costPos1", DataFormat=DataFormat.TwosComplement)]
		public uint costPos1
		{
			get
			{
				uint? nullable = this._costPos1;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._costPos1 = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool costPos1Specified
		{
			get
			{
				return this._costPos1.HasValue;
			}
			set
			{
				// Same presence toggle: only a change from absent to true, or from present to
				// false, does anything.
				bool flag = value == !this._costPos1.HasValue;
				if (flag)
				{
					this._costPos1 = (value ? new uint?(this.costPos1) : null);
				}
			}
		}
		private bool ShouldSerializecostPos1()
		{
			return this.costPos1Specified;
		}
		private void ResetcostPos1()
		{
			this.costPos1Specified = false;
		}
		/// <summary>
		/// The tag 4 key is (4 &lt;&lt; 3) | 0 = 0x20; the value is a 64-bit varint, so costItemId1
		/// = 1 needs one byte.
		/// </summary>
		private ulong? _costItemId1;
		[ProtoMember(4, IsRequired=false, Name="costItemId1", DataFormat=DataFormat.TwosComplement)]
		public ulong costItemId1
		{
			get
			{
				ulong? nullable = this._costItemId1;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._costItemId1 = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool costItemId1Specified
		{
			get
			{
				return this._costItemId1.HasValue;
			}
			set
			{
				// Leaves an assigned costItemId1 untouched when set true again, since flag is then
				// false.
				bool flag = value == !this._costItemId1.HasValue;
				if (flag)
				{
					this._costItemId1 = (value ? new ulong?(this.costItemId1) : null);
				}
			}
		}
		private bool ShouldSerializecostItemId1()
		{
			return this.costItemId1Specified;
		}
		private void ResetcostItemId1()
		{
			this.costItemId1Specified = false;
		}
		/// <summary>
		/// Tag 5, key 0x28; independent of costPos1, so sending one of them does not imply the
		/// other.
		/// </summary>
		private uint? _costPos2;
		[ProtoMember(5, IsRequired=false, Name="costPos2", DataFormat=DataFormat.TwosComplement)]
		public uint costPos2
		{
			get
			{
				uint? nullable = this._costPos2;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._costPos2 = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool costPos2Specified
		{
			get
			{
				return this._costPos2.HasValue;
			}
			set
			{
				bool flag = value == !this._costPos2.HasValue;
				if (flag)
				{
					this._costPos2 = (value ? new uint?(this.costPos2) : null);
				}
			}
		}
		private bool ShouldSerializecostPos2()
		{
			return this.costPos2Specified;
		}
		private void ResetcostPos2()
		{
			this.costPos2Specified = false;
		}
		/// <summary>
		/// Tag 6, key 0x30; reads 0 when absent, so a sent 0 cannot be told from a missing one
		/// unless costItemId2Specified is checked.
		/// </summary>
		private ulong? _costItemId2;
		[ProtoMember(6, IsRequired=false, Name="costItemId2", DataFormat=DataFormat.TwosComplement)]
		public ulong costItemId2
		{
			get
			{
				ulong? nullable = this._costItemId2;
				if (!nullable.HasValue)
				{
					return 0uL;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._costItemId2 = new ulong?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool costItemId2Specified
		{
			get
			{
				return this._costItemId2.HasValue;
			}
			set
			{
				bool flag = value == !this._costItemId2.HasValue;
				if (flag)
				{
					this._costItemId2 = (value ? new ulong?(this.costItemId2) : null);
				}
			}
		}
		private bool ShouldSerializecostItemId2()
		{
			return this.costItemId2Specified;
		}
		/// <summary>
		/// Clears tag 6 through the Specified setter so the next encode leaves it out.
		/// </summary>
		private void ResetcostItemId2()
		{
			this.costItemId2Specified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// No fields; an instance encodes to zero bytes apart from any kept extension data.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneStepUpRes")]
	public class CmdRuneStepUpRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A single optional position under tag 1; an unset cellPos leaves the encoded message empty.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRuneUnEquipRes")]
	public class CmdRuneUnEquipRes : IExtensible
	{
		private uint? _cellPos;
		[ProtoMember(1, IsRequired=false, Name="cellPos", DataFormat=DataFormat.TwosComplement)]
		public uint cellPos
		{
			get
			{
				uint? nullable = this._cellPos;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._cellPos = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cellPosSpecified
		{
			get
			{
				return this._cellPos.HasValue;
			}
			set
			{
				// With _cellPos null, setting true gives flag = true and stores 0, so tag 1 is
				// then written as 0x08 0x00.
				bool flag = value == !this._cellPos.HasValue;
				if (flag)
				{
					this._cellPos = (value ? new uint?(this.cellPos) : null);
				}
			}
		}
		private bool ShouldSerializecellPos()
		{
			return this.cellPosSpecified;
		}
		private void ResetcellPos()
		{
			this.cellPosSpecified = false;
		}
		/// <summary>
		/// Extension storage is created lazily when createIfMissing is true, so unknown fields
		/// survive a decode and re-encode.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
