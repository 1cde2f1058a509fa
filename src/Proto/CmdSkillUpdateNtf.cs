/*
 * Protobuf-net contract that wraps a single updated DtoSkill in field 1. A null skill is left out
 * of the encoded message, and a decoded message without field 1 keeps skill null.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	/// <summary>
	///     技能有更新(logic)
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"CmdSkillUpdateNtf")]
	public class CmdSkillUpdateNtf : global::ProtoBuf.IExtensible {
		private DtoSkill _skill;

		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public DtoSkill skill {
			get { return _skill; }
			set { _skill = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Unknown wire fields are kept here, so re-encoding preserves them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
