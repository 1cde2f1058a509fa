/*
 * Holds one role's whole saved record as a protobuf-net contract, a flat set of optional numbers,
 * flags, byte arrays, nested records and repeated lists, each bound to a fixed field number.
 * Optional numbers and flags sit in nullable backing fields, so "never set" stays distinct from
 * zero. Each public property returns 0 or false when the value is absent, and its paired Specified
 * property, ShouldSerialize and Reset methods read or clear that presence, so only values that
 * were set are written. Byte arrays and nested records use null for absent, and lists exist from
 * construction and are only filled in place. Fields on the wire that this class does not know are
 * kept through IExtensible, so reading and rewriting a record does not drop them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using WingData = Proto.WingData;
namespace DB
{
	/// <summary>
	/// Serializable lets .NET runtime serializers walk the private fields, while the protobuf
	/// layout comes only from the ProtoMember attributes on the properties. ProtoContract's Name
	/// fixes the message name in schema output whatever the class is called. Implementing
	/// IExtensible is what lets unknown fields survive a read and rewrite.
	/// </summary>
	[Serializable]
	[ProtoContract(Name="RoleData")]
	public class RoleData : IExtensible
	{
		/// <summary>
		/// Nullable backing values are the presence flags for the scalar members: null means the
		/// field was never set or was cleared, and any value, zero included, means it is present
		/// and will be written. Each matching property hides the null by returning 0 or false, so
		/// callers who care about the difference must ask the Specified property.
		/// </summary>
		private ulong? _roleId;
		/// <summary>
		/// Byte-array members carry no separate flag, so a null array is the absent state and an
		/// empty array counts as present.
		/// </summary>
		private byte[] _name;
		private byte[] _acc;
		private uint? _accType;
		/// <summary>
		/// Nested record members also use null as absent and have no Specified pair, so assigning
		/// null is how one is dropped from the output.
		/// </summary>
		private MapData _savePos;
		private uint? _dataVersion;
		private ItemBody _itemBody;
		private ItemBody _itemBodyBak;
		/// <summary>
		/// Each list is created once with the object and is exposed only through a getter, so it is
		/// never null and callers add or remove items in place instead of swapping in a new list.
		/// </summary>
		private readonly List<BodyData> _bodyData = new List<BodyData>();
		private ItemBag _itemStore;
		private RoleAttr _attr;
		private ItemBag _itemBag;
		private RoleSkill _skill;
		private RoleBuff _buff;
		private TaskData _task;
		private uint? _lastOnline;
		private uint? _belongTeam;
		private EquipRebuild _equipRebuild;
		private RoleShop _shop;
		/// <summary>
		/// Friends and blacklist hold bare 64-bit ids with no other data attached, so any lookup of
		/// the related roles happens elsewhere.
		/// </summary>
		private readonly List<ulong> _friends = new List<ulong>();
		private readonly List<ulong> _blacklist = new List<ulong>();
		private readonly List<FriendsLastChat> _latestChatRole = new List<FriendsLastChat>();
		private readonly List<ReqFriendData> _reqFriendList = new List<ReqFriendData>();
		private RoleStory _story;
		private RoleActivity _activity;
		private RolePetData1 _rpd;
		private RoleMedicine _medicine;
		private RoleCofC _cofc;
		private ActiveData _activeData;
		private RoleSignReward _sign;
		private ChargeData _charge;
		private SevenReward _sevenReward;
		private RoleTeamInstance _teamInstance;
		private RoleGuildData _guild;
		private RolePetData _rolePetData;
		private ExpPool _expPool;
		private uint? _lastOffline;
		private NewGuide _newGuide;
		private RoleArenaInstance _arenaInstance;
		private RoleWorldRankData _worldRank;
		private uint? _onlineTime;
		private RoleGuildInstance _guildInstance;
		private RoleClimbTowerInstance _climbTowerInstance;
		private LevelGift _levelGift;
		/// <summary>
		/// A nullable bool has three states here: absent, explicitly false, or true. Only the last
		/// two are written.
		/// </summary>
		private bool? _isMatchPrior;
		private uint? _matchEffectiveTime;
		private SpiritData _spiritData;
		private RoleGuildTask _guildTask;
		private uint? _usedSpecialCompose;
		private RoleHorseData _horse;
		private RoleGuildWelfare _guildWelfare;
		private ItemBag _spiritBag;
		private uint? _kdbossscore;
		private RoleGuildCaravan _guildCaravan;
		private RoleSetting _setting;
		private RoleBattleInstance _battleInstance;
		private RoleMeleeInstance _meleeInstance;
		private RolePVPInstaceData _pvpInstace;
		private BodySuit _bodySuit;
		private RoleNextDayReward _nextDayReward;
		private RoleRetrieve _retrieve;
		private uint? _kdbosslastattend;
		private RoleQuickExchange _exchange;
		private OnlineReward _onlineReward;
		private RoleSevenAchieve _sevenAchieve;
		private uint? _pandoraBeinviteTimes;
		private readonly List<DBActivity> _activityData = new List<DBActivity>();
		private RoleLoginData _loginData;
		private uint? _vip;
		private ulong? _vipGiftFlag;
		/// <summary>
		/// The type name resolves through the using alias at the top of the file to Proto.WingData,
		/// even though this class sits in namespace DB.
		/// </summary>
		private WingData _wing;
		private RoleTitle _title;
		private RoleRelive _relive;
		private uint? _worldChatCount;
		private uint? _worldChatCountRefeshTime;
		private VipDailyGift _vipDailyGift;
		private uint? _pandoraLastInviteTime;
		private uint? _kdbossAttendTimes;
		private uint? _lastActiveTime;
		private DBTurntableData _turntableData;
		private byte[] _devPlatform;
		private byte[] _devRegistriId;
		private uint? _firstentermap;
		private RoleAuctionData _auction;
		private RoleGuildSkillData _guildSkill;
		private RoleTempItemData _tempitem;
		private RoleMail _mail;
		private RoleGuildEquipMaking _guildEquipMaking;
		private BILogData _biLogData;
		private RoleEnemyList _enemydata;
		private RoleCurrencyStat _currencyStat;
		private ulong? _vipExp;
		private HolyVesselData _holyVessel;
		private RoleMarket _market;
		private AchievementData _achievemnt;
		private MonsterPokedexDataInfo _monsterpokedex;
		private RoleRedPacketData _redPacket;
		private RoleShield _shieldData;
		private RolePassiveSkill _passiveSkill;
		private uint? _activityDay;
		private RoleUniqueBossData _uniqueBoss;
		/// <summary>
		/// The only signed scalar in the record. Every other number is unsigned, so a negative
		/// value can appear only here.
		/// </summary>
		private int? _svrid;
		private uint? _lastActLoginDay;
		private RoleHeadIcon _headIcon;
		private RoleWorldBoss _worldBoss;
		private uint? _activitydrawtimes;
		private uint? _activityfreshtime;
		private uint? _maxPower;
		private uint? _activityfreetimes;
		private RoleGodEquip _godEquip;
		private RoleMagicBook _magicbook;
		private EloMatchData _eloMatch;
		private bool? _bAutoRecoverEquip;
		private RoleLuoLanInsData _luolanInsData;
		private ExpBallData _expballData;
		private RoleLevelSealData _levelseadl;
		private RoleRuneData _rune;
		private uint? _activityMonsterNianFlag;
		private ulong? _chaosGuildId;
		private uint? _activityLastWarriorTime;
		private RefluxData _refluxData;
		private RoleFashionData _fashiondata;
		private uint? _actChargeValue;
		private uint? _lastActChargeTime;
		private RoleTalentData _talentdata;
		private RoleTransformerRingData _ringdata;
		private RoleBattleConfigureData _configuredata;
		private uint? _helptimes;
		private uint? _helpFreshtime;
		/// <summary>
		/// Starts null and is created on first request through GetExtensionObject, so a record read
		/// from data holding no unknown fields carries no extension object.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Field 1, written as a plain varint since TwosComplement applies no zigzag step. Its tag
		/// fits in one byte (1 &lt;&lt; 3 | 0 = 0x08), and a full 64-bit id can take up to ten
		/// value bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
		public ulong roleId
		{
			get
			{
				// When the id was never set this yields 0, the same as an id explicitly set to 0;
				// roleIdSpecified tells the two apart.
				ulong? num = _roleId;
				return num.HasValue ? num.GetValueOrDefault() : default(ulong);
			}
			set
			{
				// Any assignment, zero included, marks the id present, so it will be written from
				// then on until roleIdSpecified is set false.
				_roleId = value;
			}
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) keep this presence flag out of XML output and property
		/// grids, because it describes the roleId value and is not data of its own.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public bool roleIdSpecified
		{
			get
			{
				return _roleId.HasValue;
			}
			set
			{
				// The body runs only when the requested state differs from the current one. Trace:
				// empty and value true gives true == true, so it stores the current getter result,
				// 0, as present. Holding 5 and value false gives false == false, so it clears to
				// null. Holding 5 and value true changes nothing, so the 5 is kept.
				if (value == !_roleId.HasValue)
				{
					// Setting true on an empty field stores the getter's fallback of 0, which
					// turns an absent id into an explicit 0 that will then be written.
					ulong? num = (_roleId = (value ? new ulong?(roleId) : default(ulong?)));
				}
			}
		}
		/// <summary>
		/// Found by its ShouldSerialize{Name} name, so the serializer writes field 1 only while the
		/// id is present. The name must track the property name, or that link is lost.
		/// </summary>
		private bool ShouldSerializeroleId()
		{
			return roleIdSpecified;
		}
		/// <summary>
		/// Clears the id back to absent through the Specified setter, following the Reset{Name}
		/// convention of System.ComponentModel.
		/// </summary>
		private void ResetroleId()
		{
			roleIdSpecified = false;
		}
		/// <summary>
		/// Field 2 is length-delimited bytes with tag byte 0x12 (2 &lt;&lt; 3 | 2). Nothing here
		/// picks a text encoding, so whoever sets the name decides how text becomes bytes, and
		/// readers must use the same one.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		public byte[] name
		{
			get
			{
				// Hands back the stored array itself, so changes a caller makes to its contents
				// land directly in this record.
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool nameSpecified
		{
			get
			{
				return _name != null;
			}
			set
			{
				// The same state-change test as the numeric flags, with null standing for absent.
				// Setting false clears the array. Setting true while it is null assigns the null
				// property value back, so it stays absent, because there are no bytes to mark
				// present.
				if (value == (_name == null))
				{
					_name = (value ? name : null);
				}
			}
		}
		private bool ShouldSerializename()
		{
			return nameSpecified;
		}
		private void Resetname()
		{
			nameSpecified = false;
		}
		/// <summary>
		/// Field 3, length-delimited like name, so the same rule holds: presence is simply whether
		/// the array is non-null.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="acc", DataFormat=DataFormat.Default)]
		public byte[] acc
		{
			get
			{
				return _acc;
			}
			set
			{
				_acc = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool accSpecified
		{
			get
			{
				return _acc != null;
			}
			set
			{
				if (value == (_acc == null))
				{
					_acc = (value ? acc : null);
				}
			}
		}
		private bool ShouldSerializeacc()
		{
			return accSpecified;
		}
		private void Resetacc()
		{
			accSpecified = false;
		}
		/// <summary>
		/// Field 4. As with every other unsigned member, a value under 128 takes one varint byte,
		/// so a type code such as 3 costs two bytes with its tag.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="accType", DataFormat=DataFormat.TwosComplement)]
		public uint accType
		{
			get
			{
				uint? num = _accType;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_accType = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool accTypeSpecified
		{
			get
			{
				return _accType.HasValue;
			}
			set
			{
				if (value == !_accType.HasValue)
				{
					uint? num = (_accType = (value ? new uint?(accType) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeaccType()
		{
			return accTypeSpecified;
		}
		private void ResetaccType()
		{
			accTypeSpecified = false;
		}
		/// <summary>
		/// Field 6. Field number 5 belongs to no member of this class, so a stored 5 from other
		/// data would land in the extension object. DefaultValue(null) tells reflection-based tools
		/// that null is the resting value.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(6, IsRequired=false, Name="savePos", DataFormat=DataFormat.Default)]
		public MapData savePos
		{
			get
			{
				return _savePos;
			}
			set
			{
				_savePos = value;
			}
		}
		/// <summary>
		/// Field 7 holds a plain number, and any meaning given to its value is decided by the code
		/// that reads and writes the record.
		/// </summary>
		[ProtoMember(7, IsRequired=false, Name="dataVersion", DataFormat=DataFormat.TwosComplement)]
		public uint dataVersion
		{
			get
			{
				uint? num = _dataVersion;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_dataVersion = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool dataVersionSpecified
		{
			get
			{
				return _dataVersion.HasValue;
			}
			set
			{
				if (value == !_dataVersion.HasValue)
				{
					uint? num = (_dataVersion = (value ? new uint?(dataVersion) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializedataVersion()
		{
			return dataVersionSpecified;
		}
		private void ResetdataVersion()
		{
			dataVersionSpecified = false;
		}
		/// <summary>
		/// Field 9 is the nested equipped-items record. Nulling it drops it from the output
		/// altogether, with no partial write.
		/// </summary>
		[ProtoMember(9, IsRequired=false, Name="itemBody", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public ItemBody itemBody
		{
			get
			{
				return _itemBody;
			}
			set
			{
				_itemBody = value;
			}
		}
		/// <summary>
		/// Declared beside itemBody but numbered 19. The numbers, not declaration order, identify
		/// fields on the wire, so moving declarations is harmless while renumbering would misread
		/// stored records.
		/// </summary>
		[ProtoMember(19, IsRequired=false, Name="itemBodyBak", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public ItemBody itemBodyBak
		{
			get
			{
				return _itemBodyBak;
			}
			set
			{
				_itemBodyBak = value;
			}
		}
		/// <summary>
		/// Field 20 is repeated, so it has no IsRequired or Specified and an empty list writes
		/// nothing. Reading into an object that already holds items appends the incoming ones,
		/// following protobuf merge rules for repeated fields.
		/// </summary>
		[ProtoMember(20, Name="bodyData", DataFormat=DataFormat.Default)]
		public List<BodyData> bodyData
		{
			get
			{
				return _bodyData;
			}
		}
		/// <summary>
		/// Field 10 uses the same ItemBag type as itemBag (12) and spiritBag (59), so only the
		/// field number tells the three bags apart in stored data.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(10, IsRequired=false, Name="itemStore", DataFormat=DataFormat.Default)]
		public ItemBag itemStore
		{
			get
			{
				return _itemStore;
			}
			set
			{
				_itemStore = value;
			}
		}
		/// <summary>
		/// Field 11 is a nested record, so its own class decides what it contains. Here it is only
		/// present or null.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(11, IsRequired=false, Name="attr", DataFormat=DataFormat.Default)]
		public RoleAttr attr
		{
			get
			{
				return _attr;
			}
			set
			{
				_attr = value;
			}
		}
		/// <summary>
		/// Field 12 is the second ItemBag member, so swapping its number with itemStore's would
		/// exchange the two bags' contents on the next load.
		/// </summary>
		[ProtoMember(12, IsRequired=false, Name="itemBag", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public ItemBag itemBag
		{
			get
			{
				return _itemBag;
			}
			set
			{
				_itemBag = value;
			}
		}
		/// <summary>
		/// Field 13, with tag still in the one-byte range since numbers 1 to 15 encode their tag in
		/// a single byte.
		/// </summary>
		[ProtoMember(13, IsRequired=false, Name="skill", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleSkill skill
		{
			get
			{
				return _skill;
			}
			set
			{
				_skill = value;
			}
		}
		/// <summary>
		/// Field 14, another nested record with null as its only absent state.
		/// </summary>
		[ProtoMember(14, IsRequired=false, Name="buff", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleBuff buff
		{
			get
			{
				return _buff;
			}
			set
			{
				_buff = value;
			}
		}
		/// <summary>
		/// Field 15 is the last number that gets a one-byte tag. Fields from 16 upward each spend
		/// two bytes on the tag.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(15, IsRequired=false, Name="task", DataFormat=DataFormat.Default)]
		public TaskData task
		{
			get
			{
				return _task;
			}
			set
			{
				_task = value;
			}
		}
		/// <summary>
		/// Field 16 is the first two-byte tag, since 16 &lt;&lt; 3 = 128 no longer fits in seven
		/// bits. Field number 17 is used by no member here.
		/// </summary>
		[ProtoMember(16, IsRequired=false, Name="lastOnline", DataFormat=DataFormat.TwosComplement)]
		public uint lastOnline
		{
			get
			{
				uint? num = _lastOnline;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_lastOnline = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool lastOnlineSpecified
		{
			get
			{
				return _lastOnline.HasValue;
			}
			set
			{
				// Same presence toggle as roleIdSpecified. Setting true on an unset value stores
				// 0, which is then written as an explicit zero.
				if (value == !_lastOnline.HasValue)
				{
					uint? num = (_lastOnline = (value ? new uint?(lastOnline) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializelastOnline()
		{
			return lastOnlineSpecified;
		}
		private void ResetlastOnline()
		{
			lastOnlineSpecified = false;
		}
		/// <summary>
		/// Field 18. A value of 0 set through the property is written and read back as present,
		/// while a cleared one is not written at all.
		/// </summary>
		[ProtoMember(18, IsRequired=false, Name="belongTeam", DataFormat=DataFormat.TwosComplement)]
		public uint belongTeam
		{
			get
			{
				uint? num = _belongTeam;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_belongTeam = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool belongTeamSpecified
		{
			get
			{
				return _belongTeam.HasValue;
			}
			set
			{
				if (value == !_belongTeam.HasValue)
				{
					uint? num = (_belongTeam = (value ? new uint?(belongTeam) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializebelongTeam()
		{
			return belongTeamSpecified;
		}
		private void ResetbelongTeam()
		{
			belongTeamSpecified = false;
		}
		/// <summary>
		/// Field 21. Field number 22 is used by no member of this class.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(21, IsRequired=false, Name="equipRebuild", DataFormat=DataFormat.Default)]
		public EquipRebuild equipRebuild
		{
			get
			{
				return _equipRebuild;
			}
			set
			{
				_equipRebuild = value;
			}
		}
		/// <summary>
		/// Field 23, a nested record with no presence flag of its own.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(23, IsRequired=false, Name="shop", DataFormat=DataFormat.Default)]
		public RoleShop shop
		{
			get
			{
				return _shop;
			}
			set
			{
				_shop = value;
			}
		}
		/// <summary>
		/// Field 24 repeats unpacked, since no IsPacked is given, so every id is written with its
		/// own tag. Three friends cost three tag-plus-varint pairs, not one length-prefixed block.
		/// </summary>
		[ProtoMember(24, Name="friends", DataFormat=DataFormat.TwosComplement)]
		public List<ulong> friends
		{
			get
			{
				return _friends;
			}
		}
		/// <summary>
		/// Field 25 uses the same unpacked varint layout as friends, so the same id can sit in both
		/// lists, and nothing here stops it.
		/// </summary>
		[ProtoMember(25, Name="blacklist", DataFormat=DataFormat.TwosComplement)]
		public List<ulong> blacklist
		{
			get
			{
				return _blacklist;
			}
		}
		/// <summary>
		/// Field 30 is declared before reqFriendList (26). Field numbers 28 and 29 are used by no
		/// member of this class.
		/// </summary>
		[ProtoMember(30, Name="latestChatRole", DataFormat=DataFormat.Default)]
		public List<FriendsLastChat> latestChatRole
		{
			get
			{
				return _latestChatRole;
			}
		}
		/// <summary>
		/// Field 26 is a repeated nested record. Items are appended on read, so a reused instance
		/// must be cleared first to avoid duplicates.
		/// </summary>
		[ProtoMember(26, Name="reqFriendList", DataFormat=DataFormat.Default)]
		public List<ReqFriendData> reqFriendList
		{
			get
			{
				return _reqFriendList;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(27, IsRequired=false, Name="story", DataFormat=DataFormat.Default)]
		public RoleStory story
		{
			get
			{
				return _story;
			}
			set
			{
				_story = value;
			}
		}
		/// <summary>
		/// Field 31, a nested record. Numbers 31 to 50 then run without a gap through this part of
		/// the class.
		/// </summary>
		[ProtoMember(31, IsRequired=false, Name="activity", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleActivity activity
		{
			get
			{
				return _activity;
			}
			set
			{
				_activity = value;
			}
		}
		/// <summary>
		/// Field 32 and rolePetData (41) have different types despite the similar names, so they
		/// are independent fields and neither replaces the other.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(32, IsRequired=false, Name="rpd", DataFormat=DataFormat.Default)]
		public RolePetData1 rpd
		{
			get
			{
				return _rpd;
			}
			set
			{
				_rpd = value;
			}
		}
		[ProtoMember(33, IsRequired=false, Name="medicine", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleMedicine medicine
		{
			get
			{
				return _medicine;
			}
			set
			{
				_medicine = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(34, IsRequired=false, Name="cofc", DataFormat=DataFormat.Default)]
		public RoleCofC cofc
		{
			get
			{
				return _cofc;
			}
			set
			{
				_cofc = value;
			}
		}
		/// <summary>
		/// Field 35, a nested record. Field numbers carry no ordering meaning, so a larger number
		/// does not mean a later or more important field.
		/// </summary>
		[ProtoMember(35, IsRequired=false, Name="activeData", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public ActiveData activeData
		{
			get
			{
				return _activeData;
			}
			set
			{
				_activeData = value;
			}
		}
		[ProtoMember(36, IsRequired=false, Name="sign", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleSignReward sign
		{
			get
			{
				return _sign;
			}
			set
			{
				_sign = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(37, IsRequired=false, Name="charge", DataFormat=DataFormat.Default)]
		public ChargeData charge
		{
			get
			{
				return _charge;
			}
			set
			{
				_charge = value;
			}
		}
		[ProtoMember(38, IsRequired=false, Name="sevenReward", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public SevenReward sevenReward
		{
			get
			{
				return _sevenReward;
			}
			set
			{
				_sevenReward = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(39, IsRequired=false, Name="teamInstance", DataFormat=DataFormat.Default)]
		public RoleTeamInstance teamInstance
		{
			get
			{
				return _teamInstance;
			}
			set
			{
				_teamInstance = value;
			}
		}
		/// <summary>
		/// Field 40, a nested record that is simply null for a role with no such data.
		/// </summary>
		[ProtoMember(40, IsRequired=false, Name="guild", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleGuildData guild
		{
			get
			{
				return _guild;
			}
			set
			{
				_guild = value;
			}
		}
		/// <summary>
		/// Field 41 holds RolePetData, while rpd holds RolePetData1. Each field number can carry
		/// only its declared type.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(41, IsRequired=false, Name="rolePetData", DataFormat=DataFormat.Default)]
		public RolePetData rolePetData
		{
			get
			{
				return _rolePetData;
			}
			set
			{
				_rolePetData = value;
			}
		}
		[ProtoMember(42, IsRequired=false, Name="expPool", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public ExpPool expPool
		{
			get
			{
				return _expPool;
			}
			set
			{
				_expPool = value;
			}
		}
		/// <summary>
		/// Field 43. Like lastOnline, its meaning is set by the callers, and this class only stores
		/// whatever number it is given.
		/// </summary>
		[ProtoMember(43, IsRequired=false, Name="lastOffline", DataFormat=DataFormat.TwosComplement)]
		public uint lastOffline
		{
			get
			{
				uint? num = _lastOffline;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_lastOffline = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool lastOfflineSpecified
		{
			get
			{
				return _lastOffline.HasValue;
			}
			set
			{
				if (value == !_lastOffline.HasValue)
				{
					uint? num = (_lastOffline = (value ? new uint?(lastOffline) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializelastOffline()
		{
			return lastOfflineSpecified;
		}
		private void ResetlastOffline()
		{
			lastOfflineSpecified = false;
		}
		[DefaultValue(null)]
		[ProtoMember(44, IsRequired=false, Name="newGuide", DataFormat=DataFormat.Default)]
		public NewGuide newGuide
		{
			get
			{
				return _newGuide;
			}
			set
			{
				_newGuide = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(45, IsRequired=false, Name="arenaInstance", DataFormat=DataFormat.Default)]
		public RoleArenaInstance arenaInstance
		{
			get
			{
				return _arenaInstance;
			}
			set
			{
				_arenaInstance = value;
			}
		}
		[ProtoMember(46, IsRequired=false, Name="worldRank", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleWorldRankData worldRank
		{
			get
			{
				return _worldRank;
			}
			set
			{
				_worldRank = value;
			}
		}
		/// <summary>
		/// Field 47 stores one uint, so whatever unit callers use, the count is capped at
		/// 4,294,967,295 and wraps silently if callers add past it.
		/// </summary>
		[ProtoMember(47, IsRequired=false, Name="onlineTime", DataFormat=DataFormat.TwosComplement)]
		public uint onlineTime
		{
			get
			{
				uint? num = _onlineTime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_onlineTime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool onlineTimeSpecified
		{
			get
			{
				return _onlineTime.HasValue;
			}
			set
			{
				if (value == !_onlineTime.HasValue)
				{
					uint? num = (_onlineTime = (value ? new uint?(onlineTime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeonlineTime()
		{
			return onlineTimeSpecified;
		}
		private void ResetonlineTime()
		{
			onlineTimeSpecified = false;
		}
		[ProtoMember(48, IsRequired=false, Name="guildInstance", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleGuildInstance guildInstance
		{
			get
			{
				return _guildInstance;
			}
			set
			{
				_guildInstance = value;
			}
		}
		[ProtoMember(49, IsRequired=false, Name="climbTowerInstance", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleClimbTowerInstance climbTowerInstance
		{
			get
			{
				return _climbTowerInstance;
			}
			set
			{
				_climbTowerInstance = value;
			}
		}
		[ProtoMember(50, IsRequired=false, Name="levelGift", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public LevelGift levelGift
		{
			get
			{
				return _levelGift;
			}
			set
			{
				_levelGift = value;
			}
		}
		/// <summary>
		/// Field 52 is a bool in Default format, written as a varint 0 or 1. An explicit false
		/// still costs a tag and one byte, while an absent flag costs nothing.
		/// </summary>
		[ProtoMember(52, IsRequired=false, Name="isMatchPrior", DataFormat=DataFormat.Default)]
		public bool isMatchPrior
		{
			get
			{
				bool? flag = _isMatchPrior;
				return flag.HasValue ? flag.GetValueOrDefault() : default(bool);
			}
			set
			{
				_isMatchPrior = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool isMatchPriorSpecified
		{
			get
			{
				return _isMatchPrior.HasValue;
			}
			set
			{
				if (value == !_isMatchPrior.HasValue)
				{
					// Setting true on an absent flag stores false, the getter's fallback, so a
					// role can hold an explicit false that is then written even though the flag
					// reads the same.
					bool? flag = (_isMatchPrior = (value ? new bool?(isMatchPrior) : default(bool?)));
				}
			}
		}
		private bool ShouldSerializeisMatchPrior()
		{
			return isMatchPriorSpecified;
		}
		private void ResetisMatchPrior()
		{
			isMatchPriorSpecified = false;
		}
		/// <summary>
		/// Field 53. Field number 51 is used by no member here, so these numbers need not be
		/// contiguous.
		/// </summary>
		[ProtoMember(53, IsRequired=false, Name="matchEffectiveTime", DataFormat=DataFormat.TwosComplement)]
		public uint matchEffectiveTime
		{
			get
			{
				uint? num = _matchEffectiveTime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_matchEffectiveTime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool matchEffectiveTimeSpecified
		{
			get
			{
				return _matchEffectiveTime.HasValue;
			}
			set
			{
				if (value == !_matchEffectiveTime.HasValue)
				{
					uint? num = (_matchEffectiveTime = (value ? new uint?(matchEffectiveTime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializematchEffectiveTime()
		{
			return matchEffectiveTimeSpecified;
		}
		private void ResetmatchEffectiveTime()
		{
			matchEffectiveTimeSpecified = false;
		}
		[DefaultValue(null)]
		[ProtoMember(54, IsRequired=false, Name="spiritData", DataFormat=DataFormat.Default)]
		public SpiritData spiritData
		{
			get
			{
				return _spiritData;
			}
			set
			{
				_spiritData = value;
			}
		}
		[ProtoMember(55, IsRequired=false, Name="guildTask", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleGuildTask guildTask
		{
			get
			{
				return _guildTask;
			}
			set
			{
				_guildTask = value;
			}
		}
		/// <summary>
		/// Field 56, a counter held as an unsigned varint, so a negative count cannot be stored
		/// here.
		/// </summary>
		[ProtoMember(56, IsRequired=false, Name="usedSpecialCompose", DataFormat=DataFormat.TwosComplement)]
		public uint usedSpecialCompose
		{
			get
			{
				uint? num = _usedSpecialCompose;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_usedSpecialCompose = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool usedSpecialComposeSpecified
		{
			get
			{
				return _usedSpecialCompose.HasValue;
			}
			set
			{
				if (value == !_usedSpecialCompose.HasValue)
				{
					uint? num = (_usedSpecialCompose = (value ? new uint?(usedSpecialCompose) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeusedSpecialCompose()
		{
			return usedSpecialComposeSpecified;
		}
		private void ResetusedSpecialCompose()
		{
			usedSpecialComposeSpecified = false;
		}
		[ProtoMember(57, IsRequired=false, Name="horse", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleHorseData horse
		{
			get
			{
				return _horse;
			}
			set
			{
				_horse = value;
			}
		}
		[ProtoMember(58, IsRequired=false, Name="guildWelfare", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleGuildWelfare guildWelfare
		{
			get
			{
				return _guildWelfare;
			}
			set
			{
				_guildWelfare = value;
			}
		}
		/// <summary>
		/// Field 59 is the third ItemBag member. Its number, not its type, decides which bag a
		/// stored record loads into.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(59, IsRequired=false, Name="spiritBag", DataFormat=DataFormat.Default)]
		public ItemBag spiritBag
		{
			get
			{
				return _spiritBag;
			}
			set
			{
				_spiritBag = value;
			}
		}
		/// <summary>
		/// Field 60, with presence tracked separately from value, so a score of 0 and no score at
		/// all both read as 0 from the property.
		/// </summary>
		[ProtoMember(60, IsRequired=false, Name="kdbossscore", DataFormat=DataFormat.TwosComplement)]
		public uint kdbossscore
		{
			get
			{
				uint? num = _kdbossscore;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_kdbossscore = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool kdbossscoreSpecified
		{
			get
			{
				return _kdbossscore.HasValue;
			}
			set
			{
				if (value == !_kdbossscore.HasValue)
				{
					uint? num = (_kdbossscore = (value ? new uint?(kdbossscore) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializekdbossscore()
		{
			return kdbossscoreSpecified;
		}
		private void Resetkdbossscore()
		{
			kdbossscoreSpecified = false;
		}
		[DefaultValue(null)]
		[ProtoMember(61, IsRequired=false, Name="guildCaravan", DataFormat=DataFormat.Default)]
		public RoleGuildCaravan guildCaravan
		{
			get
			{
				return _guildCaravan;
			}
			set
			{
				_guildCaravan = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(62, IsRequired=false, Name="setting", DataFormat=DataFormat.Default)]
		public RoleSetting setting
		{
			get
			{
				return _setting;
			}
			set
			{
				_setting = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(63, IsRequired=false, Name="battleInstance", DataFormat=DataFormat.Default)]
		public RoleBattleInstance battleInstance
		{
			get
			{
				return _battleInstance;
			}
			set
			{
				_battleInstance = value;
			}
		}
		[ProtoMember(64, IsRequired=false, Name="meleeInstance", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleMeleeInstance meleeInstance
		{
			get
			{
				return _meleeInstance;
			}
			set
			{
				_meleeInstance = value;
			}
		}
		/// <summary>
		/// Field 65. The name is spelled as stated in both the property and its Name string, so it
		/// must be used that way in schema output and in code.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(65, IsRequired=false, Name="pvpInstace", DataFormat=DataFormat.Default)]
		public RolePVPInstaceData pvpInstace
		{
			get
			{
				return _pvpInstace;
			}
			set
			{
				_pvpInstace = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(66, IsRequired=false, Name="bodySuit", DataFormat=DataFormat.Default)]
		public BodySuit bodySuit
		{
			get
			{
				return _bodySuit;
			}
			set
			{
				_bodySuit = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(67, IsRequired=false, Name="nextDayReward", DataFormat=DataFormat.Default)]
		public RoleNextDayReward nextDayReward
		{
			get
			{
				return _nextDayReward;
			}
			set
			{
				_nextDayReward = value;
			}
		}
		[ProtoMember(68, IsRequired=false, Name="retrieve", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleRetrieve retrieve
		{
			get
			{
				return _retrieve;
			}
			set
			{
				_retrieve = value;
			}
		}
		/// <summary>
		/// Field 69, an unsigned varint that is absent until first set.
		/// </summary>
		[ProtoMember(69, IsRequired=false, Name="kdbosslastattend", DataFormat=DataFormat.TwosComplement)]
		public uint kdbosslastattend
		{
			get
			{
				uint? num = _kdbosslastattend;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_kdbosslastattend = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool kdbosslastattendSpecified
		{
			get
			{
				return _kdbosslastattend.HasValue;
			}
			set
			{
				if (value == !_kdbosslastattend.HasValue)
				{
					uint? num = (_kdbosslastattend = (value ? new uint?(kdbosslastattend) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializekdbosslastattend()
		{
			return kdbosslastattendSpecified;
		}
		private void Resetkdbosslastattend()
		{
			kdbosslastattendSpecified = false;
		}
		[DefaultValue(null)]
		[ProtoMember(70, IsRequired=false, Name="exchange", DataFormat=DataFormat.Default)]
		public RoleQuickExchange exchange
		{
			get
			{
				return _exchange;
			}
			set
			{
				_exchange = value;
			}
		}
		[ProtoMember(71, IsRequired=false, Name="onlineReward", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public OnlineReward onlineReward
		{
			get
			{
				return _onlineReward;
			}
			set
			{
				_onlineReward = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(72, IsRequired=false, Name="sevenAchieve", DataFormat=DataFormat.Default)]
		public RoleSevenAchieve sevenAchieve
		{
			get
			{
				return _sevenAchieve;
			}
			set
			{
				_sevenAchieve = value;
			}
		}
		/// <summary>
		/// Field 73. Field number 74 is used by no member, and the next declared list carries 84.
		/// </summary>
		[ProtoMember(73, IsRequired=false, Name="pandoraBeinviteTimes", DataFormat=DataFormat.TwosComplement)]
		public uint pandoraBeinviteTimes
		{
			get
			{
				uint? num = _pandoraBeinviteTimes;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_pandoraBeinviteTimes = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool pandoraBeinviteTimesSpecified
		{
			get
			{
				return _pandoraBeinviteTimes.HasValue;
			}
			set
			{
				if (value == !_pandoraBeinviteTimes.HasValue)
				{
					uint? num = (_pandoraBeinviteTimes = (value ? new uint?(pandoraBeinviteTimes) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializepandoraBeinviteTimes()
		{
			return pandoraBeinviteTimesSpecified;
		}
		private void ResetpandoraBeinviteTimes()
		{
			pandoraBeinviteTimesSpecified = false;
		}
		/// <summary>
		/// Field 84 is declared between fields 73 and 75. Being repeated, it is never null and
		/// writes nothing when empty.
		/// </summary>
		[ProtoMember(84, Name="activityData", DataFormat=DataFormat.Default)]
		public List<DBActivity> activityData
		{
			get
			{
				return _activityData;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(75, IsRequired=false, Name="loginData", DataFormat=DataFormat.Default)]
		public RoleLoginData loginData
		{
			get
			{
				return _loginData;
			}
			set
			{
				_loginData = value;
			}
		}
		/// <summary>
		/// Field 76. An unset level reads as 0, the same as an explicit 0, so check vipSpecified
		/// where that difference matters.
		/// </summary>
		[ProtoMember(76, IsRequired=false, Name="vip", DataFormat=DataFormat.TwosComplement)]
		public uint vip
		{
			get
			{
				uint? num = _vip;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_vip = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool vipSpecified
		{
			get
			{
				return _vip.HasValue;
			}
			set
			{
				if (value == !_vip.HasValue)
				{
					uint? num = (_vip = (value ? new uint?(vip) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializevip()
		{
			return vipSpecified;
		}
		private void Resetvip()
		{
			vipSpecified = false;
		}
		/// <summary>
		/// Field 77 is a 64-bit unsigned value. With every bit set it encodes as ten varint bytes,
		/// while 0 takes one byte.
		/// </summary>
		[ProtoMember(77, IsRequired=false, Name="vipGiftFlag", DataFormat=DataFormat.TwosComplement)]
		public ulong vipGiftFlag
		{
			get
			{
				ulong? num = _vipGiftFlag;
				return num.HasValue ? num.GetValueOrDefault() : default(ulong);
			}
			set
			{
				_vipGiftFlag = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool vipGiftFlagSpecified
		{
			get
			{
				return _vipGiftFlag.HasValue;
			}
			set
			{
				if (value == !_vipGiftFlag.HasValue)
				{
					ulong? num = (_vipGiftFlag = (value ? new ulong?(vipGiftFlag) : default(ulong?)));
				}
			}
		}
		private bool ShouldSerializevipGiftFlag()
		{
			return vipGiftFlagSpecified;
		}
		private void ResetvipGiftFlag()
		{
			vipGiftFlagSpecified = false;
		}
		/// <summary>
		/// Field 78 uses the aliased Proto.WingData type, so its contents follow that type's own
		/// contract and not anything in namespace DB.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(78, IsRequired=false, Name="wing", DataFormat=DataFormat.Default)]
		public WingData wing
		{
			get
			{
				return _wing;
			}
			set
			{
				_wing = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(79, IsRequired=false, Name="title", DataFormat=DataFormat.Default)]
		public RoleTitle title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}
		[ProtoMember(80, IsRequired=false, Name="relive", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleRelive relive
		{
			get
			{
				return _relive;
			}
			set
			{
				_relive = value;
			}
		}
		/// <summary>
		/// Field 81, a counter that reads 0 when it was never set.
		/// </summary>
		[ProtoMember(81, IsRequired=false, Name="worldChatCount", DataFormat=DataFormat.TwosComplement)]
		public uint worldChatCount
		{
			get
			{
				uint? num = _worldChatCount;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_worldChatCount = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool worldChatCountSpecified
		{
			get
			{
				return _worldChatCount.HasValue;
			}
			set
			{
				if (value == !_worldChatCount.HasValue)
				{
					uint? num = (_worldChatCount = (value ? new uint?(worldChatCount) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeworldChatCount()
		{
			return worldChatCountSpecified;
		}
		private void ResetworldChatCount()
		{
			worldChatCountSpecified = false;
		}
		/// <summary>
		/// Field 82 keeps the name as spelled. Its Name string has the same spelling and appears in
		/// schema output.
		/// </summary>
		[ProtoMember(82, IsRequired=false, Name="worldChatCountRefeshTime", DataFormat=DataFormat.TwosComplement)]
		public uint worldChatCountRefeshTime
		{
			get
			{
				uint? num = _worldChatCountRefeshTime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_worldChatCountRefeshTime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool worldChatCountRefeshTimeSpecified
		{
			get
			{
				return _worldChatCountRefeshTime.HasValue;
			}
			set
			{
				if (value == !_worldChatCountRefeshTime.HasValue)
				{
					uint? num = (_worldChatCountRefeshTime = (value ? new uint?(worldChatCountRefeshTime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeworldChatCountRefeshTime()
		{
			return worldChatCountRefeshTimeSpecified;
		}
		private void ResetworldChatCountRefeshTime()
		{
			worldChatCountRefeshTimeSpecified = false;
		}
		[DefaultValue(null)]
		[ProtoMember(83, IsRequired=false, Name="vipDailyGift", DataFormat=DataFormat.Default)]
		public VipDailyGift vipDailyGift
		{
			get
			{
				return _vipDailyGift;
			}
			set
			{
				_vipDailyGift = value;
			}
		}
		/// <summary>
		/// Field 85 comes after vipDailyGift (83) because 84 is taken by activityData above.
		/// </summary>
		[ProtoMember(85, IsRequired=false, Name="pandoraLastInviteTime", DataFormat=DataFormat.TwosComplement)]
		public uint pandoraLastInviteTime
		{
			get
			{
				uint? num = _pandoraLastInviteTime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_pandoraLastInviteTime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool pandoraLastInviteTimeSpecified
		{
			get
			{
				return _pandoraLastInviteTime.HasValue;
			}
			set
			{
				if (value == !_pandoraLastInviteTime.HasValue)
				{
					uint? num = (_pandoraLastInviteTime = (value ? new uint?(pandoraLastInviteTime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializepandoraLastInviteTime()
		{
			return pandoraLastInviteTimeSpecified;
		}
		private void ResetpandoraLastInviteTime()
		{
			pandoraLastInviteTimeSpecified = false;
		}
		[ProtoMember(86, IsRequired=false, Name="kdbossAttendTimes", DataFormat=DataFormat.TwosComplement)]
		public uint kdbossAttendTimes
		{
			get
			{
				uint? num = _kdbossAttendTimes;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_kdbossAttendTimes = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool kdbossAttendTimesSpecified
		{
			get
			{
				return _kdbossAttendTimes.HasValue;
			}
			set
			{
				if (value == !_kdbossAttendTimes.HasValue)
				{
					uint? num = (_kdbossAttendTimes = (value ? new uint?(kdbossAttendTimes) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializekdbossAttendTimes()
		{
			return kdbossAttendTimesSpecified;
		}
		private void ResetkdbossAttendTimes()
		{
			kdbossAttendTimesSpecified = false;
		}
		[ProtoMember(87, IsRequired=false, Name="lastActiveTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastActiveTime
		{
			get
			{
				uint? num = _lastActiveTime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_lastActiveTime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool lastActiveTimeSpecified
		{
			get
			{
				return _lastActiveTime.HasValue;
			}
			set
			{
				if (value == !_lastActiveTime.HasValue)
				{
					uint? num = (_lastActiveTime = (value ? new uint?(lastActiveTime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializelastActiveTime()
		{
			return lastActiveTimeSpecified;
		}
		private void ResetlastActiveTime()
		{
			lastActiveTimeSpecified = false;
		}
		[ProtoMember(88, IsRequired=false, Name="turntableData", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public DBTurntableData turntableData
		{
			get
			{
				return _turntableData;
			}
			set
			{
				_turntableData = value;
			}
		}
		/// <summary>
		/// Field 89 is length-delimited bytes like name, so an empty array is still written as a
		/// zero-length field while null is skipped.
		/// </summary>
		[ProtoMember(89, IsRequired=false, Name="devPlatform", DataFormat=DataFormat.Default)]
		public byte[] devPlatform
		{
			get
			{
				return _devPlatform;
			}
			set
			{
				_devPlatform = value;
			}
		}
		[Browsable(false)]
		[XmlIgnore]
		public bool devPlatformSpecified
		{
			get
			{
				return _devPlatform != null;
			}
			set
			{
				if (value == (_devPlatform == null))
				{
					_devPlatform = (value ? devPlatform : null);
				}
			}
		}
		private bool ShouldSerializedevPlatform()
		{
			return devPlatformSpecified;
		}
		private void ResetdevPlatform()
		{
			devPlatformSpecified = false;
		}
		/// <summary>
		/// Field 90, raw bytes with null as absent, handled exactly like devPlatform.
		/// </summary>
		[ProtoMember(90, IsRequired=false, Name="devRegistriId", DataFormat=DataFormat.Default)]
		public byte[] devRegistriId
		{
			get
			{
				return _devRegistriId;
			}
			set
			{
				_devRegistriId = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool devRegistriIdSpecified
		{
			get
			{
				return _devRegistriId != null;
			}
			set
			{
				if (value == (_devRegistriId == null))
				{
					_devRegistriId = (value ? devRegistriId : null);
				}
			}
		}
		private bool ShouldSerializedevRegistriId()
		{
			return devRegistriIdSpecified;
		}
		private void ResetdevRegistriId()
		{
			devRegistriIdSpecified = false;
		}
		/// <summary>
		/// Field 91, another optional uint. Setting firstentermapSpecified true on an unset value
		/// writes an explicit 0.
		/// </summary>
		[ProtoMember(91, IsRequired=false, Name="firstentermap", DataFormat=DataFormat.TwosComplement)]
		public uint firstentermap
		{
			get
			{
				uint? num = _firstentermap;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_firstentermap = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool firstentermapSpecified
		{
			get
			{
				return _firstentermap.HasValue;
			}
			set
			{
				if (value == !_firstentermap.HasValue)
				{
					uint? num = (_firstentermap = (value ? new uint?(firstentermap) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializefirstentermap()
		{
			return firstentermapSpecified;
		}
		private void Resetfirstentermap()
		{
			firstentermapSpecified = false;
		}
		[ProtoMember(92, IsRequired=false, Name="auction", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleAuctionData auction
		{
			get
			{
				return _auction;
			}
			set
			{
				_auction = value;
			}
		}
		[ProtoMember(93, IsRequired=false, Name="guildSkill", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleGuildSkillData guildSkill
		{
			get
			{
				return _guildSkill;
			}
			set
			{
				_guildSkill = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(94, IsRequired=false, Name="tempitem", DataFormat=DataFormat.Default)]
		public RoleTempItemData tempitem
		{
			get
			{
				return _tempitem;
			}
			set
			{
				_tempitem = value;
			}
		}
		[ProtoMember(95, IsRequired=false, Name="mail", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleMail mail
		{
			get
			{
				return _mail;
			}
			set
			{
				_mail = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(96, IsRequired=false, Name="guildEquipMaking", DataFormat=DataFormat.Default)]
		public RoleGuildEquipMaking guildEquipMaking
		{
			get
			{
				return _guildEquipMaking;
			}
			set
			{
				_guildEquipMaking = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(97, IsRequired=false, Name="biLogData", DataFormat=DataFormat.Default)]
		public BILogData biLogData
		{
			get
			{
				return _biLogData;
			}
			set
			{
				_biLogData = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(98, IsRequired=false, Name="enemydata", DataFormat=DataFormat.Default)]
		public RoleEnemyList enemydata
		{
			get
			{
				return _enemydata;
			}
			set
			{
				_enemydata = value;
			}
		}
		[ProtoMember(99, IsRequired=false, Name="currencyStat", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleCurrencyStat currencyStat
		{
			get
			{
				return _currencyStat;
			}
			set
			{
				_currencyStat = value;
			}
		}
		/// <summary>
		/// Field 100 is a ulong, unlike the uint vip level, so it can grow past 4,294,967,295
		/// without wrapping.
		/// </summary>
		[ProtoMember(100, IsRequired=false, Name="vipExp", DataFormat=DataFormat.TwosComplement)]
		public ulong vipExp
		{
			get
			{
				ulong? num = _vipExp;
				return num.HasValue ? num.GetValueOrDefault() : default(ulong);
			}
			set
			{
				_vipExp = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool vipExpSpecified
		{
			get
			{
				return _vipExp.HasValue;
			}
			set
			{
				if (value == !_vipExp.HasValue)
				{
					ulong? num = (_vipExp = (value ? new ulong?(vipExp) : default(ulong?)));
				}
			}
		}
		private bool ShouldSerializevipExp()
		{
			return vipExpSpecified;
		}
		private void ResetvipExp()
		{
			vipExpSpecified = false;
		}
		[ProtoMember(101, IsRequired=false, Name="holyVessel", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public HolyVesselData holyVessel
		{
			get
			{
				return _holyVessel;
			}
			set
			{
				_holyVessel = value;
			}
		}
		[ProtoMember(102, IsRequired=false, Name="market", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleMarket market
		{
			get
			{
				return _market;
			}
			set
			{
				_market = value;
			}
		}
		/// <summary>
		/// Field 103 keeps the name as spelled, and schema output uses the same spelling.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(103, IsRequired=false, Name="achievemnt", DataFormat=DataFormat.Default)]
		public AchievementData achievemnt
		{
			get
			{
				return _achievemnt;
			}
			set
			{
				_achievemnt = value;
			}
		}
		[ProtoMember(104, IsRequired=false, Name="monsterpokedex", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public MonsterPokedexDataInfo monsterpokedex
		{
			get
			{
				return _monsterpokedex;
			}
			set
			{
				_monsterpokedex = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(105, IsRequired=false, Name="redPacket", DataFormat=DataFormat.Default)]
		public RoleRedPacketData redPacket
		{
			get
			{
				return _redPacket;
			}
			set
			{
				_redPacket = value;
			}
		}
		[ProtoMember(106, IsRequired=false, Name="shieldData", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleShield shieldData
		{
			get
			{
				return _shieldData;
			}
			set
			{
				_shieldData = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(107, IsRequired=false, Name="passiveSkill", DataFormat=DataFormat.Default)]
		public RolePassiveSkill passiveSkill
		{
			get
			{
				return _passiveSkill;
			}
			set
			{
				_passiveSkill = value;
			}
		}
		[ProtoMember(108, IsRequired=false, Name="activityDay", DataFormat=DataFormat.TwosComplement)]
		public uint activityDay
		{
			get
			{
				uint? num = _activityDay;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_activityDay = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool activityDaySpecified
		{
			get
			{
				return _activityDay.HasValue;
			}
			set
			{
				if (value == !_activityDay.HasValue)
				{
					uint? num = (_activityDay = (value ? new uint?(activityDay) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeactivityDay()
		{
			return activityDaySpecified;
		}
		private void ResetactivityDay()
		{
			activityDaySpecified = false;
		}
		[ProtoMember(109, IsRequired=false, Name="uniqueBoss", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleUniqueBossData uniqueBoss
		{
			get
			{
				return _uniqueBoss;
			}
			set
			{
				_uniqueBoss = value;
			}
		}
		/// <summary>
		/// Field 110 is a signed int encoded TwosComplement, without zigzag. A value such as -1 is
		/// sign-extended and takes ten varint bytes, while small positive ids take one. Switching
		/// to ZigZag would change how stored negatives read back.
		/// </summary>
		[ProtoMember(110, IsRequired=false, Name="svrid", DataFormat=DataFormat.TwosComplement)]
		public int svrid
		{
			get
			{
				int? num = _svrid;
				// Falls back to 0 when unset, which for this signed field sits between real
				// negative and positive ids.
				return num.HasValue ? num.GetValueOrDefault() : 0;
			}
			set
			{
				_svrid = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool svridSpecified
		{
			get
			{
				return _svrid.HasValue;
			}
			set
			{
				if (value == !_svrid.HasValue)
				{
					// Same toggle for the signed field. Setting true when unset stores 0, not a
					// negative value.
					int? num = (_svrid = (value ? new int?(svrid) : default(int?)));
				}
			}
		}
		private bool ShouldSerializesvrid()
		{
			return svridSpecified;
		}
		private void Resetsvrid()
		{
			svridSpecified = false;
		}
		[ProtoMember(111, IsRequired=false, Name="lastActLoginDay", DataFormat=DataFormat.TwosComplement)]
		public uint lastActLoginDay
		{
			get
			{
				uint? num = _lastActLoginDay;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_lastActLoginDay = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool lastActLoginDaySpecified
		{
			get
			{
				return _lastActLoginDay.HasValue;
			}
			set
			{
				if (value == !_lastActLoginDay.HasValue)
				{
					uint? num = (_lastActLoginDay = (value ? new uint?(lastActLoginDay) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializelastActLoginDay()
		{
			return lastActLoginDaySpecified;
		}
		private void ResetlastActLoginDay()
		{
			lastActLoginDaySpecified = false;
		}
		[DefaultValue(null)]
		[ProtoMember(112, IsRequired=false, Name="headIcon", DataFormat=DataFormat.Default)]
		public RoleHeadIcon headIcon
		{
			get
			{
				return _headIcon;
			}
			set
			{
				_headIcon = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(113, IsRequired=false, Name="worldBoss", DataFormat=DataFormat.Default)]
		public RoleWorldBoss worldBoss
		{
			get
			{
				return _worldBoss;
			}
			set
			{
				_worldBoss = value;
			}
		}
		[ProtoMember(114, IsRequired=false, Name="activitydrawtimes", DataFormat=DataFormat.TwosComplement)]
		public uint activitydrawtimes
		{
			get
			{
				uint? num = _activitydrawtimes;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_activitydrawtimes = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool activitydrawtimesSpecified
		{
			get
			{
				return _activitydrawtimes.HasValue;
			}
			set
			{
				if (value == !_activitydrawtimes.HasValue)
				{
					uint? num = (_activitydrawtimes = (value ? new uint?(activitydrawtimes) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeactivitydrawtimes()
		{
			return activitydrawtimesSpecified;
		}
		private void Resetactivitydrawtimes()
		{
			activitydrawtimesSpecified = false;
		}
		[ProtoMember(115, IsRequired=false, Name="activityfreshtime", DataFormat=DataFormat.TwosComplement)]
		public uint activityfreshtime
		{
			get
			{
				uint? num = _activityfreshtime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_activityfreshtime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool activityfreshtimeSpecified
		{
			get
			{
				return _activityfreshtime.HasValue;
			}
			set
			{
				if (value == !_activityfreshtime.HasValue)
				{
					uint? num = (_activityfreshtime = (value ? new uint?(activityfreshtime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeactivityfreshtime()
		{
			return activityfreshtimeSpecified;
		}
		private void Resetactivityfreshtime()
		{
			activityfreshtimeSpecified = false;
		}
		[ProtoMember(116, IsRequired=false, Name="maxPower", DataFormat=DataFormat.TwosComplement)]
		public uint maxPower
		{
			get
			{
				uint? num = _maxPower;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_maxPower = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool maxPowerSpecified
		{
			get
			{
				return _maxPower.HasValue;
			}
			set
			{
				if (value == !_maxPower.HasValue)
				{
					uint? num = (_maxPower = (value ? new uint?(maxPower) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializemaxPower()
		{
			return maxPowerSpecified;
		}
		private void ResetmaxPower()
		{
			maxPowerSpecified = false;
		}
		[ProtoMember(117, IsRequired=false, Name="activityfreetimes", DataFormat=DataFormat.TwosComplement)]
		public uint activityfreetimes
		{
			get
			{
				uint? num = _activityfreetimes;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_activityfreetimes = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool activityfreetimesSpecified
		{
			get
			{
				return _activityfreetimes.HasValue;
			}
			set
			{
				if (value == !_activityfreetimes.HasValue)
				{
					uint? num = (_activityfreetimes = (value ? new uint?(activityfreetimes) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeactivityfreetimes()
		{
			return activityfreetimesSpecified;
		}
		private void Resetactivityfreetimes()
		{
			activityfreetimesSpecified = false;
		}
		[ProtoMember(118, IsRequired=false, Name="godEquip", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleGodEquip godEquip
		{
			get
			{
				return _godEquip;
			}
			set
			{
				_godEquip = value;
			}
		}
		[ProtoMember(119, IsRequired=false, Name="magicbook", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleMagicBook magicbook
		{
			get
			{
				return _magicbook;
			}
			set
			{
				_magicbook = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(120, IsRequired=false, Name="eloMatch", DataFormat=DataFormat.Default)]
		public EloMatchData eloMatch
		{
			get
			{
				return _eloMatch;
			}
			set
			{
				_eloMatch = value;
			}
		}
		/// <summary>
		/// Field 121 is a second optional bool. Absent and false both read as false, and only
		/// bAutoRecoverEquipSpecified separates them.
		/// </summary>
		[ProtoMember(121, IsRequired=false, Name="bAutoRecoverEquip", DataFormat=DataFormat.Default)]
		public bool bAutoRecoverEquip
		{
			get
			{
				bool? flag = _bAutoRecoverEquip;
				return flag.HasValue ? flag.GetValueOrDefault() : default(bool);
			}
			set
			{
				_bAutoRecoverEquip = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool bAutoRecoverEquipSpecified
		{
			get
			{
				return _bAutoRecoverEquip.HasValue;
			}
			set
			{
				if (value == !_bAutoRecoverEquip.HasValue)
				{
					bool? flag = (_bAutoRecoverEquip = (value ? new bool?(bAutoRecoverEquip) : default(bool?)));
				}
			}
		}
		private bool ShouldSerializebAutoRecoverEquip()
		{
			return bAutoRecoverEquipSpecified;
		}
		private void ResetbAutoRecoverEquip()
		{
			bAutoRecoverEquipSpecified = false;
		}
		[DefaultValue(null)]
		[ProtoMember(122, IsRequired=false, Name="luolanInsData", DataFormat=DataFormat.Default)]
		public RoleLuoLanInsData luolanInsData
		{
			get
			{
				return _luolanInsData;
			}
			set
			{
				_luolanInsData = value;
			}
		}
		[ProtoMember(123, IsRequired=false, Name="expballData", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public ExpBallData expballData
		{
			get
			{
				return _expballData;
			}
			set
			{
				_expballData = value;
			}
		}
		/// <summary>
		/// Field 124 keeps the name as spelled, in the property and in its Name string.
		/// </summary>
		[ProtoMember(124, IsRequired=false, Name="levelseadl", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleLevelSealData levelseadl
		{
			get
			{
				return _levelseadl;
			}
			set
			{
				_levelseadl = value;
			}
		}
		[ProtoMember(125, IsRequired=false, Name="rune", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleRuneData rune
		{
			get
			{
				return _rune;
			}
			set
			{
				_rune = value;
			}
		}
		[ProtoMember(126, IsRequired=false, Name="activityMonsterNianFlag", DataFormat=DataFormat.TwosComplement)]
		public uint activityMonsterNianFlag
		{
			get
			{
				uint? num = _activityMonsterNianFlag;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_activityMonsterNianFlag = value;
			}
		}
		[Browsable(false)]
		[XmlIgnore]
		public bool activityMonsterNianFlagSpecified
		{
			get
			{
				return _activityMonsterNianFlag.HasValue;
			}
			set
			{
				if (value == !_activityMonsterNianFlag.HasValue)
				{
					uint? num = (_activityMonsterNianFlag = (value ? new uint?(activityMonsterNianFlag) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeactivityMonsterNianFlag()
		{
			return activityMonsterNianFlagSpecified;
		}
		private void ResetactivityMonsterNianFlag()
		{
			activityMonsterNianFlagSpecified = false;
		}
		/// <summary>
		/// Field 127 is 64-bit and unsigned. An id of 0 set explicitly is written, while a cleared
		/// one is not.
		/// </summary>
		[ProtoMember(127, IsRequired=false, Name="chaosGuildId", DataFormat=DataFormat.TwosComplement)]
		public ulong chaosGuildId
		{
			get
			{
				ulong? num = _chaosGuildId;
				return num.HasValue ? num.GetValueOrDefault() : default(ulong);
			}
			set
			{
				_chaosGuildId = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool chaosGuildIdSpecified
		{
			get
			{
				return _chaosGuildId.HasValue;
			}
			set
			{
				if (value == !_chaosGuildId.HasValue)
				{
					ulong? num = (_chaosGuildId = (value ? new ulong?(chaosGuildId) : default(ulong?)));
				}
			}
		}
		private bool ShouldSerializechaosGuildId()
		{
			return chaosGuildIdSpecified;
		}
		private void ResetchaosGuildId()
		{
			chaosGuildIdSpecified = false;
		}
		/// <summary>
		/// Field 131, declared before 132, 130, 128 and 129. The serializer orders by number when
		/// it writes, so declaration order has no effect on output.
		/// </summary>
		[ProtoMember(131, IsRequired=false, Name="activityLastWarriorTime", DataFormat=DataFormat.TwosComplement)]
		public uint activityLastWarriorTime
		{
			get
			{
				uint? num = _activityLastWarriorTime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_activityLastWarriorTime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool activityLastWarriorTimeSpecified
		{
			get
			{
				return _activityLastWarriorTime.HasValue;
			}
			set
			{
				if (value == !_activityLastWarriorTime.HasValue)
				{
					uint? num = (_activityLastWarriorTime = (value ? new uint?(activityLastWarriorTime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeactivityLastWarriorTime()
		{
			return activityLastWarriorTimeSpecified;
		}
		private void ResetactivityLastWarriorTime()
		{
			activityLastWarriorTimeSpecified = false;
		}
		[ProtoMember(132, IsRequired=false, Name="refluxData", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RefluxData refluxData
		{
			get
			{
				return _refluxData;
			}
			set
			{
				_refluxData = value;
			}
		}
		/// <summary>
		/// Field 130 sits between 129 and 131 in numbering even though it is declared later, and
		/// only the number matters when data is read.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(130, IsRequired=false, Name="fashiondata", DataFormat=DataFormat.Default)]
		public RoleFashionData fashiondata
		{
			get
			{
				return _fashiondata;
			}
			set
			{
				_fashiondata = value;
			}
		}
		/// <summary>
		/// Field 141. Numbers 134 to 140 are used by no member of this class, so data under them
		/// goes to the extension object.
		/// </summary>
		[ProtoMember(141, IsRequired=false, Name="actChargeValue", DataFormat=DataFormat.TwosComplement)]
		public uint actChargeValue
		{
			get
			{
				uint? num = _actChargeValue;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_actChargeValue = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool actChargeValueSpecified
		{
			get
			{
				return _actChargeValue.HasValue;
			}
			set
			{
				if (value == !_actChargeValue.HasValue)
				{
					uint? num = (_actChargeValue = (value ? new uint?(actChargeValue) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializeactChargeValue()
		{
			return actChargeValueSpecified;
		}
		private void ResetactChargeValue()
		{
			actChargeValueSpecified = false;
		}
		/// <summary>
		/// Field 142, an optional uint handled with the same presence rules as the other scalars.
		/// </summary>
		[ProtoMember(142, IsRequired=false, Name="lastActChargeTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastActChargeTime
		{
			get
			{
				uint? num = _lastActChargeTime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_lastActChargeTime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool lastActChargeTimeSpecified
		{
			get
			{
				return _lastActChargeTime.HasValue;
			}
			set
			{
				if (value == !_lastActChargeTime.HasValue)
				{
					uint? num = (_lastActChargeTime = (value ? new uint?(lastActChargeTime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializelastActChargeTime()
		{
			return lastActChargeTimeSpecified;
		}
		private void ResetlastActChargeTime()
		{
			lastActChargeTimeSpecified = false;
		}
		/// <summary>
		/// Field 128 is declared after 142. Moving declarations is harmless, but renumbering breaks
		/// stored records.
		/// </summary>
		[ProtoMember(128, IsRequired=false, Name="talentdata", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleTalentData talentdata
		{
			get
			{
				return _talentdata;
			}
			set
			{
				_talentdata = value;
			}
		}
		[ProtoMember(129, IsRequired=false, Name="ringdata", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public RoleTransformerRingData ringdata
		{
			get
			{
				return _ringdata;
			}
			set
			{
				_ringdata = value;
			}
		}
		[DefaultValue(null)]
		[ProtoMember(133, IsRequired=false, Name="configuredata", DataFormat=DataFormat.Default)]
		public RoleBattleConfigureData configuredata
		{
			get
			{
				return _configuredata;
			}
			set
			{
				_configuredata = value;
			}
		}
		/// <summary>
		/// Field 143, an optional counter that reads 0 when unset.
		/// </summary>
		[ProtoMember(143, IsRequired=false, Name="helptimes", DataFormat=DataFormat.TwosComplement)]
		public uint helptimes
		{
			get
			{
				uint? num = _helptimes;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_helptimes = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool helptimesSpecified
		{
			get
			{
				return _helptimes.HasValue;
			}
			set
			{
				if (value == !_helptimes.HasValue)
				{
					uint? num = (_helptimes = (value ? new uint?(helptimes) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializehelptimes()
		{
			return helptimesSpecified;
		}
		private void Resethelptimes()
		{
			helptimesSpecified = false;
		}
		/// <summary>
		/// Field 144 is the highest number in the class, and its tag still fits in two bytes since
		/// any number up to 2047 does.
		/// </summary>
		[ProtoMember(144, IsRequired=false, Name="helpFreshtime", DataFormat=DataFormat.TwosComplement)]
		public uint helpFreshtime
		{
			get
			{
				uint? num = _helpFreshtime;
				return num.HasValue ? num.GetValueOrDefault() : 0u;
			}
			set
			{
				_helpFreshtime = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public bool helpFreshtimeSpecified
		{
			get
			{
				return _helpFreshtime.HasValue;
			}
			set
			{
				if (value == !_helpFreshtime.HasValue)
				{
					uint? num = (_helpFreshtime = (value ? new uint?(helpFreshtime) : default(uint?)));
				}
			}
		}
		private bool ShouldSerializehelpFreshtime()
		{
			return helpFreshtimeSpecified;
		}
		private void ResethelpFreshtime()
		{
			helpFreshtimeSpecified = false;
		}
		/// <summary>
		/// Explicit interface member the serializer calls to stash or fetch unknown fields. With
		/// createIfMissing false it can return null when none were read. With true it creates the
		/// store first.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Passes the field by reference so the helper can create the extension object and
			// assign it back into this record in one step.
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
