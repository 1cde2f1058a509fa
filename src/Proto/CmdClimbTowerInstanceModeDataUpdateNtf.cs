/*
 * Wraps a single nested ClimbTowerModeData under tag 1 as a protobuf-net message. A null modeData
 * means the tag is absent and is not written, so readers must null-check it before use. Undeclared
 * fields are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceModeDataUpdateNtf")]
	public class CmdClimbTowerInstanceModeDataUpdateNtf : IExtensible
	{
		private ClimbTowerModeData _modeData;
		[ProtoMember(1, IsRequired=false, Name="modeData", DataFormat=DataFormat.Default), DefaultValue(null)]
		public ClimbTowerModeData modeData
		{
			get
			{
				return this._modeData;
			}
			set
			{
				this._modeData = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
