/*
 * Defines a protobuf-net message with two optional byte-array fields, numbered 1 and 2, whose
 * presence is tracked by whether the array is null. Fields the contract does not declare are kept
 * in an extension object so they survive reading and writing back.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdGmReq")]
	public class CmdGmReq : IExtensible
	{
		private byte[] _cmd;
		[ProtoMember(1, IsRequired=false, Name="cmd", DataFormat=DataFormat.Default)]
		public byte[] cmd
		{
			get
			{
				return this._cmd;
			}
			set
			{
				this._cmd = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool cmdSpecified
		{
			get
			{
				return this._cmd != null;
			}
			set
			{
				// Acts only when the requested state differs from the current one; setting true on
				// a null array assigns null back, so only clearing changes anything.
				bool flag = value == (this._cmd == null);
				if (flag)
				{
					this._cmd = (value ? this.cmd : null);
				}
			}
		}
		private bool ShouldSerializecmd()
		{
			return this.cmdSpecified;
		}
		private void Resetcmd()
		{
			this.cmdSpecified = false;
		}
		private byte[] _param;
		[ProtoMember(2, IsRequired=false, Name="param", DataFormat=DataFormat.Default)]
		public byte[] param
		{
			get
			{
				return this._param;
			}
			set
			{
				this._param = value;
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool paramSpecified
		{
			get
			{
				return this._param != null;
			}
			set
			{
				bool flag = value == (this._param == null);
				if (flag)
				{
					this._param = (value ? this.param : null);
				}
			}
		}
		private bool ShouldSerializeparam()
		{
			return this.paramSpecified;
		}
		private void Resetparam()
		{
			this.paramSpecified = false;
		}
		/// <summary>
		/// Created on demand by Extensible.GetExtensionObject when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
