/*
 * Two request contracts. One carries an optional unsigned monsterIndex in field 1, and the other
 * has no fields and serializes to zero bytes. Both keep unknown wire fields in an extension
 * object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdWorldBossDmgRankReq")]
	public class CmdWorldBossDmgRankReq : IExtensible
	{
		/// <summary>
		/// Unset and 0 both read as 0, but only a set value is written: monsterIndex = 0 assigned
		/// explicitly gives 08 00, while unset gives nothing.
		/// </summary>
		private uint? _monsterIndex;
		[ProtoMember(1, IsRequired=false, Name="monsterIndex", DataFormat=DataFormat.TwosComplement)]
		public uint monsterIndex
		{
			get
			{
				uint? nullable = this._monsterIndex;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._monsterIndex = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool monsterIndexSpecified
		{
			get
			{
				return this._monsterIndex.HasValue;
			}
			set
			{
				// Acts only when the requested presence differs from the current one, so toggling
				// twice to true keeps the stored index.
				bool flag = value == !this._monsterIndex.HasValue;
				if (flag)
				{
					this._monsterIndex = (value ? new uint?(this.monsterIndex) : null);
				}
			}
		}
		private bool ShouldSerializemonsterIndex()
		{
			return this.monsterIndexSpecified;
		}
		private void ResetmonsterIndex()
		{
			this.monsterIndexSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Empty message: an instance serializes to zero bytes, and any fields received are kept in the
	/// extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdWorldBossStatusReq")]
	public class CmdWorldBossStatusReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
