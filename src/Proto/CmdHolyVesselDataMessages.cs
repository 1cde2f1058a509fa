/*
 * One protobuf-net contract whose only member is repeated field 1 of SwallowInfo entries. The list
 * is created empty and never replaced, and each element is written as its own length-prefixed
 * entry under tag byte 0A.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdHolyVesselSwallowReq")]
	public class CmdHolyVesselSwallowReq : IExtensible
	{
		private readonly List<SwallowInfo> _swallows = new List<SwallowInfo>();
		[ProtoMember(1, Name="swallows", DataFormat=DataFormat.Default)]
		public List<SwallowInfo> swallows
		{
			get
			{
				return this._swallows;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
