/*
 * Declares protobuf-net contracts for the skill messages. CmdSkillFlyFightReq is the largest: a
 * uint id, four optional float coordinates, a repeated target list and a second uint id. The other
 * classes carry int skill ids, levels, column indexes, groups and int or columnInfo lists. Scalars
 * sit in nullable backing values, so only assigned fields are written and absent ones read as
 * zero. Repeated fields live in readonly lists that callers fill in place. Several pairs of
 * classes give the same property different field numbers, so each class's ProtoMember numbers, not
 * its property names, must match the peer.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// With only skillId set, an instance writes just field 1. Each float added costs five more
	/// bytes: one tag byte plus four data bytes.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSkillFlyFightReq")]
	public class CmdSkillFlyFightReq : IExtensible
	{
		/// <summary>
		/// Encoded as an unsigned varint, so ids up to 127 take one byte and ids up to 16383 take
		/// two.
		/// </summary>
		private uint? _skillId;
		[ProtoMember(1, IsRequired=false, Name="skillId", DataFormat=DataFormat.TwosComplement)]
		public uint skillId
		{
			get
			{
				uint? nullable = this._skillId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._skillId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool skillIdSpecified
		{
			get
			{
				return this._skillId.HasValue;
			}
			set
			{
				bool flag = value == !this._skillId.HasValue;
				if (flag)
				{
					this._skillId = (value ? new uint?(this.skillId) : null);
				}
			}
		}
		private bool ShouldSerializeskillId()
		{
			return this.skillIdSpecified;
		}
		private void ResetskillId()
		{
			this.skillIdSpecified = false;
		}
		/// <summary>
		/// FixedSize on a float selects the protobuf fixed32 encoding, which always takes four
		/// bytes whatever the value, 0f included.
		/// </summary>
		private float? _dirX;
		[ProtoMember(2, IsRequired=false, Name="dirX", DataFormat=DataFormat.FixedSize)]
		public float dirX
		{
			get
			{
				// An absent coordinate reads as 0f and cannot be told apart from a sent 0f without
				// dirXSpecified.
				float? nullable = this._dirX;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._dirX = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool dirXSpecified
		{
			get
			{
				return this._dirX.HasValue;
			}
			set
			{
				// Setting dirXSpecified to true while dirX already holds 1.5f leaves 1.5f in
				// place, because true == !true is false. On an absent dirX the same call stores
				// 0f.
				bool flag = value == !this._dirX.HasValue;
				if (flag)
				{
					this._dirX = (value ? new float?(this.dirX) : null);
				}
			}
		}
		private bool ShouldSerializedirX()
		{
			return this.dirXSpecified;
		}
		private void ResetdirX()
		{
			this.dirXSpecified = false;
		}
		/// <summary>
		/// dirY is field 3. If a sender sets only dirX, dirY stays absent and this class reads it
		/// as 0f.
		/// </summary>
		private float? _dirY;
		[ProtoMember(3, IsRequired=false, Name="dirY", DataFormat=DataFormat.FixedSize)]
		public float dirY
		{
			get
			{
				float? nullable = this._dirY;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._dirY = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool dirYSpecified
		{
			get
			{
				return this._dirY.HasValue;
			}
			set
			{
				bool flag = value == !this._dirY.HasValue;
				if (flag)
				{
					this._dirY = (value ? new float?(this.dirY) : null);
				}
			}
		}
		private bool ShouldSerializedirY()
		{
			return this.dirYSpecified;
		}
		private void ResetdirY()
		{
			this.dirYSpecified = false;
		}
		/// <summary>
		/// curX and curY are fields 4 and 5, separate from the dirX and dirY pair at 2 and 3. Each
		/// of the four is optional on its own, so a direction can be sent without a position.
		/// </summary>
		private float? _curX;
		[ProtoMember(4, IsRequired=false, Name="curX", DataFormat=DataFormat.FixedSize)]
		public float curX
		{
			get
			{
				float? nullable = this._curX;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._curX = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool curXSpecified
		{
			get
			{
				return this._curX.HasValue;
			}
			set
			{
				bool flag = value == !this._curX.HasValue;
				if (flag)
				{
					this._curX = (value ? new float?(this.curX) : null);
				}
			}
		}
		private bool ShouldSerializecurX()
		{
			return this.curXSpecified;
		}
		private void ResetcurX()
		{
			this.curXSpecified = false;
		}
		private float? _curY;
		[ProtoMember(5, IsRequired=false, Name="curY", DataFormat=DataFormat.FixedSize)]
		public float curY
		{
			get
			{
				float? nullable = this._curY;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._curY = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool curYSpecified
		{
			get
			{
				return this._curY.HasValue;
			}
			set
			{
				bool flag = value == !this._curY.HasValue;
				if (flag)
				{
					this._curY = (value ? new float?(this.curY) : null);
				}
			}
		}
		private bool ShouldSerializecurY()
		{
			return this.curYSpecified;
		}
		private void ResetcurY()
		{
			this.curYSpecified = false;
		}
		/// <summary>
		/// Repeated field 6, with no Specified helper. An empty list writes nothing, and
		/// protobuf-net adds decoded DtoSkillTarget entries to this same list instance.
		/// </summary>
		private readonly List<DtoSkillTarget> _target = new List<DtoSkillTarget>();
		[ProtoMember(6, Name="target", DataFormat=DataFormat.Default)]
		public List<DtoSkillTarget> target
		{
			get
			{
				return this._target;
			}
		}
		/// <summary>
		/// Field 7 is declared after the list. Field numbers set the tags; the order of declaration
		/// does not.
		/// </summary>
		private uint? _flyMonsterId;
		[ProtoMember(7, IsRequired=false, Name="flyMonsterId", DataFormat=DataFormat.TwosComplement)]
		public uint flyMonsterId
		{
			get
			{
				uint? nullable = this._flyMonsterId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._flyMonsterId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool flyMonsterIdSpecified
		{
			get
			{
				return this._flyMonsterId.HasValue;
			}
			set
			{
				// Clearing the flag drops the id, after which flyMonsterId reads 0u.
				bool flag = value == !this._flyMonsterId.HasValue;
				if (flag)
				{
					this._flyMonsterId = (value ? new uint?(this.flyMonsterId) : null);
				}
			}
		}
		private bool ShouldSerializeflyMonsterId()
		{
			return this.flyMonsterIdSpecified;
		}
		private void ResetflyMonsterId()
		{
			this.flyMonsterIdSpecified = false;
		}
		/// <summary>
		/// Collects any incoming field whose number is not 1 to 7, so it is written back out if
		/// this instance is serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Uses int for skillId, where CmdSkillFlyFightReq uses uint. A negative id is representable
	/// here and costs ten bytes on the wire.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSkillLevelUpReq")]
	public class CmdSkillLevelUpReq : IExtensible
	{
		private int? _skillId;
		[ProtoMember(1, IsRequired=false, Name="skillId", DataFormat=DataFormat.TwosComplement)]
		public int skillId
		{
			get
			{
				int? nullable = this._skillId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._skillId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool skillIdSpecified
		{
			get
			{
				return this._skillId.HasValue;
			}
			set
			{
				bool flag = value == !this._skillId.HasValue;
				if (flag)
				{
					this._skillId = (value ? new int?(this.skillId) : null);
				}
			}
		}
		private bool ShouldSerializeskillId()
		{
			return this.skillIdSpecified;
		}
		private void ResetskillId()
		{
			this.skillIdSpecified = false;
		}
		/// <summary>
		/// level and targetLevel are independent optional fields 2 and 3. Nothing in the class
		/// links the two or checks their order.
		/// </summary>
		private int? _level;
		[ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				int? nullable = this._level;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._level = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool levelSpecified
		{
			get
			{
				return this._level.HasValue;
			}
			set
			{
				bool flag = value == !this._level.HasValue;
				if (flag)
				{
					this._level = (value ? new int?(this.level) : null);
				}
			}
		}
		private bool ShouldSerializelevel()
		{
			return this.levelSpecified;
		}
		private void Resetlevel()
		{
			this.levelSpecified = false;
		}
		private int? _targetLevel;
		[ProtoMember(3, IsRequired=false, Name="targetLevel", DataFormat=DataFormat.TwosComplement)]
		public int targetLevel
		{
			get
			{
				int? nullable = this._targetLevel;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetLevel = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetLevelSpecified
		{
			get
			{
				return this._targetLevel.HasValue;
			}
			set
			{
				bool flag = value == !this._targetLevel.HasValue;
				if (flag)
				{
					this._targetLevel = (value ? new int?(this.targetLevel) : null);
				}
			}
		}
		private bool ShouldSerializetargetLevel()
		{
			return this.targetLevelSpecified;
		}
		private void ResettargetLevel()
		{
			this.targetLevelSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds one optional int index at field 1. An unset index reads as 0, so a receiver cannot
	/// tell index 0 from a missing index without indexSpecified.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSkillReplaceColumnReq")]
	public class CmdSkillReplaceColumnReq : IExtensible
	{
		private int? _index;
		[ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				int? nullable = this._index;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._index = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool indexSpecified
		{
			get
			{
				return this._index.HasValue;
			}
			set
			{
				bool flag = value == !this._index.HasValue;
				if (flag)
				{
					this._index = (value ? new int?(this.index) : null);
				}
			}
		}
		private bool ShouldSerializeindex()
		{
			return this.indexSpecified;
		}
		private void Resetindex()
		{
			this.indexSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has the same layout as CmdSkillReplaceColumnReq, index at field 1, so the two classes encode
	/// identically.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSkillReplaceColumnRes")]
	public class CmdSkillReplaceColumnRes : IExtensible
	{
		private int? _index;
		[ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				int? nullable = this._index;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._index = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool indexSpecified
		{
			get
			{
				return this._index.HasValue;
			}
			set
			{
				bool flag = value == !this._index.HasValue;
				if (flag)
				{
					this._index = (value ? new int?(this.index) : null);
				}
			}
		}
		private bool ShouldSerializeindex()
		{
			return this.indexSpecified;
		}
		private void Resetindex()
		{
			this.indexSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds only a repeated columnInfo list at field 1. With the list empty, the message encodes
	/// to nothing apart from extension data.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSkillSaveAllColumnReq")]
	public class CmdSkillSaveAllColumnReq : IExtensible
	{
		private readonly List<columnInfo> _skill = new List<columnInfo>();
		[ProtoMember(1, Name="skill", DataFormat=DataFormat.Default)]
		public List<columnInfo> skill
		{
			get
			{
				return this._skill;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Mirrors CmdSkillSaveAllColumnReq field for field, so the bytes of one parse as the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdSkillSaveAllColumnRes")]
	public class CmdSkillSaveAllColumnRes : IExtensible
	{
		private readonly List<columnInfo> _skill = new List<columnInfo>();
		[ProtoMember(1, Name="skill", DataFormat=DataFormat.Default)]
		public List<columnInfo> skill
		{
			get
			{
				return this._skill;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSkillSaveColumnReq")]
	public class CmdSkillSaveColumnReq : IExtensible
	{
		/// <summary>
		/// A repeated int at field 1 without packing, so each element gets its own tag. The list
		/// [3, 5] writes four bytes: one tag and one value byte per element.
		/// </summary>
		private readonly List<int> _column = new List<int>();
		[ProtoMember(1, Name="column", DataFormat=DataFormat.TwosComplement)]
		public List<int> column
		{
			get
			{
				return this._column;
			}
		}
		/// <summary>
		/// group is field 2 and index field 3 here. CmdSkillSaveColumnRes puts index at 1, column
		/// at 2 and group at 3, so the two classes do not share a wire layout.
		/// </summary>
		private int? _group;
		[ProtoMember(2, IsRequired=false, Name="group", DataFormat=DataFormat.TwosComplement)]
		public int group
		{
			get
			{
				int? nullable = this._group;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._group = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool groupSpecified
		{
			get
			{
				return this._group.HasValue;
			}
			set
			{
				// Setting groupSpecified to false removes group from the output and leaves the
				// column list and index untouched.
				bool flag = value == !this._group.HasValue;
				if (flag)
				{
					this._group = (value ? new int?(this.group) : null);
				}
			}
		}
		private bool ShouldSerializegroup()
		{
			return this.groupSpecified;
		}
		private void Resetgroup()
		{
			this.groupSpecified = false;
		}
		private int? _index;
		[ProtoMember(3, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				int? nullable = this._index;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._index = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool indexSpecified
		{
			get
			{
				return this._index.HasValue;
			}
			set
			{
				bool flag = value == !this._index.HasValue;
				if (flag)
				{
					this._index = (value ? new int?(this.index) : null);
				}
			}
		}
		private bool ShouldSerializeindex()
		{
			return this.indexSpecified;
		}
		private void Resetindex()
		{
			this.indexSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSkillSaveColumnRes")]
	public class CmdSkillSaveColumnRes : IExtensible
	{
		/// <summary>
		/// index is field 1 in this class, against field 3 in CmdSkillSaveColumnReq.
		/// </summary>
		private int? _index;
		[ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				int? nullable = this._index;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._index = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool indexSpecified
		{
			get
			{
				return this._index.HasValue;
			}
			set
			{
				bool flag = value == !this._index.HasValue;
				if (flag)
				{
					this._index = (value ? new int?(this.index) : null);
				}
			}
		}
		private bool ShouldSerializeindex()
		{
			return this.indexSpecified;
		}
		private void Resetindex()
		{
			this.indexSpecified = false;
		}
		/// <summary>
		/// column moves to field 2 here. The getter returns the live list, so callers add to it
		/// rather than assign a new one.
		/// </summary>
		private readonly List<int> _column = new List<int>();
		[ProtoMember(2, Name="column", DataFormat=DataFormat.TwosComplement)]
		public List<int> column
		{
			get
			{
				return this._column;
			}
		}
		private int? _group;
		[ProtoMember(3, IsRequired=false, Name="group", DataFormat=DataFormat.TwosComplement)]
		public int group
		{
			get
			{
				int? nullable = this._group;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._group = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool groupSpecified
		{
			get
			{
				return this._group.HasValue;
			}
			set
			{
				bool flag = value == !this._group.HasValue;
				if (flag)
				{
					this._group = (value ? new int?(this.group) : null);
				}
			}
		}
		private bool ShouldSerializegroup()
		{
			return this.groupSpecified;
		}
		private void Resetgroup()
		{
			this.groupSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Returns null while no undeclared field has been stored and createIfMissing is false.
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
