/*
 * Protobuf-net contract for the full skill list. It carries repeated DtoSkill entries in field 1,
 * an optional isTransform flag in field 4, repeated columnInfo entries in field 5 and an optional
 * index in field 6. The lists are created with the message and filled in place, while the optional
 * scalars use nullable backing fields with Specified, ShouldSerialize and Reset members so unset
 * values are not written.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	/// <summary>
	///     所有技能(logic)
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"CmdSkillListNtf")]
	public class CmdSkillListNtf : global::ProtoBuf.IExtensible {
		private readonly List<DtoSkill> _skill = new List<DtoSkill>();

		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DtoSkill> skill {
			get { return _skill; }
		}

		/// <summary>
		/// The tags, not the order of declaration, decide which wire field maps where, so
		/// renumbering breaks compatibility with peers that use these numbers.
		/// </summary>
		private bool? _isTransform;

		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"isTransform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isTransform {
			get { return _isTransform ?? default(bool); }
			set { _isTransform = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isTransformSpecified {
			get { return _isTransform != null; }
			set {
				// Setting isTransformSpecified to true on an unset flag stores false explicitly,
				// which is then written; otherwise unset and false read the same.
				if (value == (_isTransform == null))
					_isTransform = value ? this.isTransform : (bool?) null;
			}
		}

		private bool ShouldSerializeisTransform() {
			return isTransformSpecified;
		}

		private void ResetisTransform() {
			isTransformSpecified = false;
		}

		private readonly List<columnInfo> _info = new List<columnInfo>();

		[global::ProtoBuf.ProtoMemberAttribute(5, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<columnInfo> info {
			get { return _info; }
		}

		/// <summary>
		/// The index reads 0 when absent, so use indexSpecified to tell absence from an explicit 0.
		/// Under TwosComplement, negative values are written as 10-byte varints.
		/// </summary>
		private int? _index;

		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index {
			get { return _index ?? default(int); }
			set { _index = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool indexSpecified {
			get { return _index != null; }
			set {
				if (value == (_index == null))
					_index = value ? this.index : (int?) null;
			}
		}

		private bool ShouldSerializeindex() {
			return indexSpecified;
		}

		private void Resetindex() {
			indexSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
