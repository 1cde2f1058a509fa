/*
 * Wraps a single nested ClimbTowerSweepData under tag 1 as a protobuf-net message. A null
 * sweepData means the tag is absent and is skipped on write, so readers must null-check it.
 * Undeclared fields are preserved in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceSweepDataUpdateNtf")]
	public class CmdClimbTowerInstanceSweepDataUpdateNtf : IExtensible
	{
		private ClimbTowerSweepData _sweepData;
		[ProtoMember(1, IsRequired=false, Name="sweepData", DataFormat=DataFormat.Default), DefaultValue(null)]
		public ClimbTowerSweepData sweepData
		{
			get
			{
				return this._sweepData;
			}
			set
			{
				this._sweepData = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
