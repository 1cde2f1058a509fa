/*
 * Declares one response carrying an optional randRet value at tag 1 and a repeated list of
 * PandoraSpecialItems at tag 2. randRet reads 0 when absent, and the list is never null because it
 * is created along with the object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdPandoraSpecialStartRes")]
	public class CmdPandoraSpecialStartRes : IExtensible
	{
		private uint? _randRet;
		[ProtoMember(1, IsRequired=false, Name="randRet", DataFormat=DataFormat.TwosComplement)]
		public uint randRet
		{
			get
			{
				uint? nullable = this._randRet;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._randRet = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool randRetSpecified
		{
			get
			{
				return this._randRet.HasValue;
			}
			set
			{
				// Setting randRetSpecified to true does not overwrite a value already present.
				// Clearing it nulls the field and stops tag 1 from being written.
				bool flag = value == !this._randRet.HasValue;
				if (flag)
				{
					this._randRet = (value ? new uint?(this.randRet) : null);
				}
			}
		}
		private bool ShouldSerializerandRet()
		{
			return this.randRetSpecified;
		}
		private void ResetrandRet()
		{
			this.randRetSpecified = false;
		}
		private readonly List<PandoraSpecialItems> _items = new List<PandoraSpecialItems>();
		[ProtoMember(2, Name="items", DataFormat=DataFormat.Default)]
		public List<PandoraSpecialItems> items
		{
			get
			{
				return this._items;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
