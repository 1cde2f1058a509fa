/*
 * Defines a response with five optional fields: ret (field 1), alive (field 2), deadType (field
 * 3), murderRoleName as bytes (field 4) and murderMonsterInfoId (field 5). Each value field sits
 * in a nullable backing field whose null marks it absent, and the getter substitutes the type's
 * default. The Specified property exposes and clears presence. protobuf-net uses ShouldSerialize
 * so that only present fields are written. Unknown fields are held in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleReconnectRes")]
	public class CmdRoleReconnectRes : IExtensible
	{
		private int? _ret;

		/// <summary>
		/// Nullable so that an unset alive can be told from an explicit false.
		/// </summary>
		private bool? _alive;

		private int? _deadType;

		private byte[] _murderRoleName;

		private int? _murderMonsterInfoId;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="ret", DataFormat=DataFormat.TwosComplement)]
		public int ret
		{
			get
			{
				int? ret = this._ret;
				// An absent ret reads as 0.
				return ret.GetValueOrDefault();
			}
			set
			{
				this._ret = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool retSpecified
		{
			get
			{
				return this._ret != null;
			}
			set
			{
				bool flag = value == (this._ret == null);
				if (flag)
				{
					CmdRoleReconnectRes message = this;
					int? ret;
					if (!value)
					{
						int? num = null;
						ret = num;
					}
					else
					{
						ret = new int?(this.ret);
					}
					message._ret = ret;
				}
			}
		}

		private bool ShouldSerializeret()
		{
			return this.retSpecified;
		}

		private void Resetret()
		{
			this.retSpecified = false;
		}

		/// <summary>
		/// alive is written as a varint 0 or 1. An explicit false is still written, as key 0x10
		/// then 0x00, because presence depends on null and not on the value.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="alive", DataFormat=DataFormat.Default)]
		public bool alive
		{
			get
			{
				bool? alive = this._alive;
				return alive.GetValueOrDefault();
			}
			set
			{
				this._alive = new bool?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool aliveSpecified
		{
			get
			{
				return this._alive != null;
			}
			set
			{
				// Does nothing when presence already matches, so setting aliveSpecified true on a
				// present false leaves it false.
				bool flag = value == (this._alive == null);
				if (flag)
				{
					CmdRoleReconnectRes message = this;
					bool? alive;
					if (!value)
					{
						bool? flag2 = null;
						alive = flag2;
					}
					else
					{
						// Turning presence on from absent stores false.
						alive = new bool?(this.alive);
					}
					message._alive = alive;
				}
			}
		}

		private bool ShouldSerializealive()
		{
			return this.aliveSpecified;
		}

		private void Resetalive()
		{
			this.aliveSpecified = false;
		}

		/// <summary>
		/// Under TwosComplement, deadType -1 is written as ten varint bytes.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="deadType", DataFormat=DataFormat.TwosComplement)]
		public int deadType
		{
			get
			{
				int? deadType = this._deadType;
				return deadType.GetValueOrDefault();
			}
			set
			{
				this._deadType = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool deadTypeSpecified
		{
			get
			{
				return this._deadType != null;
			}
			set
			{
				bool flag = value == (this._deadType == null);
				if (flag)
				{
					CmdRoleReconnectRes message = this;
					int? deadType;
					if (!value)
					{
						int? num = null;
						deadType = num;
					}
					else
					{
						deadType = new int?(this.deadType);
					}
					message._deadType = deadType;
				}
			}
		}

		private bool ShouldSerializedeadType()
		{
			return this.deadTypeSpecified;
		}

		private void ResetdeadType()
		{
			this.deadTypeSpecified = false;
		}

		[ProtoMember(4, IsRequired=false, Name="murderRoleName", DataFormat=DataFormat.Default)]
		public byte[] murderRoleName
		{
			get
			{
				return this._murderRoleName;
			}
			set
			{
				this._murderRoleName = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool murderRoleNameSpecified
		{
			get
			{
				return this._murderRoleName != null;
			}
			set
			{
				bool flag = value == (this._murderRoleName == null);
				if (flag)
				{
					// Setting true while murderRoleName is null keeps it null, so only assigning
					// an array makes field 4 present; setting false drops the reference.
					this._murderRoleName = (value ? this.murderRoleName : null);
				}
			}
		}

		private bool ShouldSerializemurderRoleName()
		{
			return this.murderRoleNameSpecified;
		}

		private void ResetmurderRoleName()
		{
			this.murderRoleNameSpecified = false;
		}

		/// <summary>
		/// When present, this field is written with key byte 0x28, since field 5 shifted left three
		/// bits gives 40.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="murderMonsterInfoId", DataFormat=DataFormat.TwosComplement)]
		public int murderMonsterInfoId
		{
			get
			{
				int? murderMonsterInfoId = this._murderMonsterInfoId;
				return murderMonsterInfoId.GetValueOrDefault();
			}
			set
			{
				this._murderMonsterInfoId = new int?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool murderMonsterInfoIdSpecified
		{
			get
			{
				return this._murderMonsterInfoId != null;
			}
			set
			{
				bool flag = value == (this._murderMonsterInfoId == null);
				if (flag)
				{
					CmdRoleReconnectRes message = this;
					int? murderMonsterInfoId;
					if (!value)
					{
						int? num = null;
						murderMonsterInfoId = num;
					}
					else
					{
						// Switching presence on from absent stores 0.
						murderMonsterInfoId = new int?(this.murderMonsterInfoId);
					}
					message._murderMonsterInfoId = murderMonsterInfoId;
				}
			}
		}

		private bool ShouldSerializemurderMonsterInfoId()
		{
			return this.murderMonsterInfoIdSpecified;
		}

		private void ResetmurderMonsterInfoId()
		{
			this.murderMonsterInfoIdSpecified = false;
		}

		/// <summary>
		/// Unknown fields read from the stream are kept here and written out again when the message
		/// is serialized.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
