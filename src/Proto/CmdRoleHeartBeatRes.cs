/*
 * Defines a response with the same shape as the heartbeat request: an optional signed seq under
 * field 1, a presence flag derived from its nullable backing field, and an extension object for
 * unknown fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {

	#region A

	[Serializable]
	[ProtoContract(Name="CmdRoleHeartBeatRes")]
	public class CmdRoleHeartBeatRes : IExtensible
	{
		private int? _seq;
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
					// Only a change of presence does anything; switching it on from absent stores
					// 0, the getter's fallback.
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
