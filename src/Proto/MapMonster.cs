/*
 * Defines two protobuf-net messages for a monster placed on a map. MapMonster carries thirty
 * optional fields: unsigned and signed varint integers, fixed-size floats, bools, a byte array, a
 * repeated BuffData list and two sub-messages, one of them the MapMercenaryOwner declared below.
 * Each scalar keeps a nullable backing field so an absent value can be told apart from 0, false or
 * 0.0, and its Specified flag, ShouldSerialize method and Reset method all act on that field.
 * Sub-messages and the byte array use null for absence, the buff list is never null, and each
 * class keeps undeclared wire fields in its own extension store.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapMonster")]
  public class MapMonster : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Every nullable field starts null, so a newly constructed monster writes no scalar until a
    /// property is assigned.
    /// </summary>
    private uint? _monsterId;
    private uint? _confId;
    private uint? _uid;
    private float? _posX;
    private float? _posY;
    private float? _angle;
    private uint? _currhp;
    private uint? _maxHp;
    private int? _camp;
    private float? _skillLevel;
    /// <summary>
    /// Reference members have no Specified flag; null alone marks them absent.
    /// </summary>
    private MapArenaData _mapArenaData;
    /// <summary>
    /// The list is readonly and built with the object, so buff is never null. Decoding appends to
    /// this list, so merging new data into an existing instance adds to the buffs already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BuffData> _buff = new global::System.Collections.Generic.List<BuffData>();
    private uint? _curShield;
    private uint? _maxShield;
    private bool? _newCreate;
    private int? _staticState;
    private uint? _life;
    private float? _dirX;
    private float? _dirY;
    private int? _skillId;
    private int? _moveSpeedPer;
    private bool? _gold;
    private int? _level;
    private bool? _disableSelect;
    private MapMercenaryOwner _mercenaryOwner;
    private ulong? _ownerId;
    /// <summary>
    /// Starts null, which belongGuildNameSpecified reports as absent.
    /// </summary>
    private byte[] _belongGuildName = null;
    private uint? _guildercenaryflag;
    private uint? _touchTime;
    private uint? _lastAttackTime;
    /// <summary>
    /// monsterId, confId and uid are separate unsigned varint fields that this class neither
    /// relates nor validates. Tag 1 gives the key byte 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified {
      get { return _monsterId != null; }
      set {
        // Turning the flag on while unset stores this.monsterId, which reads 0 at that point, so
        // the field becomes an explicit 0. Turning it off stores null. A request that matches the
        // current state does nothing, so setting true on an id that is already set keeps its
        // value.
        if (value == (_monsterId == null))
          _monsterId = value ? this.monsterId : (uint?)null;    
      }
    }
    /// <summary>
    /// ShouldSerialize and Reset methods are found by name. protobuf-net skips the member when this
    /// returns false, and Reset clears the value through the flag.
    /// </summary>
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"confId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint confId
    {
      get { return _confId ?? default(uint); }
      set { _confId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool confIdSpecified {
      get { return _confId != null; }
      set {
        if (value == (_confId == null))
          _confId = value ? this.confId : (uint?)null;    
      }
    }
    private bool ShouldSerializeconfId() { return confIdSpecified; }
    private void ResetconfId() { confIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint uid
    {
      get { return _uid ?? default(uint); }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified {
      get { return _uid != null; }
      set {
        if (value == (_uid == null))
          _uid = value ? this.uid : (uint?)null;    
      }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    /// <summary>
    /// Floats use FixedSize, so each one takes exactly four bytes after key (4 &lt;&lt; 3) | 5 =
    /// 0x25, whatever the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posX
    {
      // An unset position reads 0.0f, which equals an assigned 0.0f; posXSpecified tells the two
      // apart.
      get { return _posX ?? default(float); }
      set { _posX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posXSpecified {
      get { return _posX != null; }
      set {
        if (value == (_posX == null))
          _posX = value ? this.posX : (float?)null;    
      }
    }
    private bool ShouldSerializeposX() { return posXSpecified; }
    private void ResetposX() { posXSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posY
    {
      get { return _posY ?? default(float); }
      set { _posY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posYSpecified {
      get { return _posY != null; }
      set {
        if (value == (_posY == null))
          _posY = value ? this.posY : (float?)null;    
      }
    }
    private bool ShouldSerializeposY() { return posYSpecified; }
    private void ResetposY() { posYSpecified = false; }

    /// <summary>
    /// No range is imposed on angle or the positions. Any float, NaN included, is stored and sent
    /// as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"angle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float angle
    {
      get { return _angle ?? default(float); }
      set { _angle = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool angleSpecified {
      get { return _angle != null; }
      set {
        if (value == (_angle == null))
          _angle = value ? this.angle : (float?)null;    
      }
    }
    private bool ShouldSerializeangle() { return angleSpecified; }
    private void Resetangle() { angleSpecified = false; }

    /// <summary>
    /// currhp and maxHp are independent: neither setter clamps or checks the other, so a currhp
    /// above maxHp is stored and sent unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currhp
    {
      get { return _currhp ?? default(uint); }
      set { _currhp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currhpSpecified {
      get { return _currhp != null; }
      set {
        if (value == (_currhp == null))
          _currhp = value ? this.currhp : (uint?)null;    
      }
    }
    private bool ShouldSerializecurrhp() { return currhpSpecified; }
    private void Resetcurrhp() { currhpSpecified = false; }

    /// <summary>
    /// Both hit-point values are unsigned varints: 300 encodes as 0xAC 0x02 after key (8 &lt;&lt;
    /// 3) | 0 = 0x40.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxHp
    {
      get { return _maxHp ?? default(uint); }
      set { _maxHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxHpSpecified {
      get { return _maxHp != null; }
      set {
        if (value == (_maxHp == null))
          _maxHp = value ? this.maxHp : (uint?)null;    
      }
    }
    private bool ShouldSerializemaxHp() { return maxHpSpecified; }
    private void ResetmaxHp() { maxHpSpecified = false; }

    /// <summary>
    /// camp is signed and encoded as a plain varint, so -1 is sent as ten bytes while 1 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp
    {
      get { return _camp ?? default(int); }
      set { _camp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool campSpecified {
      get { return _camp != null; }
      set {
        if (value == (_camp == null))
          _camp = value ? this.camp : (int?)null;    
      }
    }
    private bool ShouldSerializecamp() { return campSpecified; }
    private void Resetcamp() { campSpecified = false; }

    /// <summary>
    /// skillLevel is a float, not an integer, and is written as four fixed bytes like the
    /// positions.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float skillLevel
    {
      get { return _skillLevel ?? default(float); }
      set { _skillLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillLevelSpecified {
      get { return _skillLevel != null; }
      // Setting skillLevelSpecified to true on an unset skillLevel stores 0.0f explicitly, which
      // is then written as four zero bytes.
      set {
        if (value == (_skillLevel == null))
          _skillLevel = value ? this.skillLevel : (float?)null;    
      }
    }
    private bool ShouldSerializeskillLevel() { return skillLevelSpecified; }
    private void ResetskillLevel() { skillLevelSpecified = false; }

    /// <summary>
    /// This sub-message is optional: null omits tag 11 entirely. A non-null MapArenaData is written
    /// length-delimited after key (11 &lt;&lt; 3) | 2 = 0x5A, carrying its own body list and
    /// extension data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mapArenaData", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public MapArenaData mapArenaData
    {
      get { return _mapArenaData; }
      set { _mapArenaData = value; }
    }

    /// <summary>
    /// Each BuffData is written as its own record under key (12 &lt;&lt; 3) | 2 = 0x62. An empty
    /// list writes nothing, so a receiver cannot tell an empty list from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuffData> buff
    {
      get { return _buff; }
    }

    /// <summary>
    /// curShield and maxShield follow the same rule as the hit points: they are stored as given,
    /// and no ordering between them is enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"curShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curShield
    {
      get { return _curShield ?? default(uint); }
      set { _curShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curShieldSpecified {
      // curShieldSpecified is true even for a stored 0, so a shield sent as 0 differs on the wire
      // from one that was left out.
      get { return _curShield != null; }
      set {
        if (value == (_curShield == null))
          _curShield = value ? this.curShield : (uint?)null;    
      }
    }
    private bool ShouldSerializecurShield() { return curShieldSpecified; }
    private void ResetcurShield() { curShieldSpecified = false; }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"maxShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxShield
    {
      get { return _maxShield ?? default(uint); }
      set { _maxShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxShieldSpecified {
      get { return _maxShield != null; }
      set {
        if (value == (_maxShield == null))
          _maxShield = value ? this.maxShield : (uint?)null;    
      }
    }
    private bool ShouldSerializemaxShield() { return maxShieldSpecified; }
    private void ResetmaxShield() { maxShieldSpecified = false; }

    /// <summary>
    /// Bools encode as a one-byte varint. An unset newCreate reads false, yet assigning false makes
    /// it specified and puts that false on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"newCreate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool newCreate
    {
      get { return _newCreate ?? default(bool); }
      set { _newCreate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool newCreateSpecified {
      get { return _newCreate != null; }
      set {
        // With newCreate unset, setting newCreateSpecified to true stores false explicitly. With
        // newCreate set, setting it to false clears it back to unset.
        if (value == (_newCreate == null))
          _newCreate = value ? this.newCreate : (bool?)null;    
      }
    }
    private bool ShouldSerializenewCreate() { return newCreateSpecified; }
    private void ResetnewCreate() { newCreateSpecified = false; }

    /// <summary>
    /// Tag 16 is the first tag whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128 encodes as 0x80
    /// 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"staticState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int staticState
    {
      get { return _staticState ?? default(int); }
      set { _staticState = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool staticStateSpecified {
      get { return _staticState != null; }
      set {
        if (value == (_staticState == null))
          _staticState = value ? this.staticState : (int?)null;    
      }
    }
    private bool ShouldSerializestaticState() { return staticStateSpecified; }
    private void ResetstaticState() { staticStateSpecified = false; }

    /// <summary>
    /// life is unsigned. In C#'s default unchecked context, subtracting 1 from a life of 0 gives
    /// 4294967295, and the setter stores that value as is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint life
    {
      get { return _life ?? default(uint); }
      set { _life = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lifeSpecified {
      get { return _life != null; }
      set {
        if (value == (_life == null))
          _life = value ? this.life : (uint?)null;    
      }
    }
    private bool ShouldSerializelife() { return lifeSpecified; }
    private void Resetlife() { lifeSpecified = false; }

    /// <summary>
    /// dirX and dirY are stored as given; nothing here normalizes them or ties them to angle.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"dirX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dirX
    {
      get { return _dirX ?? default(float); }
      set { _dirX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dirXSpecified {
      get { return _dirX != null; }
      set {
        if (value == (_dirX == null))
          _dirX = value ? this.dirX : (float?)null;    
      }
    }
    private bool ShouldSerializedirX() { return dirXSpecified; }
    private void ResetdirX() { dirXSpecified = false; }

    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"dirY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dirY
    {
      get { return _dirY ?? default(float); }
      set { _dirY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dirYSpecified {
      get { return _dirY != null; }
      set {
        if (value == (_dirY == null))
          _dirY = value ? this.dirY : (float?)null;    
      }
    }
    private bool ShouldSerializedirY() { return dirYSpecified; }
    private void ResetdirY() { dirYSpecified = false; }

    /// <summary>
    /// skillId is a signed varint, so negative ids can be represented, at ten bytes each.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillId
    {
      get { return _skillId ?? default(int); }
      set { _skillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified {
      get { return _skillId != null; }
      set {
        if (value == (_skillId == null))
          _skillId = value ? this.skillId : (int?)null;    
      }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }

    /// <summary>
    /// moveSpeedPer is signed and unbounded here; any int, negative or large, is stored and sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"moveSpeedPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeedPer
    {
      get { return _moveSpeedPer ?? default(int); }
      set { _moveSpeedPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool moveSpeedPerSpecified {
      get { return _moveSpeedPer != null; }
      set {
        if (value == (_moveSpeedPer == null))
          _moveSpeedPer = value ? this.moveSpeedPer : (int?)null;    
      }
    }
    private bool ShouldSerializemoveSpeedPer() { return moveSpeedPerSpecified; }
    private void ResetmoveSpeedPer() { moveSpeedPerSpecified = false; }

    /// <summary>
    /// gold and disableSelect behave like newCreate: an unset value reads false, and only an
    /// assigned value, true or false, is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool gold
    {
      get { return _gold ?? default(bool); }
      set { _gold = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goldSpecified {
      get { return _gold != null; }
      set {
        if (value == (_gold == null))
          _gold = value ? this.gold : (bool?)null;    
      }
    }
    private bool ShouldSerializegold() { return goldSpecified; }
    private void Resetgold() { goldSpecified = false; }

    /// <summary>
    /// This level is a signed int, while MapArenaData.level is unsigned. A value copied from the
    /// nested arena data needs a cast and turns negative above int.MaxValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level ?? default(int); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        // Turning levelSpecified on while unset stores 0. A level of -3 that is already set is
        // kept when true is requested again.
        if (value == (_level == null))
          _level = value ? this.level : (int?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"disableSelect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool disableSelect
    {
      get { return _disableSelect ?? default(bool); }
      set { _disableSelect = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool disableSelectSpecified {
      get { return _disableSelect != null; }
      set {
        if (value == (_disableSelect == null))
          _disableSelect = value ? this.disableSelect : (bool?)null;    
      }
    }
    private bool ShouldSerializedisableSelect() { return disableSelectSpecified; }
    private void ResetdisableSelect() { disableSelectSpecified = false; }

    /// <summary>
    /// mercenaryOwner is a sub-message under key (25 &lt;&lt; 3) | 2 = 202, sent as 0xCA 0x01. Null
    /// means no owner record is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"mercenaryOwner", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public MapMercenaryOwner mercenaryOwner
    {
      get { return _mercenaryOwner; }
      set { _mercenaryOwner = value; }
    }

    /// <summary>
    /// ownerId is a ulong varint, and values of 2^63 or more take the full ten bytes. Nothing here
    /// links it to mercenaryOwner.roleId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"ownerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ownerId
    {
      get { return _ownerId ?? default(ulong); }
      set { _ownerId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ownerIdSpecified {
      get { return _ownerId != null; }
      set {
        // Setting ownerIdSpecified to false drops the id back to null, after which ownerId reads 0
        // and tag 26 is not written.
        if (value == (_ownerId == null))
          _ownerId = value ? this.ownerId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeownerId() { return ownerIdSpecified; }
    private void ResetownerId() { ownerIdSpecified = false; }

    /// <summary>
    /// This field is length-delimited under tag 27, with key 0xDA 0x01. The bytes pass through as
    /// is, with no text decoding in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"belongGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] belongGuildName
    {
      get { return _belongGuildName; }
      set { _belongGuildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool belongGuildNameSpecified {
      get { return belongGuildName != null; }
      set {
        // Setting true while the array is null reassigns that null, so the flag stays false until
        // an array is assigned. Setting false drops the array.
        if (value == (belongGuildName == null))
          belongGuildName = value ? this.belongGuildName : (byte[])null;    
      }
    }
    private bool ShouldSerializebelongGuildName() { return belongGuildNameSpecified; }
    private void ResetbelongGuildName() { belongGuildNameSpecified = false; }

    /// <summary>
    /// An unsigned varint under tag 28, stored and sent as given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"guildercenaryflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildercenaryflag
    {
      get { return _guildercenaryflag ?? default(uint); }
      set { _guildercenaryflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildercenaryflagSpecified {
      get { return _guildercenaryflag != null; }
      set {
        if (value == (_guildercenaryflag == null))
          _guildercenaryflag = value ? this.guildercenaryflag : (uint?)null;    
      }
    }
    private bool ShouldSerializeguildercenaryflag() { return guildercenaryflagSpecified; }
    private void Resetguildercenaryflag() { guildercenaryflagSpecified = false; }

    /// <summary>
    /// touchTime and lastAttackTime are unsigned 32-bit values. This class neither sets nor
    /// compares them, so their meaning comes from the code that fills them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"touchTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint touchTime
    {
      get { return _touchTime ?? default(uint); }
      set { _touchTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool touchTimeSpecified {
      get { return _touchTime != null; }
      set {
        if (value == (_touchTime == null))
          _touchTime = value ? this.touchTime : (uint?)null;    
      }
    }
    private bool ShouldSerializetouchTime() { return touchTimeSpecified; }
    private void ResettouchTime() { touchTimeSpecified = false; }

    /// <summary>
    /// Tag 30 is the highest here; its key (30 &lt;&lt; 3) | 0 = 240 encodes as 0xF0 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"lastAttackTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastAttackTime
    {
      get { return _lastAttackTime ?? default(uint); }
      set { _lastAttackTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastAttackTimeSpecified {
      get { return _lastAttackTime != null; }
      set {
        if (value == (_lastAttackTime == null))
          _lastAttackTime = value ? this.lastAttackTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastAttackTime() { return lastAttackTimeSpecified; }
    private void ResetlastAttackTime() { lastAttackTimeSpecified = false; }

    /// <summary>
    /// Keeps wire fields with tags this class does not declare, so a message that is read and
    /// re-sent keeps them. The store appears when GetExtensionObject is called with createIfMissing
    /// set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A small sub-message that names an owner by a 64-bit role id and a 32-bit guild id. Both are
  /// optional varints with the same Specified and Reset scheme as MapMonster.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapMercenaryOwner")]
  public class MapMercenaryOwner : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    /// <summary>
    /// guildId is a uint here, while LuoLanGuildRank.guilid is a ulong, so values above
    /// uint.MaxValue cannot be carried in this field.
    /// </summary>
    private uint? _guildId;
    /// <summary>
    /// Tag numbers are scoped per message, so this tag 1 does not clash with MapMonster's tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        // Turning the flag on while unset stores an explicit 0, and turning it off stores null. A
        // request that matches the current state changes nothing.
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildId
    {
      get { return _guildId ?? default(uint); }
      set { _guildId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildIdSpecified {
      get { return _guildId != null; }
      set {
        if (value == (_guildId == null))
          _guildId = value ? this.guildId : (uint?)null;    
      }
    }
    /// <summary>
    /// Serializers and designers find these methods by name. Reset clears guildId through the flag,
    /// so the next write omits tag 2.
    /// </summary>
    private bool ShouldSerializeguildId() { return guildIdSpecified; }
    private void ResetguildId() { guildIdSpecified = false; }

    /// <summary>
    /// A separate extension store for this message, created on first request like MapMonster's and
    /// never shared with it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
