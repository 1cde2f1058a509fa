/*
 * Defines protobuf-net message contracts for attribute-change notifications, with one class per
 * message and one optional scalar field per tagged member. Each field is stored in a nullable
 * backing field, where null means the value was never set or was absent from the decoded message.
 * A public property reads the value or its default, and a matching Specified flag reports or
 * toggles presence. The private ShouldSerialize and Reset methods follow naming conventions that
 * protobuf-net and other .NET serializers recognize, so only set fields are written. Unknown
 * fields met while decoding are kept in a per-instance extension object, so they survive a read
 * and re-write.
 */
namespace Proto {
  /// <summary>
  /// The contract name and the member tag numbers fix the wire identity of this message, so
  /// renaming the C# property does not break peers but changing a tag number does.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CmdAttrMoveSpeedNtf")]
  public class CmdAttrMoveSpeedNtf : ProtoBuf.IExtensible
  {
    /// <summary>
    /// A public parameterless constructor lets the serializer create an empty instance before it
    /// fills in the fields that appear in the stream.
    /// </summary>
    public CmdAttrMoveSpeedNtf() {}
    
    /// <summary>
    /// Null marks the field as absent, which is different from an explicit zero that was sent on
    /// purpose.
    /// </summary>
    private ulong? _roleId = default(ulong?);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      // An absent field reads as 0, so callers that must tell "not sent" from "sent as 0" have to
      // check roleIdSpecified instead.
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // The guard only acts when the flag would change. For example, setting it to true while the
      // field is null stores the getter's default (0), and setting it to false while a value is
      // present clears it to null. Setting it to the state it already has leaves the field
      // untouched.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    /// <summary>
    /// Because this returns the presence flag, an explicitly assigned 0 is still written, while a
    /// never-assigned field is omitted from the output.
    /// </summary>
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    /// <summary>
    /// Clearing presence through the Specified setter puts the field back to null, so the getter
    /// falls back to its default again.
    /// </summary>
    private void ResetroleId() { roleIdSpecified = false; }
    
    /// <summary>
    /// The field is a signed int with TwosComplement (plain varint) encoding, so a negative value
    /// takes ten bytes on the wire instead of the short zigzag form.
    /// </summary>
    private int? _moveSpeedPer = default(int?);
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"moveSpeedPer", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeedPer
    {
      get { return _moveSpeedPer ?? default(int); }
      set { _moveSpeedPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool moveSpeedPerSpecified
    {
      get { return _moveSpeedPer != null; }
      // This works like the roleId flag, so setting it to true on an empty field stores 0 as an
      // explicit value.
      set { if (value == (_moveSpeedPer == null)) _moveSpeedPer = value ? this.moveSpeedPer : (int?)null; }
    }
    private bool ShouldSerializemoveSpeedPer() { return moveSpeedPerSpecified; }
    private void ResetmoveSpeedPer() { moveSpeedPerSpecified = false; }
    
    /// <summary>
    /// This is the same optional-field pattern as moveSpeedPer under tag 3. Each property here has
    /// its own backing field and presence state.
    /// </summary>
    private int? _moveSpeedAdd = default(int?);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"moveSpeedAdd", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeedAdd
    {
      get { return _moveSpeedAdd ?? default(int); }
      set { _moveSpeedAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool moveSpeedAddSpecified
    {
      get { return _moveSpeedAdd != null; }
      set { if (value == (_moveSpeedAdd == null)) _moveSpeedAdd = value ? this.moveSpeedAdd : (int?)null; }
    }
    private bool ShouldSerializemoveSpeedAdd() { return moveSpeedAddSpecified; }
    private void ResetmoveSpeedAdd() { moveSpeedAddSpecified = false; }
    
    /// <summary>
    /// This holds the raw bytes of fields whose tags this class does not declare. It stays null
    /// until the serializer or caller asks for it to be created.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. The shared helper creates the extension store lazily when createIfMissing is true
    /// and otherwise may return null.
    /// </summary>
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries up to three currency-like counters plus a flag, a signed source code and a rate. Each
  /// of these is independently optional.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CmdAttrCoinNtf")]
  public class CmdAttrCoinNtf : ProtoBuf.IExtensible
  {
    public CmdAttrCoinNtf() {}
    
    /// <summary>
    /// A uint with TwosComplement encoding is written as an unsigned varint. For example, 300 takes
    /// two bytes.
    /// </summary>
    private uint? _coin = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"coin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint coin
    {
      get { return _coin ?? default(uint); }
      set { _coin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool coinSpecified
    {
      get { return _coin != null; }
      // Setting this flag to true on an absent coin stores 0 and marks it present.
      set { if (value == (_coin == null)) _coin = value ? this.coin : (uint?)null; }
    }
    private bool ShouldSerializecoin() { return coinSpecified; }
    private void Resetcoin() { coinSpecified = false; }
    
    private uint? _ticket = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"ticket", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint ticket
    {
      get { return _ticket ?? default(uint); }
      set { _ticket = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ticketSpecified
    {
      get { return _ticket != null; }
      // This follows the same presence toggle as coinSpecified, under tag 2.
      set { if (value == (_ticket == null)) _ticket = value ? this.ticket : (uint?)null; }
    }
    private bool ShouldSerializeticket() { return ticketSpecified; }
    private void Resetticket() { ticketSpecified = false; }
    
    private uint? _cyanite = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"cyanite", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint cyanite
    {
      get { return _cyanite ?? default(uint); }
      set { _cyanite = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cyaniteSpecified
    {
      get { return _cyanite != null; }
      // This follows the same presence toggle for the tag-3 field. Setting it to false drops the
      // value so that the field is omitted on the next write.
      set { if (value == (_cyanite == null)) _cyanite = value ? this.cyanite : (uint?)null; }
    }
    private bool ShouldSerializecyanite() { return cyaniteSpecified; }
    private void Resetcyanite() { cyaniteSpecified = false; }
    
    private bool? _ntf = default(bool?);
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"ntf", DataFormat = ProtoBuf.DataFormat.Default)]
    public bool ntf
    {
      // Unlike the other fields, an absent ntf reads as true, not false. A message that omits tag
      // 4 is therefore treated as if the flag were on, and only an explicit false turns it off.
      get { return _ntf ?? true; }
      set { _ntf = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ntfSpecified
    {
      get { return _ntf != null; }
      // Setting this flag to true on an absent field stores the getter's default, which is true,
      // so for example ntfSpecified = true makes the message carry ntf = true explicitly.
      set { if (value == (_ntf == null)) _ntf = value ? this.ntf : (bool?)null; }
    }
    /// <summary>
    /// An explicitly assigned false is still written because presence, not the value, decides
    /// serialization. Resetting the field is the only way to fall back to the implicit true.
    /// </summary>
    private bool ShouldSerializentf() { return ntfSpecified; }
    private void Resetntf() { ntfSpecified = false; }
    
    private int? _coinSource = default(int?);
    /// <summary>
    /// The source code is signed, so negative codes round-trip but cost ten bytes each as varints.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"coinSource", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int coinSource
    {
      get { return _coinSource ?? default(int); }
      set { _coinSource = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool coinSourceSpecified
    {
      get { return _coinSource != null; }
      set { if (value == (_coinSource == null)) _coinSource = value ? this.coinSource : (int?)null; }
    }
    private bool ShouldSerializecoinSource() { return coinSourceSpecified; }
    private void ResetcoinSource() { coinSourceSpecified = false; }
    
    private uint? _rate = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"rate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint rate
    {
      // An absent rate reads as 1, not 0. Code that multiplies by it therefore keeps amounts
      // unchanged when the sender omits tag 6.
      get { return _rate ?? 1; }
      set { _rate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rateSpecified
    {
      get { return _rate != null; }
      // Setting this flag to true on an absent rate stores 1, the getter's default. Setting it to
      // false clears the rate so that it reads as 1 again without being written.
      set { if (value == (_rate == null)) _rate = value ? this.rate : (uint?)null; }
    }
    private bool ShouldSerializerate() { return rateSpecified; }
    private void Resetrate() { rateSpecified = false; }
    
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reports level, experience totals and gains, and their context. The tag numbers here do not
  /// follow declaration order: addPer is tag 7, declared before now (5) and source (6).
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CmdAttrLevelExpNtf")]
  public class CmdAttrLevelExpNtf : ProtoBuf.IExtensible
  {
    public CmdAttrLevelExpNtf() {}
    
    private uint? _level = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified
    {
      get { return _level != null; }
      set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }
    
    /// <summary>
    /// The exp total is a signed long, while the addExp and prizeExp gains are unsigned. A negative
    /// exp is allowed on the wire, but the gains cannot be negative.
    /// </summary>
    private long? _exp = default(long?);
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long exp
    {
      get { return _exp ?? default(long); }
      set { _exp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expSpecified
    {
      get { return _exp != null; }
      set { if (value == (_exp == null)) _exp = value ? this.exp : (long?)null; }
    }
    private bool ShouldSerializeexp() { return expSpecified; }
    private void Resetexp() { expSpecified = false; }
    
    /// <summary>
    /// With TwosComplement encoding, a ulong value above long.MaxValue still round-trips as a
    /// ten-byte varint.
    /// </summary>
    private ulong? _addExp = default(ulong?);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"addExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public ulong addExp
    {
      get { return _addExp ?? default(ulong); }
      set { _addExp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addExpSpecified
    {
      get { return _addExp != null; }
      set { if (value == (_addExp == null)) _addExp = value ? this.addExp : (ulong?)null; }
    }
    private bool ShouldSerializeaddExp() { return addExpSpecified; }
    private void ResetaddExp() { addExpSpecified = false; }
    
    /// <summary>
    /// This is the same optional pattern as addExp, under tag 4. Both fields default to 0 when
    /// absent.
    /// </summary>
    private ulong? _prizeExp = default(ulong?);
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"prizeExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public ulong prizeExp
    {
      get { return _prizeExp ?? default(ulong); }
      set { _prizeExp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool prizeExpSpecified
    {
      get { return _prizeExp != null; }
      set { if (value == (_prizeExp == null)) _prizeExp = value ? this.prizeExp : (ulong?)null; }
    }
    private bool ShouldSerializeprizeExp() { return prizeExpSpecified; }
    private void ResetprizeExp() { prizeExpSpecified = false; }
    
    private uint? _addPer = default(uint?);
    /// <summary>
    /// The tag number, not the position in the class, identifies this field. Readers match fields
    /// by tag in any order, so moving this block does not change the format.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"addPer", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint addPer
    {
      get { return _addPer ?? default(uint); }
      set { _addPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addPerSpecified
    {
      get { return _addPer != null; }
      set { if (value == (_addPer == null)) _addPer = value ? this.addPer : (uint?)null; }
    }
    private bool ShouldSerializeaddPer() { return addPerSpecified; }
    private void ResetaddPer() { addPerSpecified = false; }
    
    /// <summary>
    /// An unsigned 32-bit value that reads as 0 when absent. Check nowSpecified to tell a missing
    /// value from a real 0.
    /// </summary>
    private uint? _now = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"now", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint now
    {
      get { return _now ?? default(uint); }
      set { _now = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nowSpecified
    {
      get { return _now != null; }
      set { if (value == (_now == null)) _now = value ? this.now : (uint?)null; }
    }
    private bool ShouldSerializenow() { return nowSpecified; }
    private void Resetnow() { nowSpecified = false; }
    
    private int? _source = default(int?);
    /// <summary>
    /// A signed source code under tag 6. It has the same ten-byte cost for negative values as
    /// coinSource.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"source", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int source
    {
      get { return _source ?? default(int); }
      set { _source = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sourceSpecified
    {
      get { return _source != null; }
      set { if (value == (_source == null)) _source = value ? this.source : (int?)null; }
    }
    private bool ShouldSerializesource() { return sourceSpecified; }
    private void Resetsource() { sourceSpecified = false; }
    
    private ulong? _expball = default(ulong?);
    /// <summary>
    /// This is the highest tag in the message. Adding a new field needs a tag number not already
    /// used by these eight.
    /// </summary>
    [ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"expball", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public ulong expball
    {
      get { return _expball ?? default(ulong); }
      set { _expball = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool expballSpecified
    {
      get { return _expball != null; }
      // Setting this flag to true on an absent expball stores 0 and marks it present, as with the
      // other unsigned fields.
      set { if (value == (_expball == null)) _expball = value ? this.expball : (ulong?)null; }
    }
    private bool ShouldSerializeexpball() { return expballSpecified; }
    private void Resetexpball() { expballSpecified = false; }
    
    /// <summary>
    /// Each message class keeps its own extension store, so unknown fields are never shared between
    /// instances.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single-field message in which the whole flag value is carried as one unsigned varint.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CmdAttrFlagNtf")]
  public class CmdAttrFlagNtf : ProtoBuf.IExtensible
  {
    public CmdAttrFlagNtf() {}
    
    /// <summary>
    /// The value is stored and sent exactly as assigned. This class does not split or interpret it.
    /// </summary>
    private uint? _flag = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"flag", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint flag
    {
      get { return _flag ?? default(uint); }
      set { _flag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool flagSpecified
    {
      get { return _flag != null; }
      // Toggling presence here decides whether the message carries any field at all. When the flag
      // is false, the message serializes to no bytes apart from any retained extension data.
      set { if (value == (_flag == null)) _flag = value ? this.flag : (uint?)null; }
    }
    private bool ShouldSerializeflag() { return flagSpecified; }
    private void Resetflag() { flagSpecified = false; }
    
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries five independent unsigned counters under tags 1 to 5. Each counter can be sent alone,
  /// and an omitted one reads as 0.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CmdAttrPointNtf")]
  public class CmdAttrPointNtf : ProtoBuf.IExtensible
  {
    public CmdAttrPointNtf() {}
    
    private uint? _stre = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"stre", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint stre
    {
      get { return _stre ?? default(uint); }
      set { _stre = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool streSpecified
    {
      get { return _stre != null; }
      set { if (value == (_stre == null)) _stre = value ? this.stre : (uint?)null; }
    }
    private bool ShouldSerializestre() { return streSpecified; }
    private void Resetstre() { streSpecified = false; }
    
    /// <summary>
    /// This is the same optional uint pattern under tag 2. The field stays null until it is
    /// assigned or decoded.
    /// </summary>
    private uint? _dext = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"dext", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint dext
    {
      get { return _dext ?? default(uint); }
      set { _dext = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dextSpecified
    {
      get { return _dext != null; }
      set { if (value == (_dext == null)) _dext = value ? this.dext : (uint?)null; }
    }
    private bool ShouldSerializedext() { return dextSpecified; }
    private void Resetdext() { dextSpecified = false; }
    
    private uint? _cons = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"cons", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint cons
    {
      get { return _cons ?? default(uint); }
      set { _cons = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool consSpecified
    {
      get { return _cons != null; }
      set { if (value == (_cons == null)) _cons = value ? this.cons : (uint?)null; }
    }
    private bool ShouldSerializecons() { return consSpecified; }
    private void Resetcons() { consSpecified = false; }
    
    /// <summary>
    /// Tag 4 follows the same presence rules as the other counters in this message.
    /// </summary>
    private uint? _inte = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"inte", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint inte
    {
      get { return _inte ?? default(uint); }
      set { _inte = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool inteSpecified
    {
      get { return _inte != null; }
      set { if (value == (_inte == null)) _inte = value ? this.inte : (uint?)null; }
    }
    private bool ShouldSerializeinte() { return inteSpecified; }
    private void Resetinte() { inteSpecified = false; }
    
    /// <summary>
    /// Tag 5 is kept separate from the four counters above. It can be updated without sending them.
    /// </summary>
    private uint? _point = default(uint?);
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"point", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public uint point
    {
      get { return _point ?? default(uint); }
      set { _point = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pointSpecified
    {
      get { return _point != null; }
      set { if (value == (_point == null)) _point = value ? this.point : (uint?)null; }
    }
    private bool ShouldSerializepoint() { return pointSpecified; }
    private void Resetpoint() { pointSpecified = false; }
    
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single signed field. A negative camp value is permitted and is encoded as a ten-byte varint.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CmdAttrCampNtf")]
  public class CmdAttrCampNtf : ProtoBuf.IExtensible
  {
    public CmdAttrCampNtf() {}
    
    /// <summary>
    /// An absent camp reads as 0, so 0 cannot be told apart from "not sent" without campSpecified.
    /// </summary>
    private int? _camp = default(int?);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"camp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int camp
    {
      get { return _camp ?? default(int); }
      set { _camp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool campSpecified
    {
      get { return _camp != null; }
      // Setting this flag to true on an absent camp stores 0. Setting it to false clears the value
      // so that the field is omitted.
      set { if (value == (_camp == null)) _camp = value ? this.camp : (int?)null; }
    }
    private bool ShouldSerializecamp() { return campSpecified; }
    private void Resetcamp() { campSpecified = false; }
    
    /// <summary>
    /// This stores unknown fields for this message, in the same way as the other classes in this
    /// namespace.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
