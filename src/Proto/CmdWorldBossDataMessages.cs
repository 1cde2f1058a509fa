/*
 * Two protobuf-net response contracts. One carries a repeated list of WorldBossDmgRankEntry
 * records plus an optional unsigned myDmg. The other carries only a repeated list of WorldBossData
 * records. Both lists are readonly and filled in place during deserialization. myDmg uses a
 * nullable backing field with a Specified flag, so an unset value and zero stay distinct.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdWorldBossDmgRankRes")]
	public class CmdWorldBossDmgRankRes : IExtensible
	{
		/// <summary>
		/// Getter-only list: callers add to it rather than replace it. Each entry is written as its
		/// own length-delimited field 1, and an empty list emits no bytes.
		/// </summary>
		private readonly List<WorldBossDmgRankEntry> _dmgList = new List<WorldBossDmgRankEntry>();
		[ProtoMember(1, Name="dmgList", DataFormat=DataFormat.Default)]
		public List<WorldBossDmgRankEntry> dmgList
		{
			get
			{
				return this._dmgList;
			}
		}
		/// <summary>
		/// Unset reads as 0, the same as a real zero; check myDmgSpecified to tell them apart.
		/// </summary>
		private uint? _myDmg;
		[ProtoMember(2, IsRequired=false, Name="myDmg", DataFormat=DataFormat.TwosComplement)]
		public uint myDmg
		{
			get
			{
				uint? nullable = this._myDmg;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myDmg = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myDmgSpecified
		{
			get
			{
				return this._myDmg.HasValue;
			}
			set
			{
				// Changes state only when presence would flip; enabling it on an unset value
				// stores 0 explicitly.
				bool flag = value == !this._myDmg.HasValue;
				if (flag)
				{
					this._myDmg = (value ? new uint?(this.myDmg) : null);
				}
			}
		}
		private bool ShouldSerializemyDmg()
		{
			return this.myDmgSpecified;
		}
		private void ResetmyDmg()
		{
			this.myDmgSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdWorldBossStatusRes")]
	public class CmdWorldBossStatusRes : IExtensible
	{
		/// <summary>
		/// Each WorldBossData is a separate field 1 entry, so receiving N entries appends N items
		/// to this list.
		/// </summary>
		private readonly List<WorldBossData> _worldBoss = new List<WorldBossData>();
		[ProtoMember(1, Name="worldBoss", DataFormat=DataFormat.Default)]
		public List<WorldBossData> worldBoss
		{
			get
			{
				return this._worldBoss;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
