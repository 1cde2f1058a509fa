/*
 * Defines a notification carrying one optional signed integer, reason, under field 1. The nullable
 * backing field alone decides presence: the getter falls back to 0, reasonSpecified reports
 * non-null, and ShouldSerializereason lets protobuf-net skip the field when it is null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleKickedNtf")]
	public class CmdRoleKickedNtf : IExtensible
	{
		private int? _reason;

		private IExtension extensionObject;

		/// <summary>
		/// Because the format is TwosComplement rather than ZigZag, a negative reason is written as
		/// a ten-byte varint.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="reason", DataFormat=DataFormat.TwosComplement)]
		public int reason
		{
			get
			{
				int? reason = this._reason;
				return reason.GetValueOrDefault();
			}
			set
			{
				this._reason = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool reasonSpecified
		{
			get
			{
				return this._reason != null;
			}
			set
			{
				bool flag = value == (this._reason == null);
				if (flag)
				{
					CmdRoleKickedNtf message = this;
					int? reason;
					if (!value)
					{
						int? num = null;
						reason = num;
					}
					else
					{
						// Switching presence on from absent stores 0.
						reason = new int?(this.reason);
					}
					message._reason = reason;
				}
			}
		}

		private bool ShouldSerializereason()
		{
			return this.reasonSpecified;
		}

		private void Resetreason()
		{
			this.reasonSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
