/*
 * Defines protobuf-net contracts for an instance mode. These are a reusable item and count pair, a
 * data notification with a join time and three optional rewards, enter, kill and end
 * notifications, an empty request and response pair, and a per-monster record. Scalar fields track
 * presence: a nullable backing field marks whether a value was set, the getter returns 0 when it
 * was not, and the Specified, ShouldSerialize and Reset members let protobuf-net skip unset
 * fields. Reward fields hold nested MeleeRewardItem messages and use null for absence instead of a
 * flag. Each class keeps unknown wire fields in an extension object created on demand.
 */
using System;
using ProtoBuf;

namespace Proto
{
	/// <summary>
	/// Item id in field 1 and count in field 2, embedded as a sub-message wherever a reward is
	/// sent; an item with neither field set serializes to an empty sub-message and reads back as id
	/// 0 and count 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MeleeRewardItem")]
	public class MeleeRewardItem : IExtensible
	{
		private int? _itemId;
		[ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId ?? default(int); }
			set { _itemId = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool itemIdSpecified
		{
			get { return _itemId != null; }
			// Example: on a fresh instance, setting itemIdSpecified to true stores 0 and marks it
			// present; setting it to false afterwards clears it back to null, and itemId reads 0
			// in both states.
			set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
		}
		private bool ShouldSerializeitemId() { return itemIdSpecified; }
		private void ResetitemId() { itemIdSpecified = false; }

		private int? _num;
		[ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num ?? default(int); }
			set { _num = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool numSpecified
		{
			get { return _num != null; }
			// Same presence rule as itemId: assigning num = 0 still sends field 2, while never
			// touching it sends nothing.
			set { if (value == (_num == null)) _num = value ? this.num : (int?)null; }
		}
		private bool ShouldSerializenum() { return numSpecified; }
		private void Resetnum() { numSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// lastJoinTime is field 1 and the three rewards are fields 2 to 4, one higher than in
	/// CmdMeleeInstanceEndNtf, so the two classes cannot decode each other's bytes even though the
	/// reward names match.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdMeleeInstanceDataNtf")]
	public class CmdMeleeInstanceDataNtf : IExtensible
	{
		private uint? _lastJoinTime;
		[ProtoMember(1, IsRequired = false, Name=@"lastJoinTime", DataFormat = DataFormat.TwosComplement)]
		public uint lastJoinTime
		{
			// Unsigned, so TwosComplement here is a plain varint with no sign handling; an unset
			// value reads 0.
			get { return _lastJoinTime ?? default(uint); }
			set { _lastJoinTime = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastJoinTimeSpecified
		{
			get { return _lastJoinTime != null; }
			set { if (value == (_lastJoinTime == null)) _lastJoinTime = value ? this.lastJoinTime : (uint?)null; }
		}
		private bool ShouldSerializelastJoinTime() { return lastJoinTimeSpecified; }
		private void ResetlastJoinTime() { lastJoinTimeSpecified = false; }

		/// <summary>
		/// Message fields have no Specified flag. Null means not sent, and any non-null item, even
		/// one with no fields set, is written.
		/// </summary>
		private MeleeRewardItem _killReward;
		[ProtoMember(2, IsRequired = false, Name=@"killReward", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MeleeRewardItem killReward
		{
			get { return _killReward; }
			set { _killReward = value; }
		}

		private MeleeRewardItem _surviveReward;
		[ProtoMember(3, IsRequired = false, Name=@"surviveReward", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MeleeRewardItem surviveReward
		{
			get { return _surviveReward; }
			set { _surviveReward = value; }
		}

		private MeleeRewardItem _successReward;
		[ProtoMember(4, IsRequired = false, Name=@"successReward", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MeleeRewardItem successReward
		{
			get { return _successReward; }
			set { _successReward = value; }
		}
		/// <summary>
		/// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true, so a
		/// message that never received unknown fields keeps this null.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 进入场景通知
	[Serializable, ProtoContract(Name=@"CmdMeleeInstanceEnterNtf")]
	public class CmdMeleeInstanceEnterNtf : IExtensible
	{
		/// <summary>
		/// infoId is the only field; a message without it reads 0, so callers that need to tell an
		/// explicit 0 apart must check infoIdSpecified.
		/// </summary>
		private int? _infoId;
		[ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get { return _infoId ?? default(int); }
			set { _infoId = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 杀怪通知
	[Serializable, ProtoContract(Name=@"CmdMeleeInstanceKillNtf")]
	public class CmdMeleeInstanceKillNtf : IExtensible
	{
		
		/// <summary>
		/// 64-bit unsigned id sent as a varint; any value up to 2^64-1 fits and takes up to ten
		/// bytes.
		/// </summary>
		private ulong? _roleId;
		[ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		/// <summary>
		/// Clears roleId back to absent through the flag setter, so a later serialize omits field 1
		/// and a reader sees 0.
		/// </summary>
		private void ResetroleId() { roleIdSpecified = false; }

		private int? _num;
		[ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num ?? default(int); }
			set { _num = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool numSpecified
		{
			get { return _num != null; }
			set { if (value == (_num == null)) _num = value ? this.num : (int?)null; }
		}
		private bool ShouldSerializenum() { return numSpecified; }
		private void Resetnum() { numSpecified = false; }

		private int? _occupation;
		[ProtoMember(3, IsRequired = false, Name=@"occupation", DataFormat = DataFormat.TwosComplement)]
		public int occupation
		{
			get { return _occupation ?? default(int); }
			set { _occupation = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool occupationSpecified
		{
			get { return _occupation != null; }
			set { if (value == (_occupation == null)) _occupation = value ? this.occupation : (int?)null; }
		}
		private bool ShouldSerializeoccupation() { return occupationSpecified; }
		private void Resetoccupation() { occupationSpecified = false; }

		/// <summary>
		/// Raw bytes, not a string; no text encoding is applied here, so turning them into text is
		/// left to whoever reads the message.
		/// </summary>
		private byte[] _roleName;
		[ProtoMember(4, IsRequired = false, Name=@"roleName", DataFormat = DataFormat.Default)]
		public byte[] roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleNameSpecified
		{
			get { return _roleName != null; }
			// Presence is just a non-null array, so an empty array counts as present and is
			// written as a zero-length field. Setting the flag to true while the array is null
			// copies that null back, so only assigning an array makes the field present.
			set { if (value == (_roleName == null)) _roleName = value ? this.roleName : (byte[])null; }
		}
		private bool ShouldSerializeroleName() { return roleNameSpecified; }
		private void ResetroleName() { roleNameSpecified = false; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 副本结束
	[Serializable, ProtoContract(Name=@"CmdMeleeInstanceEndNtf")]
	public class CmdMeleeInstanceEndNtf : IExtensible
	{
		/// <summary>
		/// Same three rewards as CmdMeleeInstanceDataNtf but numbered 1 to 3; each may be null and
		/// is then left out of the output.
		/// </summary>
		private MeleeRewardItem _killReward;
		[ProtoMember(1, IsRequired = false, Name=@"killReward", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MeleeRewardItem killReward
		{
			get { return _killReward; }
			set { _killReward = value; }
		}

		private MeleeRewardItem _surviveReward;
		[ProtoMember(2, IsRequired = false, Name=@"surviveReward", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MeleeRewardItem surviveReward
		{
			get { return _surviveReward; }
			set { _surviveReward = value; }
		}

		private MeleeRewardItem _successReward;
		[ProtoMember(3, IsRequired = false, Name=@"successReward", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MeleeRewardItem successReward
		{
			get { return _successReward; }
			set { _successReward = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields, so a serialized instance is empty unless extension data was kept, and
	/// any fields a peer sends land in the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdMeleeInstanceRewardGetReq")]
	public class CmdMeleeInstanceRewardGetReq : IExtensible
	{
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 获取奖励
	[Serializable, ProtoContract(Name=@"CmdMeleeInstanceRewardGetRes")]
	public class CmdMeleeInstanceRewardGetRes : IExtensible
	{
		
		/// <summary>
		/// Like the request, it carries no declared fields, so anything received is held only in
		/// this extension object.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"MonsterDataInfo")]
	public class MonsterDataInfo : IExtensible
	{
		/// <summary>
		/// All three fields are unsigned and use the same presence pattern; a record with only
		/// killnum set reads monstercardId and level as 0 and writes only field 2.
		/// </summary>
		private uint? _monstercardId;
		[ProtoMember(1, IsRequired = false, Name=@"monstercardId", DataFormat = DataFormat.TwosComplement)]
		public uint monstercardId
		{
			get { return _monstercardId ?? default(uint); }
			set { _monstercardId = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool monstercardIdSpecified
		{
			get { return _monstercardId != null; }
			set { if (value == (_monstercardId == null)) _monstercardId = value ? this.monstercardId : (uint?)null; }
		}
		private bool ShouldSerializemonstercardId() { return monstercardIdSpecified; }
		private void ResetmonstercardId() { monstercardIdSpecified = false; }

		private uint? _killnum;
		[ProtoMember(2, IsRequired = false, Name=@"killnum", DataFormat = DataFormat.TwosComplement)]
		public uint killnum
		{
			get { return _killnum ?? default(uint); }
			set { _killnum = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool killnumSpecified
		{
			get { return _killnum != null; }
			set { if (value == (_killnum == null)) _killnum = value ? this.killnum : (uint?)null; }
		}
		private bool ShouldSerializekillnum() { return killnumSpecified; }
		private void Resetkillnum() { killnumSpecified = false; }

		private uint? _level;
		[ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level ?? default(uint); }
			set { _level = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool levelSpecified
		{
			get { return _level != null; }
			set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
		}
		private bool ShouldSerializelevel() { return levelSpecified; }
		private void Resetlevel() { levelSpecified = false; }
		
		private IExtension extensionObject;
		/// <summary>
		/// Same lazy extension storage as the other contracts; unknown fields read into a
		/// MonsterDataInfo are kept here per instance.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
