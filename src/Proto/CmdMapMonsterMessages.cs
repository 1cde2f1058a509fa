/*
 * Declares the CmdMapMonsterStaticStateNtf protobuf-net contract with two optional uint fields: id
 * under tag 1 and state under tag 2. Each value sits in a nullable backing field, so the getters
 * return 0 when a field is unset. The Specified, ShouldSerialize and Reset members expose and
 * control whether a field is written. Unknown wire fields are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMapMonsterStaticStateNtf")]
	public class CmdMapMonsterStaticStateNtf : IExtensible
	{
		/// <summary>
		/// Null means absent; any assignment through id, even 0, makes it present.
		/// </summary>
		private uint? _id;
		[ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
		public uint id
		{
			get
			{
				uint? nullable = this._id;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._id = new uint?(value);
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
				// Acts only on a change of presence: true on an absent field stores 0u, and false
				// on a present one clears it.
				bool flag = value == !this._id.HasValue;
				if (flag)
				{
					this._id = (value ? new uint?(this.id) : null);
				}
			}
		}
		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}
		private void Resetid()
		{
			this.idSpecified = false;
		}
		private uint? _state;
		[ProtoMember(2, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
		public uint state
		{
			get
			{
				uint? nullable = this._state;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._state = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool stateSpecified
		{
			get
			{
				return this._state.HasValue;
			}
			set
			{
				bool flag = value == !this._state.HasValue;
				if (flag)
				{
					this._state = (value ? new uint?(this.state) : null);
				}
			}
		}
		private bool ShouldSerializestate()
		{
			return this.stateSpecified;
		}
		private void Resetstate()
		{
			this.stateSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
