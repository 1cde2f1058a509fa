/*
 * Defines a request with one optional signed 32-bit seq under field 1. seq is stored as a nullable
 * int, so an unset seq is left out when protobuf-net writes the message.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {

	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleHeartBeatReq")]
	public class CmdRoleHeartBeatReq : IExtensible
	{
		private int? _seq;
		/// <summary>
		/// TwosComplement writes seq as a plain varint: 300 becomes key 0x08 then 0xAC 0x02, while
		/// any negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="seq", DataFormat = DataFormat.TwosComplement)]
		public int seq
		{
			get { return this._seq ?? default(int);}
			set { this._seq = value; }
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool seqSpecified
		{
			get { return this._seq != null; }
			set
			{
				if (value == (this._seq == null))
				{
					this._seq = value ? this.seq : (int?)null;
				}
			}
		}
		private bool ShouldSerializeseq() { return this.seqSpecified; }
		private void Resetseq() { this.seqSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	#endregion

}
