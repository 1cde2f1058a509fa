namespace Proto
{
  /// <summary>
  /// Wraps a single optional int id as field 1. Presence is tracked apart from the value, so an
  /// explicit 0 and an absent id stay distinguishable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldPetName")]
  public class ChatFieldPetName : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means field 1 was never set or was cleared. In that state the field is left out of the
    /// serialized output.
    /// </summary>
    private int? _petInfoId;

    /// <summary>
    /// TwosComplement is a plain varint, so a negative id is sign-extended to 64 bits and costs ten
    /// bytes; for example, -1 encodes as ten bytes, while 1 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int petInfoId
    {
      // An absent id reads as 0, exactly like an explicit 0, so callers must check
      // petInfoIdSpecified to tell the two apart.
      get { return _petInfoId ?? default(int); }
      // Any assignment, including 0, makes the field present and therefore written.
      set { _petInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petInfoIdSpecified
    {
      get { return _petInfoId != null; }
      // This setter acts only when the requested state differs from the current one. Passing true
      // while the field is absent stores the getter's value, which is 0. Passing false while it is
      // present nulls it. Example: on a fresh object, petInfoIdSpecified = true sets _petInfoId to
      // 0, and field 1 is then written as 0.
      set { if (value == (_petInfoId == null)) _petInfoId = value ? this.petInfoId : (int?)null; }
    }
    /// <summary>
    /// The serializer finds this by its name pattern, so it may stay private. It skips field 1
    /// whenever this returns false.
    /// </summary>
    private bool ShouldSerializepetInfoId() { return petInfoIdSpecified; }
    /// <summary>
    /// Routing through the Specified setter clears presence, and petInfoId reads 0 afterwards.
    /// </summary>
    private void ResetpetInfoId() { petInfoIdSpecified = false; }

    /// <summary>
    /// Holds wire fields that this contract does not map, so they can survive a read followed by a
    /// write. It stays null until the library asks for storage.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member that delegates to the library. Storage is created lazily, and only
    /// when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same presence pattern as the pet id type, with a single optional int color as field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldPetColorName")]
  public class ChatFieldPetColorName : global::ProtoBuf.IExtensible
  {
    private int? _color;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int color
    {
      // An absent color reads as 0, so a color value of 0 must be checked against colorSpecified.
      get { return _color ?? default(int); }
      set { _color = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool colorSpecified
    {
      get { return _color != null; }
      // Example: with color at 5, colorSpecified = false sets _color to null, and color then reads
      // 0; setting it to true again yields 0, not 5.
      set { if (value == (_color == null)) _color = value ? this.color : (int?)null; }
    }
    private bool ShouldSerializecolor() { return colorSpecified; }
    private void Resetcolor() { colorSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single optional int id as field 1, following the same presence pattern as the other one-value
  /// wrappers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldSpiritName")]
  public class ChatFieldSpiritName : global::ProtoBuf.IExtensible
  {
    private int? _spiritInfoId;
    
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"spiritInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int spiritInfoId
    {
      // Returns 0 when absent; spiritInfoIdSpecified is the only way to distinguish an unset id.
      get { return _spiritInfoId ?? default(int); }
      set { _spiritInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool spiritInfoIdSpecified
    {
      get { return _spiritInfoId != null; }
      // A no-op when the flag already matches the current presence, so repeated true or false
      // assignments change nothing.
      set { if (value == (_spiritInfoId == null)) _spiritInfoId = value ? this.spiritInfoId : (int?)null; }
    }
    private bool ShouldSerializespiritInfoId() { return spiritInfoIdSpecified; }
    private void ResetspiritInfoId() { spiritInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single optional int id as field 1, following the same shape as the pet and spirit wrappers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldHorseName")]
  public class ChatFieldHorseName : global::ProtoBuf.IExtensible
  {
    private int? _horseInfoId;
    
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"horseInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horseInfoId
    {
      get { return _horseInfoId ?? default(int); }
      // Assigning any value, even 0, marks the field present for serialization.
      set { _horseInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool horseInfoIdSpecified
    {
      get { return _horseInfoId != null; }
      // Setting true while absent stores 0. Setting false drops the value entirely.
      set { if (value == (_horseInfoId == null)) _horseInfoId = value ? this.horseInfoId : (int?)null; }
    }
    private bool ShouldSerializehorseInfoId() { return horseInfoIdSpecified; }
    private void ResethorseInfoId() { horseInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups three independent optional fields: two byte arrays and an unsigned time. For the
  /// arrays, presence means the reference is non-null rather than tracked in a nullable wrapper.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldVoice")]
  public class ChatFieldVoice : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The setter stores the caller's array reference, so later changes to that array are seen when
    /// the message is serialized.
    /// </summary>
    private byte[] _voice;
    
    /// <summary>
    /// A byte[] with DataFormat.Default is written as a length-delimited bytes field, prefixed by
    /// its length.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] voice
    {
      // The null-coalescing returns the field unchanged, so an absent value reads as null rather
      // than as an empty array.
      get { return _voice ?? null; }
      set { _voice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool voiceSpecified
    {
      // An empty array is non-null, so it counts as present and is written as a zero-length field.
      get { return _voice != null; }
      // Passing false while an array is held drops the reference, and the field is no longer
      // serialized.
      set { if (value == (_voice == null)) _voice = value ? this.voice : null; }
    }
    private bool ShouldSerializevoice() { return voiceSpecified; }
    private void Resetvoice() { voiceSpecified = false; }

    /// <summary>
    /// Field 2 is kept as raw bytes. No text decoding is applied in this type.
    /// </summary>
    private byte[] _voiceName;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"voiceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] voiceName
    {
      get { return _voiceName ?? null; }
      set { _voiceName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool voiceNameSpecified
    {
      get { return _voiceName != null; }
      set { if (value == (_voiceName == null)) _voiceName = value ? this.voiceName : null; }
    }
    private bool ShouldSerializevoiceName() { return voiceNameSpecified; }
    private void ResetvoiceName() { voiceNameSpecified = false; }

    /// <summary>
    /// Field 3 is an unsigned varint, so its largest value, 4294967295, takes five bytes.
    /// </summary>
    private uint? _voiceTime;

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"voiceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint voiceTime
    {
      // An absent time reads as 0, the same as a zero-length time.
      get { return _voiceTime ?? default(uint); }
      set { _voiceTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool voiceTimeSpecified
    {
      get { return _voiceTime != null; }
      // Only acts on a state change. Enabling from absent stores 0, and disabling clears the
      // stored value.
      set { if (value == (_voiceTime == null)) _voiceTime = value ? this.voiceTime : (uint?)null; }
    }
    private bool ShouldSerializevoiceTime() { return voiceTimeSpecified; }
    private void ResetvoiceTime() { voiceTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one optional unsigned time as field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldTimeLength")]
  public class ChatFieldTimeLength : global::ProtoBuf.IExtensible
  {
    private uint? _time;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      // Reads 0 when absent; check timeSpecified before treating 0 as a real length.
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // For example, timeSpecified = true on a fresh object writes field 1 with value 0.
      set { if (value == (_time == null)) _time = value ? this.time : (uint?)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries three independent optional fields. Any subset may be present, and each absent one
  /// reads as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldGuildSeekHelp")]
  public class ChatFieldGuildSeekHelp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A ulong varint needs up to ten bytes; values of 2^63 or more take all ten.
    /// </summary>
    private ulong? _roleId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // Enabling from absent stores 0; disabling forgets the id.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Field 2, with the same ulong encoding and presence rules as roleId.
    /// </summary>
    private ulong? _guildUid;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildUid
    {
      get { return _guildUid ?? default(ulong); }
      set { _guildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildUidSpecified
    {
      get { return _guildUid != null; }
      // Only changes state when the flag differs from current presence.
      set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
    }
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }

    /// <summary>
    /// Field 3 is a signed int written as plain varint, so a negative tag id costs ten bytes.
    /// </summary>
    private int? _tagId;

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"tagId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tagId
    {
      get { return _tagId ?? default(int); }
      set { _tagId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tagIdSpecified
    {
      get { return _tagId != null; }
      // Example: tagIdSpecified = false after tagId = 7 nulls the field, and tagId then reads 0.
      set { if (value == (_tagId == null)) _tagId = value ? this.tagId : (int?)null; }
    }
    private bool ShouldSerializetagId() { return tagIdSpecified; }
    private void ResettagId() { tagIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single optional int id as field 1, following the same presence pattern.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldWingName")]
  public class ChatFieldWingName : global::ProtoBuf.IExtensible
  {
    private int? _wingid;
    
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"wingid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wingid
    {
      get { return _wingid ?? default(int); }
      set { _wingid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool wingidSpecified
    {
      get { return _wingid != null; }
      // Setting true from absent stores 0, which is then written explicitly.
      set { if (value == (_wingid == null)) _wingid = value ? this.wingid : (int?)null; }
    }
    private bool ShouldSerializewingid() { return wingidSpecified; }
    private void Resetwingid() { wingidSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single optional int map id as field 1, following the same presence pattern.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldInstanceName")]
  public class ChatFieldInstanceName : global::ProtoBuf.IExtensible
  {
    private int? _mapid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapid
    {
      get { return _mapid ?? default(int); }
      set { _mapid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapidSpecified
    {
      get { return _mapid != null; }
      // Disabling drops the id, and mapid reads 0 until it is assigned again.
      set { if (value == (_mapid == null)) _mapid = value ? this.mapid : (int?)null; }
    }
    private bool ShouldSerializemapid() { return mapidSpecified; }
    private void Resetmapid() { mapidSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry of a chat tip, with seventeen optional nested messages tagged 1 through 17. Each one
  /// is null when absent. A reader learns what an entry carries by testing members for null, and
  /// this type places no limit on how many are set at once.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatField")]
  public class ChatField : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reference-typed members have no Specified pair, because null itself marks absence and null
    /// members are not written.
    /// </summary>
    private Proto.ChatFieldString _string;
    /// <summary>
    /// DefaultValue(null) declares null as the default, so the serializer treats an unset member as
    /// nothing to emit.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"string", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldString @string
    {
      get { return _string; }
      set { _string = value; }
    }
    private Proto.ChatFieldNumber _num;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldNumber num
    {
      get { return _num; }
      set { _num = value; }
    }
    private Proto.ChatFieldMsg _msg;
    /// <summary>
    /// Nested messages are written as length-delimited sub-messages under their tag number.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldMsg msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private Proto.ChatFieldMapPos _pos;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldMapPos pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private Proto.ChatFieldRoleName _roleName;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldRoleName roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    private Proto.ChatFieldItem _item;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldItem item
    {
      get { return _item; }
      set { _item = value; }
    }
    private Proto.ChatFieldMonsterName _monsterName;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"monsterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldMonsterName monsterName
    {
      get { return _monsterName; }
      set { _monsterName = value; }
    }
    private Proto.ChatFieldNpcName _npcName;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"npcName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldNpcName npcName
    {
      get { return _npcName; }
      set { _npcName = value; }
    }
    /// <summary>
    /// Holds the voice type defined above under tag 9. Its own inner fields keep their own
    /// presence.
    /// </summary>
    private Proto.ChatFieldVoice _voice;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldVoice voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    /// <summary>
    /// Tag 10 carries the single-id pet wrapper. An empty wrapper with no id set is still non-null
    /// and is written as a zero-length sub-message.
    /// </summary>
    private Proto.ChatFieldPetName _petName;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"petName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldPetName petName
    {
      get { return _petName; }
      set { _petName = value; }
    }
    private Proto.ChatFieldSpiritName _spiritName;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"spiritName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldSpiritName spiritName
    {
      get { return _spiritName; }
      set { _spiritName = value; }
    }
    private Proto.ChatFieldHorseName _horseName;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"horseName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldHorseName horseName
    {
      get { return _horseName; }
      set { _horseName = value; }
    }
    
    /// <summary>
    /// Tag 13 holds the time wrapper; a null here differs from a wrapper whose time is absent.
    /// </summary>
    private Proto.ChatFieldTimeLength _timeLength;
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"timeLength", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldTimeLength timeLength
    {
      get { return _timeLength; }
      set { _timeLength = value; }
    }

    /// <summary>
    /// Tag 14 carries the three-field help request; whichever of its fields are absent read as 0.
    /// </summary>
    private Proto.ChatFieldGuildSeekHelp _seekHelp;
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"seekHelp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldGuildSeekHelp seekHelp
    {
      get { return _seekHelp; }
      set { _seekHelp = value; }
    }
    
    /// <summary>
    /// The wire name and tag come from the attribute, not from the property name, so renaming the
    /// property leaves the format unchanged.
    /// </summary>
    private Proto.ChatFieldWingName _wingname;
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"wingname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldWingName wingname
    {
      get { return _wingname; }
      set { _wingname = value; }
    }
    private Proto.ChatFieldPetColorName _petcolorname;
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name = @"petcolorname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldPetColorName petcolorname
    {
      get { return _petcolorname; }
      set { _petcolorname = value; }
    }
    /// <summary>
    /// Tag numbers are the wire contract shared with peers. Changing an existing number breaks
    /// compatibility, and any new member needs an unused number.
    /// </summary>
    private Proto.ChatFieldInstanceName _instancename;
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name = @"instancename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.ChatFieldInstanceName instancename
    {
      get { return _instancename; }
      set { _instancename = value; }
    }
    /// <summary>
    /// Per-instance store for unmapped fields, created on demand by the library.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Top-level notification: an optional message id, an ordered repeated list of ChatField entries,
  /// an optional time and an optional notice flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChatSysTipNtf")]
  public class CmdChatSysTipNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means no message id was received or set; msgId then reads 0.
    /// </summary>
    private int? _msgId;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"msgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int msgId
    {
      get { return _msgId ?? default(int); }
      set { _msgId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool msgIdSpecified
    {
      get { return _msgId != null; }
      // Enabling from absent stores 0; disabling removes the id from output.
      set { if (value == (_msgId == null)) _msgId = value ? this.msgId : (int?)null; }
    }
    private bool ShouldSerializemsgId() { return msgIdSpecified; }
    private void ResetmsgId() { msgIdSpecified = false; }

    /// <summary>
    /// The list is created with the object and is never reassigned, so it is never null. Because
    /// the property is get-only, deserialization adds items to this same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.ChatField> _field = new global::System.Collections.Generic.List<Proto.ChatField>();
    /// <summary>
    /// This is a repeated field. Each element is written as its own tag-2 sub-message in list
    /// order, and an empty list writes nothing. Merging data into an existing object appends
    /// entries rather than replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.ChatField> field
    {
      get { return _field; }
    }

	/// <summary>
	/// Field 3 is an unsigned varint. Values up to 127 take one byte, and the largest uint takes
	/// five.
	/// </summary>
	private uint? _time;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // Example: timeSpecified = true on a fresh object stores 0, so field 3 is written as 0.
      set { if (value == (_time == null)) _time = value ? this.time : (uint?)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }
    
    /// <summary>
    /// A nullable bool gives three states: absent, false and true.
    /// </summary>
    private bool? _isNotice;

    /// <summary>
    /// A bool is written as a one-byte varint, 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"isNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isNotice
    {
      get { return _isNotice ?? default(bool); }
      // Assigning false still marks the field present, so an explicit false is serialized.
      set { _isNotice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isNoticeSpecified
    {
      get { return _isNotice != null; }
      // Enabling from absent stores false. Disabling clears it, and isNotice then reads false
      // without being written.
      set { if (value == (_isNotice == null)) _isNotice = value ? this.isNotice : (bool?)null; }
    }
    private bool ShouldSerializeisNotice() { return isNoticeSpecified; }
    private void ResetisNotice() { isNoticeSpecified = false; }
    /// <summary>
    /// Unmapped wire fields for this message are kept here, allocated only on request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
