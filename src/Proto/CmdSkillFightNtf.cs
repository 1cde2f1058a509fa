/*
 * Protobuf-net contract for a skill hit notification. It carries a role id, a monster id, a skill
 * id, a list of target effects, a position, atkerCurHp, a direction and a master id. Each optional
 * scalar sits in a nullable backing field: the public getter reads null as zero, the Specified
 * property reports and toggles presence, and the ShouldSerialize and Reset pair lets the
 * serializer skip fields that were never set. The targetEffect list is created with the message
 * and is only exposed by reference, so it is read and filled in place.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	/// <summary>
	///     技能有效可被攻击[logic]
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"CmdSkillFightNtf")]
	public class CmdSkillFightNtf : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Null means field 1 was neither decoded nor assigned; assigning roleId, even to 0, marks
		/// it present.
		/// </summary>
		private ulong? _roleId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId {
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified {
			get { return _roleId != null; }
			set {
				// This acts only when the requested state differs from the current one. True on an
				// unset field stores the getter's value, 0, so the field becomes present and is
				// written as 0. False on a set field clears it back to null. Any other call leaves
				// the value alone.
				if (value == (_roleId == null))
					_roleId = value ? this.roleId : (ulong?) null;
			}
		}

		/// <summary>
		/// Protobuf-net finds this method by its name and writes field 1 only when it returns true,
		/// so an unset roleId never reaches the wire while an explicit 0 does.
		/// </summary>
		private bool ShouldSerializeroleId() {
			return roleIdSpecified;
		}

		/// <summary>
		/// Found by name as the reset hook; it clears presence instead of storing 0.
		/// </summary>
		private void ResetroleId() {
			roleIdSpecified = false;
		}

		/// <summary>
		/// Field 2 is varint encoded like the other integer fields and follows the same presence
		/// rules as roleId.
		/// </summary>
		private uint? _monsterId;

		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		/// Field 3 reads the same through skillId whether it is unset or 0, so check
		/// skillIdSpecified to tell the two apart.
		/// </summary>
		private uint? _skillId;

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint skillId {
			get { return _skillId ?? default(uint); }
			set { _skillId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skillIdSpecified {
			get { return _skillId != null; }
			set {
				if (value == (_skillId == null))
					_skillId = value ? this.skillId : (uint?) null;
			}
		}

		private bool ShouldSerializeskillId() {
			return skillIdSpecified;
		}

		private void ResetskillId() {
			skillIdSpecified = false;
		}

		/// <summary>
		/// Repeated field 4 has no Specified flag: an empty list writes nothing, and decoding
		/// appends entries to this same list instance.
		/// </summary>
		private readonly List<DtoSkillTargetEffect> _targetEffect = new List<DtoSkillTargetEffect>();

		[global::ProtoBuf.ProtoMemberAttribute(4, Name = @"targetEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DtoSkillTargetEffect> targetEffect {
			get { return _targetEffect; }
		}

		/// <summary>
		/// FixedSize makes fPosX a 4-byte fixed32 value on the wire instead of a varint. Fields 5
		/// and 6 form a position pair, but each has its own presence flag, so one can be sent
		/// without the other.
		/// </summary>
		private float? _fPosX;

		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"fPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fPosX {
			get { return _fPosX ?? default(float); }
			set { _fPosX = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fPosXSpecified {
			get { return _fPosX != null; }
			set {
				if (value == (_fPosX == null))
					_fPosX = value ? this.fPosX : (float?) null;
			}
		}

		private bool ShouldSerializefPosX() {
			return fPosXSpecified;
		}

		private void ResetfPosX() {
			fPosXSpecified = false;
		}

		private float? _fPosY;

		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"fPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fPosY {
			get { return _fPosY ?? default(float); }
			set { _fPosY = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fPosYSpecified {
			get { return _fPosY != null; }
			set {
				if (value == (_fPosY == null))
					_fPosY = value ? this.fPosY : (float?) null;
			}
		}

		private bool ShouldSerializefPosY() {
			return fPosYSpecified;
		}

		private void ResetfPosY() {
			fPosYSpecified = false;
		}

		/// <summary>
		/// Field 7 is an unsigned varint whose size grows with the value; for example, 300 takes
		/// two bytes after the tag.
		/// </summary>
		private uint? _atkerCurHp;

		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"atkerCurHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint atkerCurHp {
			get { return _atkerCurHp ?? default(uint); }
			set { _atkerCurHp = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool atkerCurHpSpecified {
			get { return _atkerCurHp != null; }
			set {
				if (value == (_atkerCurHp == null))
					_atkerCurHp = value ? this.atkerCurHp : (uint?) null;
			}
		}

		private bool ShouldSerializeatkerCurHp() {
			return atkerCurHpSpecified;
		}

		private void ResetatkerCurHp() {
			atkerCurHpSpecified = false;
		}

		/// <summary>
		/// Fields 8 and 9 are fixed 4-byte floats like the position, and nothing here normalizes or
		/// checks them.
		/// </summary>
		private float? _dirX;

		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"dirX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float dirX {
			get { return _dirX ?? default(float); }
			set { _dirX = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dirXSpecified {
			get { return _dirX != null; }
			set {
				if (value == (_dirX == null))
					_dirX = value ? this.dirX : (float?) null;
			}
		}

		private bool ShouldSerializedirX() {
			return dirXSpecified;
		}

		private void ResetdirX() {
			dirXSpecified = false;
		}

		private float? _dirY;

		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"dirY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float dirY {
			get { return _dirY ?? default(float); }
			set { _dirY = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dirYSpecified {
			get { return _dirY != null; }
			set {
				if (value == (_dirY == null))
					_dirY = value ? this.dirY : (float?) null;
			}
		}

		private bool ShouldSerializedirY() {
			return dirYSpecified;
		}

		private void ResetdirY() {
			dirYSpecified = false;
		}

		/// <summary>
		/// Field 10 is a 64-bit id encoded as a varint, with the same presence rules as roleId.
		/// </summary>
		private ulong? _masterId;

		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"masterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong masterId {
			get { return _masterId ?? default(ulong); }
			set { _masterId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool masterIdSpecified {
			get { return _masterId != null; }
			set {
				if (value == (_masterId == null))
					_masterId = value ? this.masterId : (ulong?) null;
			}
		}

		private bool ShouldSerializemasterId() {
			return masterIdSpecified;
		}

		private void ResetmasterId() {
			masterIdSpecified = false;
		}

		/// <summary>
		/// Holds fields the contract does not declare, so they survive a decode and re-encode; the
		/// call below creates it lazily, only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
