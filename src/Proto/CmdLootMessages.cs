/*
 * Declares two protobuf-net messages that each hold two repeated number lists, created once in
 * readonly fields and filled in place; empty lists write nothing and reading appends to the
 * existing lists.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdLootPickItemRes")]
	public class CmdLootPickItemRes : IExtensible
	{
		/// <summary>
		/// Not packed, so each element carries its own tag: id = [1, 2] is written as 08 01 08 02.
		/// </summary>
		private readonly List<uint> _id = new List<uint>();
		[ProtoMember(1, Name="id", DataFormat=DataFormat.TwosComplement)]
		public List<uint> id
		{
			get
			{
				return this._id;
			}
		}
		/// <summary>
		/// Field 2, kept apart from id; the class does not require the two lists to hold the same
		/// count.
		/// </summary>
		private readonly List<uint> _nullIDs = new List<uint>();
		[ProtoMember(2, Name="nullIDs", DataFormat=DataFormat.TwosComplement)]
		public List<uint> nullIDs
		{
			get
			{
				return this._nullIDs;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdLootUpdateItemNtf")]
	public class CmdLootUpdateItemNtf : IExtensible
	{
		private readonly List<uint> _id = new List<uint>();
		[ProtoMember(1, Name="id", DataFormat=DataFormat.TwosComplement)]
		public List<uint> id
		{
			get
			{
				return this._id;
			}
		}
		/// <summary>
		/// ownerId holds 64-bit values while id holds 32-bit ones, each element a separate varint
		/// under tag 0x10.
		/// </summary>
		private readonly List<ulong> _ownerId = new List<ulong>();
		[ProtoMember(2, Name="ownerId", DataFormat=DataFormat.TwosComplement)]
		public List<ulong> ownerId
		{
			get
			{
				return this._ownerId;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
