/*
 * Protobuf-net message with two optional fields, a 64-bit role id and a 32-bit tag id, plus an
 * extension slot for fields the serializer does not recognise. Each field is backed by a nullable,
 * so an unset field can be told apart from one set to zero. The Specified properties,
 * ShouldSerialize and Reset hooks read or clear that null state to decide whether the field is
 * written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable]
	[ProtoContract(Name = "CmdGuildCaravanTestHelpLookReq")]
	public class CmdGuildCaravanTestHelpLookReq : IExtensible
	{
		/// <summary>
		/// Null means unset; the getter then reports 0, and the field is not serialized.
		/// </summary>
		private ulong? _roleId;

		private int? _tagId;


		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				return _roleId ?? 0uL;

			}
			set
			{
				_roleId = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return _roleId != null;
			}
			set
			{
				// Acts only when the requested state differs from the current one; setting true on
				// an unset field stores 0, the getter's fallback.
				if (value == (_roleId == null))
				{
					_roleId = (value ? new ulong?(roleId) : null);
				}
			}
		}

		private bool ShouldSerializeroleId()
		{
			return roleIdSpecified;
		}

		private void ResetroleId()
		{
			roleIdSpecified = false;
		}

		[ProtoMember(2, IsRequired = false, Name = "tagId", DataFormat = DataFormat.TwosComplement)]
		public int tagId
		{
			get
			{
				return _tagId ?? 0;

			}
			set
			{
				_tagId = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool tagIdSpecified
		{
			get
			{
				return _tagId != null;
			}
			set
			{
				if (value == (_tagId == null))
				{
					_tagId = (value ? new int?(tagId) : null);
				}
			}
		}

		private bool ShouldSerializetagId()
		{
			return tagIdSpecified;
		}

		private void ResettagId()
		{
			tagIdSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
