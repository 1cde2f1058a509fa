/*
 * Defines the protobuf-net contract for one entry in RoleGuildData.contrData, made of three
 * optional uint fields: contrId, contrCount and lastRefreshTime. Each field uses a nullable
 * backing field, a Specified flag and a ShouldSerialize method. As a result, only assigned fields
 * are written under tags 1 to 3, and unset fields read back as 0.
 */
using System;
using ProtoBuf;

namespace DB
{
	/// <summary>
	/// Entries carry their own contrId; the list in RoleGuildData does not enforce one entry per
	/// id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleGuildContrData")]
	public class RoleGuildContrData : global::ProtoBuf.IExtensible
	{
		private uint? _contrId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"contrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint contrId
		{
			get { return _contrId ?? default(uint); }
			set { _contrId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool contrIdSpecified
		{
			get { return _contrId != null; }
			// Setting true on an unset field stores 0, setting false clears any stored value, and
			// a request that matches the current state changes nothing.
			set { if (value == (_contrId == null)) _contrId = value ? this.contrId : (uint?)null; }
		}
		private bool ShouldSerializecontrId() { return contrIdSpecified; }
		private void ResetcontrId() { contrIdSpecified = false; }

		private uint? _contrCount;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "contrCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint contrCount
		{
			// An absent count reads as 0, the same as a stored 0; check contrCountSpecified to
			// tell them apart.
			get { return _contrCount ?? default(uint); }
			set { _contrCount = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool contrCountSpecified
		{
			get { return _contrCount != null; }
			set { if (value == (_contrCount == null)) _contrCount = value ? this.contrCount : (uint?)null; }
		}
		private bool ShouldSerializecontrCount() { return contrCountSpecified; }
		private void ResetcontrCount() { contrCountSpecified = false; }

		private uint? _lastRefreshTime;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastRefreshTime
		{
			get { return _lastRefreshTime ?? default(uint); }
			set { _lastRefreshTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastRefreshTimeSpecified
		{
			get { return _lastRefreshTime != null; }
			set { if (value == (_lastRefreshTime == null)) _lastRefreshTime = value ? this.lastRefreshTime : (uint?)null; }
		}
		private bool ShouldSerializelastRefreshTime() { return lastRefreshTimeSpecified; }
		private void ResetlastRefreshTime() { lastRefreshTimeSpecified = false; }
		/// <summary>
		/// Keeps undeclared wire fields so they survive a deserialize and re-serialize cycle.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
