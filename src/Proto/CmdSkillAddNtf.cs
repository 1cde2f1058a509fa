/*
 * Protobuf-net message contract that carries a list of DtoSkill entries in field 1. The list is
 * created with the message and exposed only by reference, so callers fill it in place, and unknown
 * fields are kept in the extension object.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto {
	/// <summary>
	///     添加技能(logic)
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"CmdSkillAddNtf")]
	public class CmdSkillAddNtf : global::ProtoBuf.IExtensible {
		private readonly List<DtoSkill> _skill = new List<DtoSkill>();

		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DtoSkill> skill {
			get { return _skill; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// The extension store is created lazily, only when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
