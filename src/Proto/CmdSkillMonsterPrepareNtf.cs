/*
 * Protobuf-net contract for a monster skill warning, carrying the monster id in field 1, a nested
 * SkillMonsterTarget in field 2 and the skill id in field 3. The two ids use nullable backing
 * fields with Specified, ShouldSerialize and Reset members, while the target is a plain reference
 * that is written only when it is not null.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	/// <summary>
	///     怪物技能预警，给客户端的特效注入相应的数据
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"CmdSkillMonsterPrepareNtf")]
	public class CmdSkillMonsterPrepareNtf : global::ProtoBuf.IExtensible {
		private uint? _monsterId;

		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint monsterId {
			get { return _monsterId ?? default(uint); }
			set { _monsterId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monsterIdSpecified {
			get { return _monsterId != null; }
			set {
				if (value == (_monsterId == null))
					_monsterId = value ? this.monsterId : (uint?) null;
			}
		}

		private bool ShouldSerializemonsterId() {
			return monsterIdSpecified;
		}

		private void ResetmonsterId() {
			monsterIdSpecified = false;
		}

		/// <summary>
		/// DefaultValue(null) makes a null target count as absent; a non-null target is encoded as
		/// a length-delimited nested message.
		/// </summary>
		private SkillMonsterTarget _target;

		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SkillMonsterTarget target {
			get { return _target; }
			set { _target = value; }
		}

		/// <summary>
		/// Unlike monsterId and the uint skillId in CmdSkillFightNtf, this skillId is a signed int,
		/// so a negative value is legal and is sent as a 10-byte varint.
		/// </summary>
		private int? _skillId;

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillId {
			get { return _skillId ?? default(int); }
			set { _skillId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skillIdSpecified {
			get { return _skillId != null; }
			set {
				if (value == (_skillId == null))
					_skillId = value ? this.skillId : (int?) null;
			}
		}

		private bool ShouldSerializeskillId() {
			return skillIdSpecified;
		}

		private void ResetskillId() {
			skillIdSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
