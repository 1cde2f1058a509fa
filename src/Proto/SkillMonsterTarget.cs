/*
 * Protobuf-net contract for a monster's target, nested in CmdSkillMonsterPrepareNtf, holding a
 * role id, a monster id and an x/y position as four optional fields. Each field keeps a nullable
 * backing value whose null state means absent. The public getter turns that into zero, the
 * Specified property exposes and toggles presence, and ShouldSerialize lets protobuf-net skip
 * unset fields. A target may carry a role id, a monster id, both or neither, and nothing here
 * enforces a choice.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	/// <summary>
	///     怪物的目标
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"SkillMonsterTarget")]
	public class SkillMonsterTarget : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Field 1 is a varint; a role id of 0 and a missing role id read the same, so check
		/// roleIdSpecified.
		/// </summary>
		private ulong? _roleId;

		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId {
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified {
			get { return _roleId != null; }
			set {
				// For example, on a fresh target, roleIdSpecified = true sets roleId to 0 and
				// makes it present, and a later roleIdSpecified = false drops it. Setting true
				// again on a value that is already present changes nothing.
				if (value == (_roleId == null))
					_roleId = value ? this.roleId : (ulong?) null;
			}
		}

		private bool ShouldSerializeroleId() {
			return roleIdSpecified;
		}

		private void ResetroleId() {
			roleIdSpecified = false;
		}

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
		/// posX and posY are fixed 4-byte floats, so each present coordinate costs its tag plus
		/// four bytes whatever its value.
		/// </summary>
		private float? _posX;

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posX {
			get { return _posX ?? default(float); }
			set { _posX = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posXSpecified {
			get { return _posX != null; }
			set {
				if (value == (_posX == null))
					_posX = value ? this.posX : (float?) null;
			}
		}

		private bool ShouldSerializeposX() {
			return posXSpecified;
		}

		private void ResetposX() {
			posXSpecified = false;
		}

		private float? _posY;

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posY {
			get { return _posY ?? default(float); }
			set { _posY = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posYSpecified {
			get { return _posY != null; }
			set {
				if (value == (_posY == null))
					_posY = value ? this.posY : (float?) null;
			}
		}

		private bool ShouldSerializeposY() {
			return posYSpecified;
		}

		private void ResetposY() {
			posYSpecified = false;
		}

		/// <summary>
		/// Keeps unknown wire fields so they are preserved on re-encode.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
