/*
 * Protobuf-net contract that pairs a list of integer columns in field 2 with an optional group
 * number in field 3, and is sent as the repeated entries of CmdSkillListNtf.info.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto {
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"columnInfo")]
	public class columnInfo : global::ProtoBuf.IExtensible {
		/// <summary>
		/// This repeated varint field is not packed, so each column is written with its own tag. An
		/// empty list writes nothing, and tags start at 2, so there is no field 1.
		/// </summary>
		private readonly List<int> _column = new List<int>();

		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"column", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> column {
			get { return _column; }
		}

		private int? _group;

		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int group {
			get { return _group ?? default(int); }
			set { _group = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool groupSpecified {
			get { return _group != null; }
			set {
				// The group follows the same presence rule: a 0 read from the getter may mean
				// absent, which groupSpecified tells apart.
				if (value == (_group == null))
					_group = value ? this.group : (int?) null;
			}
		}

		private bool ShouldSerializegroup() {
			return groupSpecified;
		}

		private void Resetgroup() {
			groupSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
