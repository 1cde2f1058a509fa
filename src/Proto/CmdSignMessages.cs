/*
 * Declares the protobuf-net messages that sit around SignData. One wraps a whole SignData object,
 * two carry no fields, and two carry extraTimes, one of them together with signTime and signTimes.
 * Scalars use nullable backing values, so absent fields stay off the wire and read back as 0u.
 * Every class keeps an extension store for undeclared field numbers.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdSignDataNtf")]
	public class CmdSignDataNtf : IExtensible
	{
		/// <summary>
		/// A reference field with no Specified helper. Null means absent, and protobuf-net writes
		/// nothing for it.
		/// </summary>
		private SignData _sign;
		[ProtoMember(1, IsRequired=false, Name="sign", DataFormat=DataFormat.Default), DefaultValue(null)]
		public SignData sign
		{
			get
			{
				// Returns the stored object itself, so edits made through this getter change the
				// message in place.
				return this._sign;
			}
			set
			{
				this._sign = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields, so a fresh instance encodes to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSignDataReq")]
	public class CmdSignDataReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// extraTimes is field 1, the same number and type it has in SignData and CmdSignRewardRes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSignExtraNtf")]
	public class CmdSignExtraNtf : IExtensible
	{
		private uint? _extraTimes;
		[ProtoMember(1, IsRequired=false, Name="extraTimes", DataFormat=DataFormat.TwosComplement)]
		public uint extraTimes
		{
			get
			{
				uint? nullable = this._extraTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._extraTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool extraTimesSpecified
		{
			get
			{
				return this._extraTimes.HasValue;
			}
			set
			{
				// Acts only on a change of state. Clearing the flag drops the stored count, after
				// which extraTimes reads 0u.
				bool flag = value == !this._extraTimes.HasValue;
				if (flag)
				{
					this._extraTimes = (value ? new uint?(this.extraTimes) : null);
				}
			}
		}
		private bool ShouldSerializeextraTimes()
		{
			return this.extraTimesSpecified;
		}
		private void ResetextraTimes()
		{
			this.extraTimesSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Empty like CmdSignDataReq, so the two produce identical bytes and only the receiver's choice
	/// of type distinguishes them.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSignRewardReq")]
	public class CmdSignRewardReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Fields 1 to 3 match SignData in number and type. SignData bytes read as this class keep
	/// those three values, and the field-4 items fall into the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSignRewardRes")]
	public class CmdSignRewardRes : IExtensible
	{
		private uint? _extraTimes;
		[ProtoMember(1, IsRequired=false, Name="extraTimes", DataFormat=DataFormat.TwosComplement)]
		public uint extraTimes
		{
			get
			{
				uint? nullable = this._extraTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._extraTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool extraTimesSpecified
		{
			get
			{
				return this._extraTimes.HasValue;
			}
			set
			{
				bool flag = value == !this._extraTimes.HasValue;
				if (flag)
				{
					this._extraTimes = (value ? new uint?(this.extraTimes) : null);
				}
			}
		}
		private bool ShouldSerializeextraTimes()
		{
			return this.extraTimesSpecified;
		}
		private void ResetextraTimes()
		{
			this.extraTimesSpecified = false;
		}
		/// <summary>
		/// Stays absent until assigned. An explicit 0u is still written, because presence decides
		/// output, not the value.
		/// </summary>
		private uint? _signTime;
		[ProtoMember(2, IsRequired=false, Name="signTime", DataFormat=DataFormat.TwosComplement)]
		public uint signTime
		{
			get
			{
				uint? nullable = this._signTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._signTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool signTimeSpecified
		{
			get
			{
				return this._signTime.HasValue;
			}
			set
			{
				bool flag = value == !this._signTime.HasValue;
				if (flag)
				{
					this._signTime = (value ? new uint?(this.signTime) : null);
				}
			}
		}
		private bool ShouldSerializesignTime()
		{
			return this.signTimeSpecified;
		}
		private void ResetsignTime()
		{
			this.signTimeSpecified = false;
		}
		/// <summary>
		/// An unset signTimes reads 0u, the same as an explicit zero; check signTimesSpecified to
		/// tell the two apart.
		/// </summary>
		private uint? _signTimes;
		[ProtoMember(3, IsRequired=false, Name="signTimes", DataFormat=DataFormat.TwosComplement)]
		public uint signTimes
		{
			get
			{
				uint? nullable = this._signTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._signTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool signTimesSpecified
		{
			get
			{
				return this._signTimes.HasValue;
			}
			set
			{
				bool flag = value == !this._signTimes.HasValue;
				if (flag)
				{
					this._signTimes = (value ? new uint?(this.signTimes) : null);
				}
			}
		}
		private bool ShouldSerializesignTimes()
		{
			return this.signTimesSpecified;
		}
		private void ResetsignTimes()
		{
			this.signTimesSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
