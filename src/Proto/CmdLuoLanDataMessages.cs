/*
 * Declares one protobuf-net response holding an optional opentime number and two repeated
 * nested-message lists, castellan and data. opentime reads 0 when absent and is written only once
 * set; the lists are never null and are filled in place when a message is read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdLuoLanCityWarInfoRes")]
	public class CmdLuoLanCityWarInfoRes : IExtensible
	{
		private uint? _opentime;
		[ProtoMember(1, IsRequired=false, Name="opentime", DataFormat=DataFormat.TwosComplement)]
		public uint opentime
		{
			get
			{
				uint? nullable = this._opentime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._opentime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool opentimeSpecified
		{
			get
			{
				return this._opentime.HasValue;
			}
			set
			{
				// Assigning opentimeSpecified true on an unset field stores 0 as a present value;
				// assigning false drops any stored value.
				bool flag = value == !this._opentime.HasValue;
				if (flag)
				{
					this._opentime = (value ? new uint?(this.opentime) : null);
				}
			}
		}
		private bool ShouldSerializeopentime()
		{
			return this.opentimeSpecified;
		}
		private void Resetopentime()
		{
			this.opentimeSpecified = false;
		}
		private readonly List<LuoLanCastellan> _castellan = new List<LuoLanCastellan>();
		/// <summary>
		/// Each element is written as its own length-prefixed nested message under the same field
		/// number, so an empty list adds no bytes.
		/// </summary>
		[ProtoMember(2, Name="castellan", DataFormat=DataFormat.Default)]
		public List<LuoLanCastellan> castellan
		{
			get
			{
				return this._castellan;
			}
		}
		private readonly List<LuoLanGuildRank> _data = new List<LuoLanGuildRank>();
		[ProtoMember(3, Name="data", DataFormat=DataFormat.Default)]
		public List<LuoLanGuildRank> data
		{
			get
			{
				return this._data;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
