/*
 * Holds one message of numeric attribute values for protobuf-net. Each scalar sits in a nullable
 * backing field, so an unset value and an explicit zero stay distinct even though every public
 * property reads 0 when unset. The paired Specified property reports and toggles presence. The
 * private ShouldSerialize method returns that flag, so the serializer writes a member only after
 * it has been given a value, whether by assignment, by a true flag write or by deserialization.
 * Two readonly uint lists travel as repeated fields, and an extension object keeps incoming fields
 * whose numbers the contract does not declare. Each field's members touch only that field, so
 * fields can be set in any order.
 */
namespace Proto {

  /// <summary>
  /// ProtoContract makes the class a protobuf message. On the wire, member numbers identify fields,
  /// not property names; the contract Name only labels the message in schema output. Serializable
  /// also marks the type for .NET runtime serialization of its fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoPkAttr")]
  public class DtoPkAttr : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A fresh instance has every nullable field null, both lists empty and no extension object, so
    /// serializing it at once writes zero bytes. protobuf-net calls this parameterless constructor
    /// when it builds instances from incoming data.
    /// </summary>
    public DtoPkAttr() {}
    
    /// <summary>
    /// Null means atkSpeed was never assigned or has been cleared. Any stored float counts as
    /// present, including 0 and NaN. Every scalar field below uses the same nullable backing
    /// scheme.
    /// </summary>
    private float? _atkSpeed;
    /// <summary>
    /// Tag 2 with FixedSize, so a present value is written as key byte 0x15 (2 &lt;&lt; 3 | wire
    /// type 5) followed by the four little-endian bytes of the float. For example, 1.5f goes out as
    /// 15 00 00 C0 3F: five bytes whatever the magnitude. Tag 1 is not used by this contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"atkSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float atkSpeed
    {
      // Reads 0f when unset, so a caller cannot tell an absent value from an explicit zero without
      // checking atkSpeedSpecified.
      get { return _atkSpeed ?? default(float); }
      // Any write marks the field present, so assigning 0f still puts five bytes on the wire.
      set { _atkSpeed = value; }
    }
    /// <summary>
    /// XmlIgnore keeps XmlSerializer from emitting the flag as its own element, and
    /// Browsable(false) hides it from property grids. It is a view over _atkSpeed, not separate
    /// state.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool atkSpeedSpecified
    {
      // Presence is derived only from the backing field being non-null, so there is no second flag
      // to keep in sync.
      get { return _atkSpeed != null; }
      set
      {
        // Acts only when the request differs from the current state: true while null, or false
        // while set. A request that already matches, such as true on a field holding 2.5f, leaves
        // the value untouched.
        if (value == (_atkSpeed == null)) {
          // Turning presence on reads the property, which yields 0f for a null field, so the field
          // becomes present holding zero. Turning it off nulls the field, after which the getter
          // returns 0f again.
          _atkSpeed = value ? this.atkSpeed : (float?)null;
        }
      }
    }
    /// <summary>
    /// protobuf-net finds this method by the name ShouldSerialize plus the member name and calls it
    /// before writing tag 2; false skips the field entirely. It can be private because the lookup
    /// is by reflection, but the name must keep matching the property.
    /// </summary>
    private bool ShouldSerializeatkSpeed() { return atkSpeedSpecified; }
    /// <summary>
    /// Reset followed by the property name is the System.ComponentModel convention for restoring a
    /// default. Here it clears presence through the flag, so a field that is already absent is left
    /// as it is.
    /// </summary>
    private void ResetatkSpeed() { atkSpeedSpecified = false; }

    /// <summary>
    /// Tag 3 as a plain varint, key byte 0x18 (3 &lt;&lt; 3 | 0). A present maxHp of 300 encodes as
    /// 18 AC 02, three bytes. The uint type keeps negatives out, so the ten-byte sign-extended form
    /// never occurs here.
    /// </summary>
    private uint? _maxHp;
    /// <summary>
    /// Name only labels the member for schema export; the wire carries just the number 3.
    /// IsRequired = false lets an incoming message omit tag 3 without error, and _maxHp then stays
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxHp
    {
      get { return _maxHp ?? default(uint); }
      set { _maxHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxHpSpecified
    {
      get { return _maxHp != null; }
      set
      {
        if (value == (_maxHp == null)) {
          // Example: after maxHp = 500, setting maxHpSpecified = false nulls the field, so maxHp
          // reads 0 and tag 3 is skipped. Setting the flag true again makes the field present with
          // 0, not 500.
          _maxHp = value ? this.maxHp : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemaxHp() { return maxHpSpecified; }
    private void ResetmaxHp() { maxHpSpecified = false; }

    /// <summary>
    /// Tag 4, key 0x20. curHp and maxHp are stored and encoded independently. Nothing in this class
    /// keeps curHp at or below maxHp, so any such relation rests with the code that assigns them.
    /// </summary>
    private uint? _curHp;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curHp
    {
      get { return _curHp ?? default(uint); }
      // Accepts the whole uint range. uint.MaxValue, 4294967295, is stored as is and costs five
      // varint bytes plus the one-byte key.
      set { _curHp = value; }
    }
    /// <summary>
    /// XmlIgnoreAttribute and XmlIgnore name the same attribute, as do ProtoMemberAttribute and
    /// ProtoMember above. C# lets the Attribute suffix be dropped, so the change of spelling from
    /// here on has no effect.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curHpSpecified
    {
      get { return _curHp != null; }
      set
      {
        if (value == (_curHp == null)) {
          _curHp = value ? this.curHp : (uint?)null;
        }
      }
    }
    private bool ShouldSerializecurHp() { return curHpSpecified; }
    private void ResetcurHp() { curHpSpecified = false; }

    /// <summary>
    /// Tag 5, key 0x28. Varint values 0 to 127 take one byte, so a present maxMp of 100 costs two
    /// bytes in total: 28 64.
    /// </summary>
    private uint? _maxMp;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"maxMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxMp
    {
      get { return _maxMp ?? default(uint); }
      set { _maxMp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxMpSpecified
    {
      // True after any assignment, even maxMp = 0, so the output then carries 28 00 instead of
      // leaving tag 5 out.
      get { return _maxMp != null; }
      set
      {
        if (value == (_maxMp == null)) {
          _maxMp = value ? this.maxMp : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemaxMp() { return maxMpSpecified; }
    private void ResetmaxMp() { maxMpSpecified = false; }

    /// <summary>
    /// Tag 6, key 0x30, closing the run of tags 2 to 6. Numbers 7 to 10 are not declared, and
    /// incoming data using them is kept in the extension object instead of being lost.
    /// </summary>
    private uint? _curMp;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"curMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curMp
    {
      get { return _curMp ?? default(uint); }
      set { _curMp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curMpSpecified
    {
      get { return _curMp != null; }
      set
      {
        if (value == (_curMp == null)) {
          // Example: with curMp never set, curMpSpecified = true stores 0 through the getter, and
          // the field is then written as 30 00.
          _curMp = value ? this.curMp : (uint?)null;
        }
      }
    }
    private bool ShouldSerializecurMp() { return curMpSpecified; }
    private void ResetcurMp() { curMpSpecified = false; }

    /// <summary>
    /// Tag 11, key 0x58, still under 16 and so still a one-byte key. An incoming tag 11 with value
    /// 0 leaves _phyDef holding 0, not null.
    /// </summary>
    private uint? _phyDef;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"phyDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyDef
    {
      get { return _phyDef ?? default(uint); }
      set { _phyDef = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyDefSpecified
    {
      get { return _phyDef != null; }
      set
      {
        if (value == (_phyDef == null)) {
          _phyDef = value ? this.phyDef : (uint?)null;
        }
      }
    }
    /// <summary>
    /// When this returns false, tag 11 is left out entirely, and deserializing that output into a
    /// fresh instance leaves _phyDef null.
    /// </summary>
    private bool ShouldSerializephyDef() { return phyDefSpecified; }
    private void ResetphyDef() { phyDefSpecified = false; }

    /// <summary>
    /// Tag 12, key 0x60. Tags 13 and 14 are unused before minAtk. A magDef of 1000 encodes as 60 E8
    /// 07, since 1000 needs two varint bytes.
    /// </summary>
    private uint? _magDef;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"magDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magDef
    {
      get { return _magDef ?? default(uint); }
      set { _magDef = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magDefSpecified
    {
      // Reports presence only. It is true for a magDef read back as 0 from a message carrying tag
      // 12, and false when that tag was absent.
      get { return _magDef != null; }
      set
      {
        if (value == (_magDef == null)) {
          _magDef = value ? this.magDef : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagDef() { return magDefSpecified; }
    private void ResetmagDef() { magDefSpecified = false; }

    /// <summary>
    /// Tag 15, key 0x78. Because 15 &lt;&lt; 3 = 120 is the largest key below 128, this is the last
    /// field whose key fits in one byte.
    /// </summary>
    private uint? _minAtk;
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"minAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minAtk
    {
      // minAtk and maxAtk are separate slots. Nothing here checks that minAtk is not above maxAtk,
      // and either may be present without the other.
      get { return _minAtk ?? default(uint); }
      set { _minAtk = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool minAtkSpecified
    {
      get { return _minAtk != null; }
      set
      {
        if (value == (_minAtk == null)) {
          _minAtk = value ? this.minAtk : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeminAtk() { return minAtkSpecified; }
    private void ResetminAtk() { minAtkSpecified = false; }

    /// <summary>
    /// Tag 16 is the first two-byte key: 16 &lt;&lt; 3 = 128, written as 80 01. From here on a
    /// present field costs at least three bytes, the key plus one value byte.
    /// </summary>
    private uint? _maxAtk;
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"maxAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxAtk
    {
      get { return _maxAtk ?? default(uint); }
      set { _maxAtk = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxAtkSpecified
    {
      get { return _maxAtk != null; }
      set
      {
        // If maxAtkSpecified is set true while maxAtk already holds 900, this test is false and
        // 900 is kept. Only a null field picks up the getter's 0.
        if (value == (_maxAtk == null)) {
          _maxAtk = value ? this.maxAtk : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemaxAtk() { return maxAtkSpecified; }
    private void ResetmaxAtk() { maxAtkSpecified = false; }

    /// <summary>
    /// Tag 17, key 88 01. A present phyAtkRate of 0 therefore costs three bytes: 88 01 00.
    /// </summary>
    private uint? _phyAtkRate;
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"phyAtkRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyAtkRate
    {
      get { return _phyAtkRate ?? default(uint); }
      set { _phyAtkRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyAtkRateSpecified
    {
      get { return _phyAtkRate != null; }
      set
      {
        if (value == (_phyAtkRate == null)) {
          _phyAtkRate = value ? this.phyAtkRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyAtkRate() { return phyAtkRateSpecified; }
    /// <summary>
    /// Goes through the Specified setter, so on a field that is already absent it changes nothing;
    /// on a present one it nulls _phyAtkRate.
    /// </summary>
    private void ResetphyAtkRate() { phyAtkRateSpecified = false; }

    /// <summary>
    /// Tag 18, key 90 01. A value of 10000 needs two varint bytes, 90 4E, because it is at least
    /// 128 but below 16384. That is four bytes with the key.
    /// </summary>
    private uint? _magAtkRate;
    [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name=@"magAtkRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magAtkRate
    {
      get { return _magAtkRate ?? default(uint); }
      set { _magAtkRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magAtkRateSpecified
    {
      get { return _magAtkRate != null; }
      set
      {
        if (value == (_magAtkRate == null)) {
          // The flag path can only ever create the getter's 0. A non-zero value reaches
          // _magAtkRate only through the magAtkRate setter or through deserialization.
          _magAtkRate = value ? this.magAtkRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagAtkRate() { return magAtkRateSpecified; }
    private void ResetmagAtkRate() { magAtkRateSpecified = false; }

    /// <summary>
    /// Tag 19, key 98 01. 127 still fits in one value byte (7F), while 128 needs two (80 01), so
    /// going from 127 to 128 adds a byte to the output.
    /// </summary>
    private uint? _phyDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name=@"phyDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyDefRate
    {
      get { return _phyDefRate ?? default(uint); }
      // No range check and no change notification: any uint is stored directly.
      set { _phyDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyDefRateSpecified
    {
      get { return _phyDefRate != null; }
      set
      {
        if (value == (_phyDefRate == null)) {
          _phyDefRate = value ? this.phyDefRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyDefRate() { return phyDefRateSpecified; }
    private void ResetphyDefRate() { phyDefRateSpecified = false; }

    /// <summary>
    /// Tag 20, key A0 01. A magDefRate of 5000 is written A0 01 88 27, since 5000 = 39 × 128 + 8.
    /// </summary>
    private uint? _magDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name=@"magDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magDefRate
    {
      get { return _magDefRate ?? default(uint); }
      set { _magDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magDefRateSpecified
    {
      // False on a new instance. Only an assignment, a true flag write or an incoming tag 20 makes
      // it true.
      get { return _magDefRate != null; }
      set
      {
        if (value == (_magDefRate == null)) {
          _magDefRate = value ? this.magDefRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagDefRate() { return magDefRateSpecified; }
    private void ResetmagDefRate() { magDefRateSpecified = false; }

    /// <summary>
    /// Tag 21, key A8 01. hitRate is unsigned. hitRateFixed further down is a separate signed field
    /// at tag 97, and the two are not linked in code.
    /// </summary>
    private uint? _hitRate;
    [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name=@"hitRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hitRate
    {
      get { return _hitRate ?? default(uint); }
      set { _hitRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool hitRateSpecified
    {
      get { return _hitRate != null; }
      set
      {
        if (value == (_hitRate == null)) {
          _hitRate = value ? this.hitRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializehitRate() { return hitRateSpecified; }
    /// <summary>
    /// Clears hitRate through the flag. Afterwards hitRate reads 0 and ShouldSerializehitRate
    /// returns false.
    /// </summary>
    private void ResethitRate() { hitRateSpecified = false; }

    /// <summary>
    /// Tag 22, key B0 01. dodgeRate likewise has no tie in code to dodgeRateFixed at tag 98.
    /// </summary>
    private uint? _dodgeRate;
    [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false, Name=@"dodgeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dodgeRate
    {
      get { return _dodgeRate ?? default(uint); }
      set { _dodgeRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool dodgeRateSpecified
    {
      get { return _dodgeRate != null; }
      set
      {
        // Setting dodgeRateSpecified to false on a field that was never set finds (_dodgeRate ==
        // null) true, which differs from false, so nothing happens.
        if (value == (_dodgeRate == null)) {
          _dodgeRate = value ? this.dodgeRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializedodgeRate() { return dodgeRateSpecified; }
    private void ResetdodgeRate() { dodgeRateSpecified = false; }

    /// <summary>
    /// Tag 23, key B8 01. excellentRate is unsigned, while excellentDefRate at tag 86 is a separate
    /// signed field.
    /// </summary>
    private uint? _excellentRate;
    [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = false, Name=@"excellentRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint excellentRate
    {
      get { return _excellentRate ?? default(uint); }
      set { _excellentRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool excellentRateSpecified
    {
      get { return _excellentRate != null; }
      set
      {
        // Setting true on an absent field: (_excellentRate == null) is true and equals the
        // request, so the field is filled with the getter's 0.
        if (value == (_excellentRate == null)) {
          _excellentRate = value ? this.excellentRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeexcellentRate() { return excellentRateSpecified; }
    private void ResetexcellentRate() { excellentRateSpecified = false; }

    /// <summary>
    /// Tag 24, key C0 01. A luckyRate of 255 is written C0 01 FF 01, four bytes.
    /// </summary>
    private uint? _luckyRate;
    [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = false, Name=@"luckyRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint luckyRate
    {
      get { return _luckyRate ?? default(uint); }
      // Writing luckyRate = 0 differs from leaving it unset: the first emits C0 01 00, the second
      // emits nothing.
      set { _luckyRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool luckyRateSpecified
    {
      get { return _luckyRate != null; }
      set
      {
        if (value == (_luckyRate == null)) {
          _luckyRate = value ? this.luckyRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeluckyRate() { return luckyRateSpecified; }
    private void ResetluckyRate() { luckyRateSpecified = false; }

    /// <summary>
    /// Tag 25, key C8 01. ignoreRate is unsigned. The signed ignoreDefRate, ignoreAttrDefPer and
    /// ignoreResist fields further down are separate numbers.
    /// </summary>
    private uint? _ignoreRate;
    [global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = false, Name=@"ignoreRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ignoreRate
    {
      get { return _ignoreRate ?? default(uint); }
      set { _ignoreRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreRateSpecified
    {
      get { return _ignoreRate != null; }
      set
      {
        if (value == (_ignoreRate == null)) {
          _ignoreRate = value ? this.ignoreRate : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Consulted before tag 25 is written, so a cleared ignoreRate adds no bytes to the output.
    /// </summary>
    private bool ShouldSerializeignoreRate() { return ignoreRateSpecified; }
    private void ResetignoreRate() { ignoreRateSpecified = false; }

    /// <summary>
    /// Tag 26, key D0 01. criticalRate has no code tie to criticalDefRate at 92 or to the critical
    /// damage fields at 93 and 94.
    /// </summary>
    private uint? _criticalRate;
    [global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = false, Name=@"criticalRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint criticalRate
    {
      get { return _criticalRate ?? default(uint); }
      set { _criticalRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool criticalRateSpecified
    {
      get { return _criticalRate != null; }
      set
      {
        if (value == (_criticalRate == null)) {
          // Re-enabling presence after a clear yields 0. The earlier value was dropped when
          // _criticalRate was nulled and is not kept anywhere.
          _criticalRate = value ? this.criticalRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializecriticalRate() { return criticalRateSpecified; }
    private void ResetcriticalRate() { criticalRateSpecified = false; }

    /// <summary>
    /// Tag 27, key D8 01. A consumeMpRate of 50 encodes as D8 01 32.
    /// </summary>
    private uint? _consumeMpRate;
    [global::ProtoBuf.ProtoMemberAttribute(27, IsRequired = false, Name=@"consumeMpRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consumeMpRate
    {
      get { return _consumeMpRate ?? default(uint); }
      set { _consumeMpRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool consumeMpRateSpecified
    {
      get { return _consumeMpRate != null; }
      set
      {
        // Only two transitions are possible here: null to 0, and a value to null. All other flag
        // writes are no-ops.
        if (value == (_consumeMpRate == null)) {
          _consumeMpRate = value ? this.consumeMpRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeconsumeMpRate() { return consumeMpRateSpecified; }
    private void ResetconsumeMpRate() { consumeMpRateSpecified = false; }

    /// <summary>
    /// Tag 28, key E0 01. resumeHp, resumeMp (29) and resumeShield (104) are independent uint
    /// fields.
    /// </summary>
    private uint? _resumeHp;
    [global::ProtoBuf.ProtoMemberAttribute(28, IsRequired = false, Name=@"resumeHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resumeHp
    {
      // Reads 0 when unset, so code that sums it with other fields treats absence as zero.
      get { return _resumeHp ?? default(uint); }
      set { _resumeHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool resumeHpSpecified
    {
      get { return _resumeHp != null; }
      set
      {
        if (value == (_resumeHp == null)) {
          _resumeHp = value ? this.resumeHp : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeresumeHp() { return resumeHpSpecified; }
    private void ResetresumeHp() { resumeHpSpecified = false; }

    /// <summary>
    /// Tag 29, key E8 01. A resumeMp of 1 takes three bytes: E8 01 01.
    /// </summary>
    private uint? _resumeMp;
    [global::ProtoBuf.ProtoMemberAttribute(29, IsRequired = false, Name=@"resumeMp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resumeMp
    {
      get { return _resumeMp ?? default(uint); }
      set { _resumeMp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool resumeMpSpecified
    {
      get { return _resumeMp != null; }
      set
      {
        if (value == (_resumeMp == null)) {
          _resumeMp = value ? this.resumeMp : (uint?)null;
        }
      }
    }
    /// <summary>
    /// The name must stay ShouldSerialize followed by the member name for the reflection lookup to
    /// find it.
    /// </summary>
    private bool ShouldSerializeresumeMp() { return resumeMpSpecified; }
    private void ResetresumeMp() { resumeMpSpecified = false; }

    /// <summary>
    /// Tag 30, key F0 01. phyAtkAdd is unsigned and cannot hold a negative; phyAtkSub at tag 32 is
    /// a separate unsigned field.
    /// </summary>
    private uint? _phyAtkAdd;
    [global::ProtoBuf.ProtoMemberAttribute(30, IsRequired = false, Name=@"phyAtkAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyAtkAdd
    {
      get { return _phyAtkAdd ?? default(uint); }
      set { _phyAtkAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyAtkAddSpecified
    {
      get { return _phyAtkAdd != null; }
      set
      {
        if (value == (_phyAtkAdd == null)) {
          // Example: with phyAtkAdd = 40, setting phyAtkAddSpecified = true finds _phyAtkAdd
          // non-null, the test fails, and 40 stays.
          _phyAtkAdd = value ? this.phyAtkAdd : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyAtkAdd() { return phyAtkAddSpecified; }
    private void ResetphyAtkAdd() { phyAtkAddSpecified = false; }

    /// <summary>
    /// Tag 31, key F8 01, the last key whose second byte is 01.
    /// </summary>
    private uint? _magAtkAdd;
    [global::ProtoBuf.ProtoMemberAttribute(31, IsRequired = false, Name=@"magAtkAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magAtkAdd
    {
      get { return _magAtkAdd ?? default(uint); }
      set { _magAtkAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magAtkAddSpecified
    {
      get { return _magAtkAdd != null; }
      set
      {
        if (value == (_magAtkAdd == null)) {
          _magAtkAdd = value ? this.magAtkAdd : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Returns true once magAtkAdd has been assigned, including an assignment of 0, so tag 31 is
    /// then always written.
    /// </summary>
    private bool ShouldSerializemagAtkAdd() { return magAtkAddSpecified; }
    private void ResetmagAtkAdd() { magAtkAddSpecified = false; }

    /// <summary>
    /// Tag 32, key 80 02. The second key byte rises every 16 tags, and 32 = 2 × 16.
    /// </summary>
    private uint? _phyAtkSub;
    [global::ProtoBuf.ProtoMemberAttribute(32, IsRequired = false, Name=@"phyAtkSub", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyAtkSub
    {
      get { return _phyAtkSub ?? default(uint); }
      set { _phyAtkSub = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyAtkSubSpecified
    {
      get { return _phyAtkSub != null; }
      set
      {
        if (value == (_phyAtkSub == null)) {
          // Clearing with false drops the stored value. There is no undo, because no copy is kept.
          _phyAtkSub = value ? this.phyAtkSub : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyAtkSub() { return phyAtkSubSpecified; }
    private void ResetphyAtkSub() { phyAtkSubSpecified = false; }

    /// <summary>
    /// Tag 33, key 88 02. A magAtkSub of 300 is written 88 02 AC 02.
    /// </summary>
    private uint? _magAtkSub;
    [global::ProtoBuf.ProtoMemberAttribute(33, IsRequired = false, Name=@"magAtkSub", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magAtkSub
    {
      get { return _magAtkSub ?? default(uint); }
      set { _magAtkSub = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magAtkSubSpecified
    {
      // Presence check for tag 33, independent of every other field's flag.
      get { return _magAtkSub != null; }
      set
      {
        if (value == (_magAtkSub == null)) {
          _magAtkSub = value ? this.magAtkSub : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagAtkSub() { return magAtkSubSpecified; }
    private void ResetmagAtkSub() { magAtkSubSpecified = false; }

    /// <summary>
    /// Tag 34, key 90 02. phyReflectRate and phyReflectPer (35) are separate values.
    /// phyReflectDefRate and phyReflectDefPer sit much later, at 110 and 111.
    /// </summary>
    private uint? _phyReflectRate;
    [global::ProtoBuf.ProtoMemberAttribute(34, IsRequired = false, Name=@"phyReflectRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyReflectRate
    {
      get { return _phyReflectRate ?? default(uint); }
      set { _phyReflectRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyReflectRateSpecified
    {
      get { return _phyReflectRate != null; }
      set
      {
        if (value == (_phyReflectRate == null)) {
          // The conditional picks 0 or null. Casting null to uint? gives both branches the same
          // nullable type, which the conditional operator needs.
          _phyReflectRate = value ? this.phyReflectRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyReflectRate() { return phyReflectRateSpecified; }
    private void ResetphyReflectRate() { phyReflectRateSpecified = false; }

    /// <summary>
    /// Tag 35, key 98 02. A phyReflectPer of 16384 is the smallest value that needs three varint
    /// bytes: 80 80 01.
    /// </summary>
    private uint? _phyReflectPer;
    [global::ProtoBuf.ProtoMemberAttribute(35, IsRequired = false, Name=@"phyReflectPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyReflectPer
    {
      get { return _phyReflectPer ?? default(uint); }
      set { _phyReflectPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyReflectPerSpecified
    {
      get { return _phyReflectPer != null; }
      set
      {
        if (value == (_phyReflectPer == null)) {
          _phyReflectPer = value ? this.phyReflectPer : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 35 while phyReflectPer is absent. After ResetphyReflectPer this returns false.
    /// </summary>
    private bool ShouldSerializephyReflectPer() { return phyReflectPerSpecified; }
    private void ResetphyReflectPer() { phyReflectPerSpecified = false; }

    /// <summary>
    /// Tag 36, key A0 02. magReflectRate matches phyReflectRate only in layout; the class does not
    /// combine them.
    /// </summary>
    private uint? _magReflectRate;
    [global::ProtoBuf.ProtoMemberAttribute(36, IsRequired = false, Name=@"magReflectRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magReflectRate
    {
      get { return _magReflectRate ?? default(uint); }
      // Any uint is accepted, and 0 marks the field present just as 1 does.
      set { _magReflectRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magReflectRateSpecified
    {
      get { return _magReflectRate != null; }
      set
      {
        if (value == (_magReflectRate == null)) {
          _magReflectRate = value ? this.magReflectRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagReflectRate() { return magReflectRateSpecified; }
    private void ResetmagReflectRate() { magReflectRateSpecified = false; }

    /// <summary>
    /// Tag 37, key A8 02. A magReflectPer of 65535 costs five bytes: A8 02 FF FF 03.
    /// </summary>
    private uint? _magReflectPer;
    [global::ProtoBuf.ProtoMemberAttribute(37, IsRequired = false, Name=@"magReflectPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magReflectPer
    {
      get { return _magReflectPer ?? default(uint); }
      set { _magReflectPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magReflectPerSpecified
    {
      get { return _magReflectPer != null; }
      set
      {
        if (value == (_magReflectPer == null)) {
          // After magReflectPerSpecified = true on a null field, magReflectPer reads 0 and
          // ShouldSerializemagReflectPer returns true.
          _magReflectPer = value ? this.magReflectPer : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagReflectPer() { return magReflectPerSpecified; }
    private void ResetmagReflectPer() { magReflectPerSpecified = false; }

    /// <summary>
    /// Tag 38, key B0 02. bloodRate and bloodPer (39) are stored separately, and neither is checked
    /// against the other.
    /// </summary>
    private uint? _bloodRate;
    [global::ProtoBuf.ProtoMemberAttribute(38, IsRequired = false, Name=@"bloodRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bloodRate
    {
      get { return _bloodRate ?? default(uint); }
      set { _bloodRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool bloodRateSpecified
    {
      get { return _bloodRate != null; }
      set
      {
        if (value == (_bloodRate == null)) {
          // Turning the flag off while bloodRate holds 7 leaves _bloodRate null, so bloodRate then
          // reads 0.
          _bloodRate = value ? this.bloodRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializebloodRate() { return bloodRateSpecified; }
    private void ResetbloodRate() { bloodRateSpecified = false; }

    /// <summary>
    /// Tag 39, key B8 02. A bloodPer of 127 encodes as B8 02 7F, three bytes.
    /// </summary>
    private uint? _bloodPer;
    [global::ProtoBuf.ProtoMemberAttribute(39, IsRequired = false, Name=@"bloodPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bloodPer
    {
      get { return _bloodPer ?? default(uint); }
      set { _bloodPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool bloodPerSpecified
    {
      get { return _bloodPer != null; }
      set
      {
        if (value == (_bloodPer == null)) {
          _bloodPer = value ? this.bloodPer : (uint?)null;
        }
      }
    }
    private bool ShouldSerializebloodPer() { return bloodPerSpecified; }
    /// <summary>
    /// Resetting touches only bloodPer. bloodRate at tag 38 keeps its value and its presence.
    /// </summary>
    private void ResetbloodPer() { bloodPerSpecified = false; }

    /// <summary>
    /// Tag 40, key C0 02. phyStrikeRate and phyStrikeAdd (41) are paired by name only and stored
    /// independently.
    /// </summary>
    private uint? _phyStrikeRate;
    [global::ProtoBuf.ProtoMemberAttribute(40, IsRequired = false, Name=@"phyStrikeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyStrikeRate
    {
      get { return _phyStrikeRate ?? default(uint); }
      set { _phyStrikeRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyStrikeRateSpecified
    {
      get { return _phyStrikeRate != null; }
      set
      {
        if (value == (_phyStrikeRate == null)) {
          // Uses the property getter rather than a literal, so on a null field this resolves to
          // default(uint), which is 0.
          _phyStrikeRate = value ? this.phyStrikeRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyStrikeRate() { return phyStrikeRateSpecified; }
    private void ResetphyStrikeRate() { phyStrikeRateSpecified = false; }

    /// <summary>
    /// Tag 41, key C8 02. A phyStrikeAdd of 2 is written C8 02 02.
    /// </summary>
    private uint? _phyStrikeAdd;
    [global::ProtoBuf.ProtoMemberAttribute(41, IsRequired = false, Name=@"phyStrikeAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyStrikeAdd
    {
      get { return _phyStrikeAdd ?? default(uint); }
      set { _phyStrikeAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyStrikeAddSpecified
    {
      // True for any stored value, from 0 up to uint.MaxValue.
      get { return _phyStrikeAdd != null; }
      set
      {
        if (value == (_phyStrikeAdd == null)) {
          _phyStrikeAdd = value ? this.phyStrikeAdd : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyStrikeAdd() { return phyStrikeAddSpecified; }
    private void ResetphyStrikeAdd() { phyStrikeAddSpecified = false; }

    /// <summary>
    /// Tag 42, key D0 02. magStrikeRate is unsigned, as is magStrikeAdd at 43.
    /// </summary>
    private uint? _magStrikeRate;
    [global::ProtoBuf.ProtoMemberAttribute(42, IsRequired = false, Name=@"magStrikeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magStrikeRate
    {
      get { return _magStrikeRate ?? default(uint); }
      set { _magStrikeRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magStrikeRateSpecified
    {
      get { return _magStrikeRate != null; }
      set
      {
        if (value == (_magStrikeRate == null)) {
          _magStrikeRate = value ? this.magStrikeRate : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Checked per field by the serializer, so leaving magStrikeRate unset costs nothing in the
    /// output.
    /// </summary>
    private bool ShouldSerializemagStrikeRate() { return magStrikeRateSpecified; }
    private void ResetmagStrikeRate() { magStrikeRateSpecified = false; }

    /// <summary>
    /// Tag 43, key D8 02. This is the last uint in the run that began at tag 3 after the float at
    /// tag 2.
    /// </summary>
    private uint? _magStrikeAdd;
    [global::ProtoBuf.ProtoMemberAttribute(43, IsRequired = false, Name=@"magStrikeAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magStrikeAdd
    {
      get { return _magStrikeAdd ?? default(uint); }
      set { _magStrikeAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magStrikeAddSpecified
    {
      get { return _magStrikeAdd != null; }
      set
      {
        if (value == (_magStrikeAdd == null)) {
          // Example: magStrikeAdd = 12, then magStrikeAddSpecified = false. magStrikeAdd now reads
          // 0 and tag 43 is omitted.
          _magStrikeAdd = value ? this.magStrikeAdd : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagStrikeAdd() { return magStrikeAddSpecified; }
    private void ResetmagStrikeAdd() { magStrikeAddSpecified = false; }

    /// <summary>
    /// Tag 44, key E0 02, and the first signed field. With TwosComplement a negative int is
    /// sign-extended to 64 bits. So moveSpeedPer = -1 is written as E0 02 followed by FF FF FF FF
    /// FF FF FF FF FF 01, twelve bytes in all. Non-negative values cost the same as a uint.
    /// </summary>
    private int? _moveSpeedPer;
    [global::ProtoBuf.ProtoMemberAttribute(44, IsRequired = false, Name=@"moveSpeedPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeedPer
    {
      // Reads 0 when absent, which cannot be told apart from an explicit 0 that sits between
      // negative and positive values; moveSpeedPerSpecified tells them apart.
      get { return _moveSpeedPer ?? default(int); }
      set { _moveSpeedPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool moveSpeedPerSpecified
    {
      get { return _moveSpeedPer != null; }
      set
      {
        if (value == (_moveSpeedPer == null)) {
          _moveSpeedPer = value ? this.moveSpeedPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializemoveSpeedPer() { return moveSpeedPerSpecified; }
    private void ResetmoveSpeedPer() { moveSpeedPerSpecified = false; }

    /// <summary>
    /// Tag 45, key E8 02, signed like moveSpeedPer. Tags 46 to 50 are not declared, and incoming
    /// data with those numbers goes to the extension object.
    /// </summary>
    private int? _moveSpeedAdd;
    [global::ProtoBuf.ProtoMemberAttribute(45, IsRequired = false, Name=@"moveSpeedAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeedAdd
    {
      get { return _moveSpeedAdd ?? default(int); }
      set { _moveSpeedAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool moveSpeedAddSpecified
    {
      get { return _moveSpeedAdd != null; }
      set
      {
        if (value == (_moveSpeedAdd == null)) {
          // The cast here is to int?, matching the signed backing field. A cleared moveSpeedAdd
          // reads 0.
          _moveSpeedAdd = value ? this.moveSpeedAdd : (int?)null;
        }
      }
    }
    private bool ShouldSerializemoveSpeedAdd() { return moveSpeedAddSpecified; }
    private void ResetmoveSpeedAdd() { moveSpeedAddSpecified = false; }

    /// <summary>
    /// Tag 51, key 98 03, unsigned. stre, dext, cons and inte (51–54) each have a Tuijian
    /// counterpart at 58–61, and the class keeps all eight independent.
    /// </summary>
    private uint? _stre;
    [global::ProtoBuf.ProtoMemberAttribute(51, IsRequired = false, Name=@"stre", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint stre
    {
      get { return _stre ?? default(uint); }
      set { _stre = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool streSpecified
    {
      get { return _stre != null; }
      set
      {
        if (value == (_stre == null)) {
          // Example: with stre never set, streSpecified = true yields 0, and the field is written
          // as 98 03 00.
          _stre = value ? this.stre : (uint?)null;
        }
      }
    }
    private bool ShouldSerializestre() { return streSpecified; }
    private void Resetstre() { streSpecified = false; }

    /// <summary>
    /// Tag 52, key A0 03. A dext of 200 is written A0 03 C8 01.
    /// </summary>
    private uint? _dext;
    [global::ProtoBuf.ProtoMemberAttribute(52, IsRequired = false, Name=@"dext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dext
    {
      get { return _dext ?? default(uint); }
      set { _dext = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool dextSpecified
    {
      get { return _dext != null; }
      set
      {
        if (value == (_dext == null)) {
          _dext = value ? this.dext : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 52 while dext is absent. A value read back as 0 from the wire still counts as
    /// present.
    /// </summary>
    private bool ShouldSerializedext() { return dextSpecified; }
    private void Resetdext() { dextSpecified = false; }

    /// <summary>
    /// Tag 53, key A8 03. cons is unsigned, so assigning from an int needs a cast, and an unchecked
    /// cast of -1 stores 4294967295.
    /// </summary>
    private uint? _cons;
    [global::ProtoBuf.ProtoMemberAttribute(53, IsRequired = false, Name=@"cons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cons
    {
      get { return _cons ?? default(uint); }
      set { _cons = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool consSpecified
    {
      get { return _cons != null; }
      set
      {
        if (value == (_cons == null)) {
          // Clearing cons with false leaves consTuijian at tag 60 untouched.
          _cons = value ? this.cons : (uint?)null;
        }
      }
    }
    private bool ShouldSerializecons() { return consSpecified; }
    private void Resetcons() { consSpecified = false; }

    /// <summary>
    /// Tag 54, key B0 03. An inte of 1000 costs four bytes: B0 03 E8 07.
    /// </summary>
    private uint? _inte;
    [global::ProtoBuf.ProtoMemberAttribute(54, IsRequired = false, Name=@"inte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint inte
    {
      // An unset inte reads 0, the same as an explicit 0; only inteSpecified separates the two.
      get { return _inte ?? default(uint); }
      set { _inte = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool inteSpecified
    {
      get { return _inte != null; }
      set
      {
        if (value == (_inte == null)) {
          _inte = value ? this.inte : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeinte() { return inteSpecified; }
    private void Resetinte() { inteSpecified = false; }

    /// <summary>
    /// Tag 55, key B8 03, signed. power = -100 takes the ten-byte negative form, twelve bytes with
    /// the key, while power = 100 takes three.
    /// </summary>
    private int? _power;
    [global::ProtoBuf.ProtoMemberAttribute(55, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int power
    {
      get { return _power ?? default(int); }
      set { _power = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerSpecified
    {
      get { return _power != null; }
      set
      {
        if (value == (_power == null)) {
          // Turning the flag on leaves power at 0, not at an earlier negative value that was
          // cleared.
          _power = value ? this.power : (int?)null;
        }
      }
    }
    private bool ShouldSerializepower() { return powerSpecified; }
    private void Resetpower() { powerSpecified = false; }

    /// <summary>
    /// Tag 56, key C0 03, unsigned and placed between two signed fields. Nothing computes it from
    /// stre, dext, cons or inte; it is stored and sent exactly as given.
    /// </summary>
    private uint? _allBasePoint;
    [global::ProtoBuf.ProtoMemberAttribute(56, IsRequired = false, Name=@"allBasePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint allBasePoint
    {
      get { return _allBasePoint ?? default(uint); }
      set { _allBasePoint = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool allBasePointSpecified
    {
      get { return _allBasePoint != null; }
      set
      {
        if (value == (_allBasePoint == null)) {
          _allBasePoint = value ? this.allBasePoint : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Returns allBasePointSpecified, so tag 56 appears only after an assignment, a true flag write
    /// or deserialization of tag 56.
    /// </summary>
    private bool ShouldSerializeallBasePoint() { return allBasePointSpecified; }
    private void ResetallBasePoint() { allBasePointSpecified = false; }

    /// <summary>
    /// Tag 57, key C8 03. It is signed, so changedHp can carry a negative number at the cost of ten
    /// value bytes, while +50 costs one value byte, 32.
    /// </summary>
    private int? _changedHp;
    [global::ProtoBuf.ProtoMemberAttribute(57, IsRequired = false, Name=@"changedHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int changedHp
    {
      get { return _changedHp ?? default(int); }
      set { _changedHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool changedHpSpecified
    {
      get { return _changedHp != null; }
      set
      {
        if (value == (_changedHp == null)) {
          // Example: changedHp = -30, then changedHpSpecified = false. The field becomes null and
          // changedHp reads 0.
          _changedHp = value ? this.changedHp : (int?)null;
        }
      }
    }
    private bool ShouldSerializechangedHp() { return changedHpSpecified; }
    private void ResetchangedHp() { changedHpSpecified = false; }

    /// <summary>
    /// Tag 58, key D0 03. streTuijian is a separate uint from stre, and setting one never changes
    /// the other.
    /// </summary>
    private uint? _streTuijian;
    [global::ProtoBuf.ProtoMemberAttribute(58, IsRequired = false, Name=@"streTuijian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint streTuijian
    {
      get { return _streTuijian ?? default(uint); }
      set { _streTuijian = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool streTuijianSpecified
    {
      get { return _streTuijian != null; }
      set
      {
        if (value == (_streTuijian == null)) {
          // Only null becomes 0 here. A stored streTuijian of 5 survives a true write unchanged.
          _streTuijian = value ? this.streTuijian : (uint?)null;
        }
      }
    }
    private bool ShouldSerializestreTuijian() { return streTuijianSpecified; }
    private void ResetstreTuijian() { streTuijianSpecified = false; }

    /// <summary>
    /// Tag 59, key D8 03. A dextTuijian of 127 is written D8 03 7F.
    /// </summary>
    private uint? _dextTuijian;
    [global::ProtoBuf.ProtoMemberAttribute(59, IsRequired = false, Name=@"dextTuijian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dextTuijian
    {
      get { return _dextTuijian ?? default(uint); }
      set { _dextTuijian = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool dextTuijianSpecified
    {
      get { return _dextTuijian != null; }
      set
      {
        if (value == (_dextTuijian == null)) {
          _dextTuijian = value ? this.dextTuijian : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Controls tag 59 independently of dext's tag 52.
    /// </summary>
    private bool ShouldSerializedextTuijian() { return dextTuijianSpecified; }
    private void ResetdextTuijian() { dextTuijianSpecified = false; }

    /// <summary>
    /// Tag 60, key E0 03. A consTuijian of 128 needs two value bytes, 80 01, so four bytes in all.
    /// </summary>
    private uint? _consTuijian;
    [global::ProtoBuf.ProtoMemberAttribute(60, IsRequired = false, Name=@"consTuijian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consTuijian
    {
      get { return _consTuijian ?? default(uint); }
      set { _consTuijian = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool consTuijianSpecified
    {
      // True exactly when _consTuijian is non-null; nothing else is consulted.
      get { return _consTuijian != null; }
      set
      {
        if (value == (_consTuijian == null)) {
          _consTuijian = value ? this.consTuijian : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeconsTuijian() { return consTuijianSpecified; }
    private void ResetconsTuijian() { consTuijianSpecified = false; }

    /// <summary>
    /// Tag 61, key E8 03, the last of the four Tuijian fields.
    /// </summary>
    private uint? _inteTuijian;
    [global::ProtoBuf.ProtoMemberAttribute(61, IsRequired = false, Name=@"inteTuijian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint inteTuijian
    {
      get { return _inteTuijian ?? default(uint); }
      set { _inteTuijian = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool inteTuijianSpecified
    {
      get { return _inteTuijian != null; }
      set
      {
        if (value == (_inteTuijian == null)) {
          _inteTuijian = value ? this.inteTuijian : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeinteTuijian() { return inteTuijianSpecified; }
    /// <summary>
    /// Clears inteTuijian only; the other three Tuijian fields keep their state.
    /// </summary>
    private void ResetinteTuijian() { inteTuijianSpecified = false; }

    /// <summary>
    /// Tag 62, key F0 03. The list is created once and the field is readonly, so callers change it
    /// with Add, Clear and the like but cannot swap in another list. Without IsPacked, each element
    /// is written with its own key and varint: [7, 300] becomes F0 03 07 F0 03 AC 02, seven bytes.
    /// An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _skillId = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// No Specified flag or ShouldSerialize method here: presence is simply whether the list has
    /// elements, and duplicates and order are kept as added.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(62, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> skillId
    {
      // Returns the live list, not a copy, so changes made through it are what gets serialized.
      // Deserializing into an instance that already holds elements appends to them, as protobuf
      // merging does for repeated fields.
      get { return _skillId; }
    }

    /// <summary>
    /// Tag 63, key F8 03, a second unpacked repeated uint list. Nothing ties its length or order to
    /// skillId, so any correspondence between their elements is up to the code that fills them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _addLevel = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(63, Name=@"addLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> addLevel
    {
      // This is also a live list. Clear it before reusing an instance to read a new message, or
      // the old elements remain ahead of the new ones.
      get { return _addLevel; }
    }

    /// <summary>
    /// Tag 64, key 80 04, signed. From here through tag 98 every scalar is int, so negative values
    /// are accepted and each one costs ten value bytes.
    /// </summary>
    private int? _controlDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(64, IsRequired = false, Name=@"controlDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int controlDefRate
    {
      get { return _controlDefRate ?? default(int); }
      set { _controlDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool controlDefRateSpecified
    {
      get { return _controlDefRate != null; }
      set
      {
        if (value == (_controlDefRate == null)) {
          // Example: with controlDefRate unset, controlDefRateSpecified = true gives 0 and the
          // output 80 04 00.
          _controlDefRate = value ? this.controlDefRate : (int?)null;
        }
      }
    }
    private bool ShouldSerializecontrolDefRate() { return controlDefRateSpecified; }
    private void ResetcontrolDefRate() { controlDefRateSpecified = false; }

    /// <summary>
    /// Tag 65, key 88 04. A controlIgnoreDefRate of 500 is written 88 04 F4 03.
    /// </summary>
    private int? _controlIgnoreDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(65, IsRequired = false, Name=@"controlIgnoreDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int controlIgnoreDefRate
    {
      get { return _controlIgnoreDefRate ?? default(int); }
      set { _controlIgnoreDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool controlIgnoreDefRateSpecified
    {
      get { return _controlIgnoreDefRate != null; }
      set
      {
        if (value == (_controlIgnoreDefRate == null)) {
          _controlIgnoreDefRate = value ? this.controlIgnoreDefRate : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 65 while unset. Any assigned value, negatives included, is written.
    /// </summary>
    private bool ShouldSerializecontrolIgnoreDefRate() { return controlIgnoreDefRateSpecified; }
    private void ResetcontrolIgnoreDefRate() { controlIgnoreDefRateSpecified = false; }

    /// <summary>
    /// Tag 66, key 90 04. The twelve fields from 66 to 77 are six Atk/Def pairs by name. The class
    /// stores each one alone and does no arithmetic across them.
    /// </summary>
    private int? _waterAttrAtkPer;
    [global::ProtoBuf.ProtoMemberAttribute(66, IsRequired = false, Name=@"waterAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int waterAttrAtkPer
    {
      get { return _waterAttrAtkPer ?? default(int); }
      set { _waterAttrAtkPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool waterAttrAtkPerSpecified
    {
      get { return _waterAttrAtkPer != null; }
      set
      {
        if (value == (_waterAttrAtkPer == null)) {
          // A true write on an absent field can only produce 0; a cleared negative value is not
          // brought back.
          _waterAttrAtkPer = value ? this.waterAttrAtkPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializewaterAttrAtkPer() { return waterAttrAtkPerSpecified; }
    private void ResetwaterAttrAtkPer() { waterAttrAtkPerSpecified = false; }

    /// <summary>
    /// Tag 67, key 98 04. waterAttrDefPer = -20 takes the ten-byte negative encoding after its key.
    /// </summary>
    private int? _waterAttrDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(67, IsRequired = false, Name=@"waterAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int waterAttrDefPer
    {
      get { return _waterAttrDefPer ?? default(int); }
      set { _waterAttrDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool waterAttrDefPerSpecified
    {
      // Presence of tag 67 is tracked apart from waterAttrAtkPer at 66.
      get { return _waterAttrDefPer != null; }
      set
      {
        if (value == (_waterAttrDefPer == null)) {
          _waterAttrDefPer = value ? this.waterAttrDefPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializewaterAttrDefPer() { return waterAttrDefPerSpecified; }
    private void ResetwaterAttrDefPer() { waterAttrDefPerSpecified = false; }

    /// <summary>
    /// Tag 68, key A0 04. A fireAttrAtkPer of 1 costs three bytes: A0 04 01.
    /// </summary>
    private int? _fireAttrAtkPer;
    [global::ProtoBuf.ProtoMemberAttribute(68, IsRequired = false, Name=@"fireAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fireAttrAtkPer
    {
      get { return _fireAttrAtkPer ?? default(int); }
      set { _fireAttrAtkPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool fireAttrAtkPerSpecified
    {
      get { return _fireAttrAtkPer != null; }
      set
      {
        if (value == (_fireAttrAtkPer == null)) {
          _fireAttrAtkPer = value ? this.fireAttrAtkPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Returns false until fireAttrAtkPer is assigned or read from an incoming tag 68.
    /// </summary>
    private bool ShouldSerializefireAttrAtkPer() { return fireAttrAtkPerSpecified; }
    private void ResetfireAttrAtkPer() { fireAttrAtkPerSpecified = false; }

    /// <summary>
    /// Tag 69, key A8 04. Any int from int.MinValue to int.MaxValue is accepted without clamping;
    /// int.MaxValue costs five value bytes.
    /// </summary>
    private int? _fireAttrDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(69, IsRequired = false, Name=@"fireAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fireAttrDefPer
    {
      get { return _fireAttrDefPer ?? default(int); }
      set { _fireAttrDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool fireAttrDefPerSpecified
    {
      get { return _fireAttrDefPer != null; }
      set
      {
        if (value == (_fireAttrDefPer == null)) {
          // Clearing fireAttrDefPer with false nulls it, and reading it afterwards gives 0.
          _fireAttrDefPer = value ? this.fireAttrDefPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializefireAttrDefPer() { return fireAttrDefPerSpecified; }
    private void ResetfireAttrDefPer() { fireAttrDefPerSpecified = false; }

    /// <summary>
    /// Tag 70, key B0 04. A wingAttrAtkPer of 250 encodes as B0 04 FA 01.
    /// </summary>
    private int? _wingAttrAtkPer;
    [global::ProtoBuf.ProtoMemberAttribute(70, IsRequired = false, Name=@"wingAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wingAttrAtkPer
    {
      get { return _wingAttrAtkPer ?? default(int); }
      set { _wingAttrAtkPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool wingAttrAtkPerSpecified
    {
      get { return _wingAttrAtkPer != null; }
      set
      {
        if (value == (_wingAttrAtkPer == null)) {
          _wingAttrAtkPer = value ? this.wingAttrAtkPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Governs tag 70 only; wingAttrDefPer at 71 has its own check.
    /// </summary>
    private bool ShouldSerializewingAttrAtkPer() { return wingAttrAtkPerSpecified; }
    private void ResetwingAttrAtkPer() { wingAttrAtkPerSpecified = false; }

    /// <summary>
    /// Tag 71, key B8 04. A stored 0 still writes B8 04 00, because presence comes from the
    /// assignment, not from the value.
    /// </summary>
    private int? _wingAttrDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(71, IsRequired = false, Name=@"wingAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wingAttrDefPer
    {
      get { return _wingAttrDefPer ?? default(int); }
      set { _wingAttrDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool wingAttrDefPerSpecified
    {
      get { return _wingAttrDefPer != null; }
      set
      {
        if (value == (_wingAttrDefPer == null)) {
          // Example: wingAttrDefPer = 15, then wingAttrDefPerSpecified = true. _wingAttrDefPer is
          // non-null, the test fails, and 15 stays.
          _wingAttrDefPer = value ? this.wingAttrDefPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializewingAttrDefPer() { return wingAttrDefPerSpecified; }
    private void ResetwingAttrDefPer() { wingAttrDefPerSpecified = false; }

    /// <summary>
    /// Tag 72, key C0 04. thunderAttrAtkPer = -1 costs twelve bytes, the same as any other negative
    /// int in this class.
    /// </summary>
    private int? _thunderAttrAtkPer;
    [global::ProtoBuf.ProtoMemberAttribute(72, IsRequired = false, Name=@"thunderAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int thunderAttrAtkPer
    {
      get { return _thunderAttrAtkPer ?? default(int); }
      set { _thunderAttrAtkPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool thunderAttrAtkPerSpecified
    {
      get { return _thunderAttrAtkPer != null; }
      set
      {
        if (value == (_thunderAttrAtkPer == null)) {
          _thunderAttrAtkPer = value ? this.thunderAttrAtkPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Omits tag 72 while _thunderAttrAtkPer is null, so an unset field adds nothing to the output.
    /// </summary>
    private bool ShouldSerializethunderAttrAtkPer() { return thunderAttrAtkPerSpecified; }
    private void ResetthunderAttrAtkPer() { thunderAttrAtkPerSpecified = false; }

    /// <summary>
    /// Tag 73, key C8 04. A thunderAttrDefPer of 64 fits in one value byte, 40.
    /// </summary>
    private int? _thunderAttrDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(73, IsRequired = false, Name=@"thunderAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int thunderAttrDefPer
    {
      get { return _thunderAttrDefPer ?? default(int); }
      set { _thunderAttrDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool thunderAttrDefPerSpecified
    {
      get { return _thunderAttrDefPer != null; }
      set
      {
        if (value == (_thunderAttrDefPer == null)) {
          // Turning presence off discards the value, and thunderAttrDefPer then reads 0.
          _thunderAttrDefPer = value ? this.thunderAttrDefPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializethunderAttrDefPer() { return thunderAttrDefPerSpecified; }
    private void ResetthunderAttrDefPer() { thunderAttrDefPerSpecified = false; }

    /// <summary>
    /// Tag 74, key D0 04. landAttrAtkPer is independent of landAttrDefPer despite the shared
    /// prefix.
    /// </summary>
    private int? _landAttrAtkPer;
    [global::ProtoBuf.ProtoMemberAttribute(74, IsRequired = false, Name=@"landAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int landAttrAtkPer
    {
      get { return _landAttrAtkPer ?? default(int); }
      set { _landAttrAtkPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool landAttrAtkPerSpecified
    {
      get { return _landAttrAtkPer != null; }
      set
      {
        if (value == (_landAttrAtkPer == null)) {
          // The int? cast keeps both branches of the conditional the same nullable type.
          _landAttrAtkPer = value ? this.landAttrAtkPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializelandAttrAtkPer() { return landAttrAtkPerSpecified; }
    private void ResetlandAttrAtkPer() { landAttrAtkPerSpecified = false; }

    /// <summary>
    /// Tag 75, key D8 04. A landAttrDefPer of 1000 is written D8 04 E8 07.
    /// </summary>
    private int? _landAttrDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(75, IsRequired = false, Name=@"landAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int landAttrDefPer
    {
      get { return _landAttrDefPer ?? default(int); }
      set { _landAttrDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool landAttrDefPerSpecified
    {
      get { return _landAttrDefPer != null; }
      set
      {
        if (value == (_landAttrDefPer == null)) {
          _landAttrDefPer = value ? this.landAttrDefPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// True only after landAttrDefPer has been given a value by any route.
    /// </summary>
    private bool ShouldSerializelandAttrDefPer() { return landAttrDefPerSpecified; }
    private void ResetlandAttrDefPer() { landAttrDefPerSpecified = false; }

    /// <summary>
    /// Tag 76, key E0 04. A darkAttrAtkPer of 3000 takes two value bytes, B8 17.
    /// </summary>
    private int? _darkAttrAtkPer;
    [global::ProtoBuf.ProtoMemberAttribute(76, IsRequired = false, Name=@"darkAttrAtkPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int darkAttrAtkPer
    {
      get { return _darkAttrAtkPer ?? default(int); }
      set { _darkAttrAtkPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool darkAttrAtkPerSpecified
    {
      // Reports presence for tag 76; a negative stored value still reports true.
      get { return _darkAttrAtkPer != null; }
      set
      {
        if (value == (_darkAttrAtkPer == null)) {
          _darkAttrAtkPer = value ? this.darkAttrAtkPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializedarkAttrAtkPer() { return darkAttrAtkPerSpecified; }
    private void ResetdarkAttrAtkPer() { darkAttrAtkPerSpecified = false; }

    /// <summary>
    /// Tag 77, key E8 04, ending the six Atk/Def pairs.
    /// </summary>
    private int? _darkAttrDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(77, IsRequired = false, Name=@"darkAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int darkAttrDefPer
    {
      get { return _darkAttrDefPer ?? default(int); }
      set { _darkAttrDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool darkAttrDefPerSpecified
    {
      get { return _darkAttrDefPer != null; }
      set
      {
        if (value == (_darkAttrDefPer == null)) {
          _darkAttrDefPer = value ? this.darkAttrDefPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 77 while unset, so a set of twelve pair fields that are all absent adds nothing to
    /// the output.
    /// </summary>
    private bool ShouldSerializedarkAttrDefPer() { return darkAttrDefPerSpecified; }
    private void ResetdarkAttrDefPer() { darkAttrDefPerSpecified = false; }

    /// <summary>
    /// Tag 78, key F0 04. ignoreAttrDefPer is a standalone signed value, not derived from the pairs
    /// before it.
    /// </summary>
    private int? _ignoreAttrDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(78, IsRequired = false, Name=@"ignoreAttrDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreAttrDefPer
    {
      get { return _ignoreAttrDefPer ?? default(int); }
      set { _ignoreAttrDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreAttrDefPerSpecified
    {
      get { return _ignoreAttrDefPer != null; }
      set
      {
        if (value == (_ignoreAttrDefPer == null)) {
          // Example: with ignoreAttrDefPer unset, setting the flag true gives 0, and setting it
          // false afterwards nulls it again.
          _ignoreAttrDefPer = value ? this.ignoreAttrDefPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializeignoreAttrDefPer() { return ignoreAttrDefPerSpecified; }
    private void ResetignoreAttrDefPer() { ignoreAttrDefPerSpecified = false; }

    /// <summary>
    /// Tag 79, key F8 04. roleAtkDamagePer, monsterAtkDamagePer, roleDefDamagePer and
    /// monsterDefDamagePer (79–82) are four separate signed fields.
    /// </summary>
    private int? _roleAtkDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(79, IsRequired = false, Name=@"roleAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleAtkDamagePer
    {
      get { return _roleAtkDamagePer ?? default(int); }
      set { _roleAtkDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleAtkDamagePerSpecified
    {
      get { return _roleAtkDamagePer != null; }
      set
      {
        if (value == (_roleAtkDamagePer == null)) {
          _roleAtkDamagePer = value ? this.roleAtkDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Returns true after roleAtkDamagePer = 0, so F8 04 00 is written.
    /// </summary>
    private bool ShouldSerializeroleAtkDamagePer() { return roleAtkDamagePerSpecified; }
    private void ResetroleAtkDamagePer() { roleAtkDamagePerSpecified = false; }

    /// <summary>
    /// Tag 80, key 80 05. The second key byte moves to 05 at 80 = 5 × 16.
    /// </summary>
    private int? _monsterAtkDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(80, IsRequired = false, Name=@"monsterAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterAtkDamagePer
    {
      get { return _monsterAtkDamagePer ?? default(int); }
      set { _monsterAtkDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterAtkDamagePerSpecified
    {
      get { return _monsterAtkDamagePer != null; }
      set
      {
        if (value == (_monsterAtkDamagePer == null)) {
          // A stored monsterAtkDamagePer of -5 survives a true flag write unchanged.
          _monsterAtkDamagePer = value ? this.monsterAtkDamagePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializemonsterAtkDamagePer() { return monsterAtkDamagePerSpecified; }
    private void ResetmonsterAtkDamagePer() { monsterAtkDamagePerSpecified = false; }

    /// <summary>
    /// Tag 81, key 88 05. A roleDefDamagePer of 100 costs three bytes: 88 05 64.
    /// </summary>
    private int? _roleDefDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(81, IsRequired = false, Name=@"roleDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleDefDamagePer
    {
      get { return _roleDefDamagePer ?? default(int); }
      set { _roleDefDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleDefDamagePerSpecified
    {
      get { return _roleDefDamagePer != null; }
      set
      {
        if (value == (_roleDefDamagePer == null)) {
          _roleDefDamagePer = value ? this.roleDefDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Leaves tag 81 out while the value is absent.
    /// </summary>
    private bool ShouldSerializeroleDefDamagePer() { return roleDefDamagePerSpecified; }
    private void ResetroleDefDamagePer() { roleDefDamagePerSpecified = false; }

    /// <summary>
    /// Tag 82, key 90 05. A negative monsterDefDamagePer costs twelve bytes with the key.
    /// </summary>
    private int? _monsterDefDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(82, IsRequired = false, Name=@"monsterDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterDefDamagePer
    {
      get { return _monsterDefDamagePer ?? default(int); }
      set { _monsterDefDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterDefDamagePerSpecified
    {
      get { return _monsterDefDamagePer != null; }
      set
      {
        if (value == (_monsterDefDamagePer == null)) {
          // Setting false on a present value nulls it; setting false on an absent value does
          // nothing.
          _monsterDefDamagePer = value ? this.monsterDefDamagePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializemonsterDefDamagePer() { return monsterDefDamagePerSpecified; }
    private void ResetmonsterDefDamagePer() { monsterDefDamagePerSpecified = false; }

    /// <summary>
    /// Tag 83, key 98 05. luckyDefRate is signed, unlike luckyRate at tag 24, and the two are not
    /// linked.
    /// </summary>
    private int? _luckyDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(83, IsRequired = false, Name=@"luckyDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int luckyDefRate
    {
      get { return _luckyDefRate ?? default(int); }
      set { _luckyDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool luckyDefRateSpecified
    {
      get { return _luckyDefRate != null; }
      set
      {
        if (value == (_luckyDefRate == null)) {
          // Turning the flag on for an absent luckyDefRate leaves it at 0.
          _luckyDefRate = value ? this.luckyDefRate : (int?)null;
        }
      }
    }
    private bool ShouldSerializeluckyDefRate() { return luckyDefRateSpecified; }
    private void ResetluckyDefRate() { luckyDefRateSpecified = false; }

    /// <summary>
    /// Tag 84, key A0 05. A luckyAtkDamagePer of 20 encodes as A0 05 14.
    /// </summary>
    private int? _luckyAtkDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(84, IsRequired = false, Name=@"luckyAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int luckyAtkDamagePer
    {
      get { return _luckyAtkDamagePer ?? default(int); }
      set { _luckyAtkDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool luckyAtkDamagePerSpecified
    {
      get { return _luckyAtkDamagePer != null; }
      set
      {
        if (value == (_luckyAtkDamagePer == null)) {
          _luckyAtkDamagePer = value ? this.luckyAtkDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Checked before tag 84 is written; an unset field is skipped.
    /// </summary>
    private bool ShouldSerializeluckyAtkDamagePer() { return luckyAtkDamagePerSpecified; }
    private void ResetluckyAtkDamagePer() { luckyAtkDamagePerSpecified = false; }

    /// <summary>
    /// Tag 85, key A8 05, the last of the lucky trio at 83–85.
    /// </summary>
    private int? _luckyDefDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(85, IsRequired = false, Name=@"luckyDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int luckyDefDamagePer
    {
      get { return _luckyDefDamagePer ?? default(int); }
      set { _luckyDefDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool luckyDefDamagePerSpecified
    {
      // A presence flag only; luckyDefDamagePer itself reads 0 whenever this is false.
      get { return _luckyDefDamagePer != null; }
      set
      {
        if (value == (_luckyDefDamagePer == null)) {
          _luckyDefDamagePer = value ? this.luckyDefDamagePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializeluckyDefDamagePer() { return luckyDefDamagePerSpecified; }
    private void ResetluckyDefDamagePer() { luckyDefDamagePerSpecified = false; }

    /// <summary>
    /// Tag 86, key B0 05. excellentDefRate, excellentAtkDamagePer and excellentDefDamagePer (86–88)
    /// follow the same trio layout as 83–85.
    /// </summary>
    private int? _excellentDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(86, IsRequired = false, Name=@"excellentDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int excellentDefRate
    {
      get { return _excellentDefRate ?? default(int); }
      set { _excellentDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool excellentDefRateSpecified
    {
      get { return _excellentDefRate != null; }
      set
      {
        if (value == (_excellentDefRate == null)) {
          // Example: excellentDefRate = -7, then excellentDefRateSpecified = false, leaves the
          // field null.
          _excellentDefRate = value ? this.excellentDefRate : (int?)null;
        }
      }
    }
    private bool ShouldSerializeexcellentDefRate() { return excellentDefRateSpecified; }
    private void ResetexcellentDefRate() { excellentDefRateSpecified = false; }

    /// <summary>
    /// Tag 87, key B8 05. A value of 5000 encodes as B8 05 88 27.
    /// </summary>
    private int? _excellentAtkDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(87, IsRequired = false, Name=@"excellentAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int excellentAtkDamagePer
    {
      get { return _excellentAtkDamagePer ?? default(int); }
      set { _excellentAtkDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool excellentAtkDamagePerSpecified
    {
      get { return _excellentAtkDamagePer != null; }
      set
      {
        if (value == (_excellentAtkDamagePer == null)) {
          _excellentAtkDamagePer = value ? this.excellentAtkDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Tag 87 is written whenever excellentAtkDamagePer has been set, whatever its value.
    /// </summary>
    private bool ShouldSerializeexcellentAtkDamagePer() { return excellentAtkDamagePerSpecified; }
    private void ResetexcellentAtkDamagePer() { excellentAtkDamagePerSpecified = false; }

    /// <summary>
    /// Tag 88, key C0 05. An excellentDefDamagePer of int.MinValue is accepted and, like every
    /// negative here, takes ten value bytes.
    /// </summary>
    private int? _excellentDefDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(88, IsRequired = false, Name=@"excellentDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int excellentDefDamagePer
    {
      get { return _excellentDefDamagePer ?? default(int); }
      set { _excellentDefDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool excellentDefDamagePerSpecified
    {
      get { return _excellentDefDamagePer != null; }
      set
      {
        if (value == (_excellentDefDamagePer == null)) {
          _excellentDefDamagePer = value ? this.excellentDefDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 88 while unset; reading the property meanwhile gives 0.
    /// </summary>
    private bool ShouldSerializeexcellentDefDamagePer() { return excellentDefDamagePerSpecified; }
    private void ResetexcellentDefDamagePer() { excellentDefDamagePerSpecified = false; }

    /// <summary>
    /// Tag 89, key C8 05. ignoreDefRate, ignoreAtkDamagePer and ignoreDefDamagePer (89–91) form a
    /// third trio.
    /// </summary>
    private int? _ignoreDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(89, IsRequired = false, Name=@"ignoreDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreDefRate
    {
      get { return _ignoreDefRate ?? default(int); }
      set { _ignoreDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreDefRateSpecified
    {
      get { return _ignoreDefRate != null; }
      set
      {
        if (value == (_ignoreDefRate == null)) {
          // Null becomes 0 and a stored value becomes null; no other outcome is possible.
          _ignoreDefRate = value ? this.ignoreDefRate : (int?)null;
        }
      }
    }
    private bool ShouldSerializeignoreDefRate() { return ignoreDefRateSpecified; }
    private void ResetignoreDefRate() { ignoreDefRateSpecified = false; }

    /// <summary>
    /// Tag 90, key D0 05. ignoreAtkDamagePer = 90 is written D0 05 5A.
    /// </summary>
    private int? _ignoreAtkDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(90, IsRequired = false, Name=@"ignoreAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreAtkDamagePer
    {
      get { return _ignoreAtkDamagePer ?? default(int); }
      set { _ignoreAtkDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreAtkDamagePerSpecified
    {
      get { return _ignoreAtkDamagePer != null; }
      set
      {
        if (value == (_ignoreAtkDamagePer == null)) {
          _ignoreAtkDamagePer = value ? this.ignoreAtkDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Returns false on a fresh instance, so tag 90 stays absent until the field is set.
    /// </summary>
    private bool ShouldSerializeignoreAtkDamagePer() { return ignoreAtkDamagePerSpecified; }
    private void ResetignoreAtkDamagePer() { ignoreAtkDamagePerSpecified = false; }

    /// <summary>
    /// Tag 91, key D8 05. It is signed, so a negative value costs ten value bytes.
    /// </summary>
    private int? _ignoreDefDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(91, IsRequired = false, Name=@"ignoreDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreDefDamagePer
    {
      get { return _ignoreDefDamagePer ?? default(int); }
      set { _ignoreDefDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreDefDamagePerSpecified
    {
      get { return _ignoreDefDamagePer != null; }
      set
      {
        if (value == (_ignoreDefDamagePer == null)) {
          // Example: ignoreDefDamagePer = 3, then the flag set false, then true. The final value
          // is 0, not 3.
          _ignoreDefDamagePer = value ? this.ignoreDefDamagePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializeignoreDefDamagePer() { return ignoreDefDamagePerSpecified; }
    private void ResetignoreDefDamagePer() { ignoreDefDamagePerSpecified = false; }

    /// <summary>
    /// Tag 92, key E0 05. criticalDefRate, criticalAtkDamagePer and criticalDefDamagePer (92–94)
    /// are the fourth trio.
    /// </summary>
    private int? _criticalDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(92, IsRequired = false, Name=@"criticalDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int criticalDefRate
    {
      get { return _criticalDefRate ?? default(int); }
      set { _criticalDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool criticalDefRateSpecified
    {
      get { return _criticalDefRate != null; }
      set
      {
        if (value == (_criticalDefRate == null)) {
          // Turning the flag on for an absent criticalDefRate stores 0.
          _criticalDefRate = value ? this.criticalDefRate : (int?)null;
        }
      }
    }
    private bool ShouldSerializecriticalDefRate() { return criticalDefRateSpecified; }
    private void ResetcriticalDefRate() { criticalDefRateSpecified = false; }

    /// <summary>
    /// Tag 93, key E8 05. A criticalAtkDamagePer of 150 is written E8 05 96 01.
    /// </summary>
    private int? _criticalAtkDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(93, IsRequired = false, Name=@"criticalAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int criticalAtkDamagePer
    {
      get { return _criticalAtkDamagePer ?? default(int); }
      set { _criticalAtkDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool criticalAtkDamagePerSpecified
    {
      get { return _criticalAtkDamagePer != null; }
      set
      {
        if (value == (_criticalAtkDamagePer == null)) {
          _criticalAtkDamagePer = value ? this.criticalAtkDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Tag 93 is written only while this returns true.
    /// </summary>
    private bool ShouldSerializecriticalAtkDamagePer() { return criticalAtkDamagePerSpecified; }
    private void ResetcriticalAtkDamagePer() { criticalAtkDamagePerSpecified = false; }

    /// <summary>
    /// Tag 94, key F0 05, closing the fourth trio.
    /// </summary>
    private int? _criticalDefDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(94, IsRequired = false, Name=@"criticalDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int criticalDefDamagePer
    {
      get { return _criticalDefDamagePer ?? default(int); }
      set { _criticalDefDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool criticalDefDamagePerSpecified
    {
      get { return _criticalDefDamagePer != null; }
      set
      {
        if (value == (_criticalDefDamagePer == null)) {
          // Clearing discards the value, and there is no saved copy to restore.
          _criticalDefDamagePer = value ? this.criticalDefDamagePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializecriticalDefDamagePer() { return criticalDefDamagePerSpecified; }
    private void ResetcriticalDefDamagePer() { criticalDefDamagePerSpecified = false; }

    /// <summary>
    /// Tag 95, key F8 05. doubleCoinLootPer and doubleItemLootPer (96) are separate signed values.
    /// </summary>
    private int? _doubleCoinLootPer;
    [global::ProtoBuf.ProtoMemberAttribute(95, IsRequired = false, Name=@"doubleCoinLootPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int doubleCoinLootPer
    {
      get { return _doubleCoinLootPer ?? default(int); }
      set { _doubleCoinLootPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool doubleCoinLootPerSpecified
    {
      get { return _doubleCoinLootPer != null; }
      set
      {
        if (value == (_doubleCoinLootPer == null)) {
          _doubleCoinLootPer = value ? this.doubleCoinLootPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 95 while unset; assigning 0 still makes it write F8 05 00.
    /// </summary>
    private bool ShouldSerializedoubleCoinLootPer() { return doubleCoinLootPerSpecified; }
    private void ResetdoubleCoinLootPer() { doubleCoinLootPerSpecified = false; }

    /// <summary>
    /// Tag 96, key 80 06. A doubleItemLootPer of 10 costs three bytes: 80 06 0A.
    /// </summary>
    private int? _doubleItemLootPer;
    [global::ProtoBuf.ProtoMemberAttribute(96, IsRequired = false, Name=@"doubleItemLootPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int doubleItemLootPer
    {
      get { return _doubleItemLootPer ?? default(int); }
      set { _doubleItemLootPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool doubleItemLootPerSpecified
    {
      // Presence check for tag 96 only.
      get { return _doubleItemLootPer != null; }
      set
      {
        if (value == (_doubleItemLootPer == null)) {
          _doubleItemLootPer = value ? this.doubleItemLootPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializedoubleItemLootPer() { return doubleItemLootPerSpecified; }
    private void ResetdoubleItemLootPer() { doubleItemLootPerSpecified = false; }

    /// <summary>
    /// Tag 97, key 88 06. It is signed, unlike hitRate at tag 21, and the class does not combine
    /// the two.
    /// </summary>
    private int? _hitRateFixed;
    [global::ProtoBuf.ProtoMemberAttribute(97, IsRequired = false, Name=@"hitRateFixed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hitRateFixed
    {
      get { return _hitRateFixed ?? default(int); }
      set { _hitRateFixed = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool hitRateFixedSpecified
    {
      get { return _hitRateFixed != null; }
      set
      {
        if (value == (_hitRateFixed == null)) {
          // Example: with hitRateFixed unset, setting the flag true gives 0 and the output 88 06
          // 00.
          _hitRateFixed = value ? this.hitRateFixed : (int?)null;
        }
      }
    }
    private bool ShouldSerializehitRateFixed() { return hitRateFixedSpecified; }
    private void ResethitRateFixed() { hitRateFixedSpecified = false; }

    /// <summary>
    /// Tag 98, key 90 06, the last field of the all-signed run that began at 64.
    /// </summary>
    private int? _dodgeRateFixed;
    [global::ProtoBuf.ProtoMemberAttribute(98, IsRequired = false, Name=@"dodgeRateFixed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodgeRateFixed
    {
      get { return _dodgeRateFixed ?? default(int); }
      set { _dodgeRateFixed = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool dodgeRateFixedSpecified
    {
      get { return _dodgeRateFixed != null; }
      set
      {
        if (value == (_dodgeRateFixed == null)) {
          _dodgeRateFixed = value ? this.dodgeRateFixed : (int?)null;
        }
      }
    }
    /// <summary>
    /// Omitted while dodgeRateFixed is absent.
    /// </summary>
    private bool ShouldSerializedodgeRateFixed() { return dodgeRateFixedSpecified; }
    private void ResetdodgeRateFixed() { dodgeRateFixedSpecified = false; }

    /// <summary>
    /// Tag 99, key 98 06, unsigned again. maxShield and curShield (100) are separate, and nothing
    /// keeps curShield at or below maxShield.
    /// </summary>
    private uint? _maxShield;
    [global::ProtoBuf.ProtoMemberAttribute(99, IsRequired = false, Name=@"maxShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxShield
    {
      get { return _maxShield ?? default(uint); }
      set { _maxShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxShieldSpecified
    {
      get { return _maxShield != null; }
      set
      {
        if (value == (_maxShield == null)) {
          // Example: maxShield = 2000, then maxShieldSpecified = false, then true. maxShield ends
          // at 0.
          _maxShield = value ? this.maxShield : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemaxShield() { return maxShieldSpecified; }
    private void ResetmaxShield() { maxShieldSpecified = false; }

    /// <summary>
    /// Tag 100, key A0 06. A curShield of 2000 is written A0 06 D0 0F.
    /// </summary>
    private uint? _curShield;
    [global::ProtoBuf.ProtoMemberAttribute(100, IsRequired = false, Name=@"curShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curShield
    {
      get { return _curShield ?? default(uint); }
      set { _curShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curShieldSpecified
    {
      get { return _curShield != null; }
      set
      {
        if (value == (_curShield == null)) {
          _curShield = value ? this.curShield : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Tag 100 is skipped while curShield is unset.
    /// </summary>
    private bool ShouldSerializecurShield() { return curShieldSpecified; }
    private void ResetcurShield() { curShieldSpecified = false; }

    /// <summary>
    /// Tag 101, key A8 06, unsigned. A shieldAbsorbRate of 100 costs A8 06 64.
    /// </summary>
    private uint? _shieldAbsorbRate;
    [global::ProtoBuf.ProtoMemberAttribute(101, IsRequired = false, Name=@"shieldAbsorbRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shieldAbsorbRate
    {
      get { return _shieldAbsorbRate ?? default(uint); }
      set { _shieldAbsorbRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool shieldAbsorbRateSpecified
    {
      get { return _shieldAbsorbRate != null; }
      set
      {
        if (value == (_shieldAbsorbRate == null)) {
          // Turning the flag on for a null shieldAbsorbRate yields 0, not any earlier value.
          _shieldAbsorbRate = value ? this.shieldAbsorbRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeshieldAbsorbRate() { return shieldAbsorbRateSpecified; }
    private void ResetshieldAbsorbRate() { shieldAbsorbRateSpecified = false; }

    /// <summary>
    /// Tag 102, key B0 06. ignoreShieldRate and ignoreShieldDefRate (103) are separate unsigned
    /// values.
    /// </summary>
    private uint? _ignoreShieldRate;
    [global::ProtoBuf.ProtoMemberAttribute(102, IsRequired = false, Name=@"ignoreShieldRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ignoreShieldRate
    {
      get { return _ignoreShieldRate ?? default(uint); }
      set { _ignoreShieldRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreShieldRateSpecified
    {
      // True exactly when _ignoreShieldRate is non-null.
      get { return _ignoreShieldRate != null; }
      set
      {
        if (value == (_ignoreShieldRate == null)) {
          _ignoreShieldRate = value ? this.ignoreShieldRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeignoreShieldRate() { return ignoreShieldRateSpecified; }
    private void ResetignoreShieldRate() { ignoreShieldRateSpecified = false; }

    /// <summary>
    /// Tag 103, key B8 06. A value of 300 is written B8 06 AC 02.
    /// </summary>
    private uint? _ignoreShieldDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(103, IsRequired = false, Name=@"ignoreShieldDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ignoreShieldDefRate
    {
      get { return _ignoreShieldDefRate ?? default(uint); }
      set { _ignoreShieldDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreShieldDefRateSpecified
    {
      get { return _ignoreShieldDefRate != null; }
      set
      {
        if (value == (_ignoreShieldDefRate == null)) {
          _ignoreShieldDefRate = value ? this.ignoreShieldDefRate : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Governs tag 103 alone.
    /// </summary>
    private bool ShouldSerializeignoreShieldDefRate() { return ignoreShieldDefRateSpecified; }
    private void ResetignoreShieldDefRate() { ignoreShieldDefRateSpecified = false; }

    /// <summary>
    /// Tag 104, key C0 06, the last unsigned field before the signed run at 105–109.
    /// </summary>
    private uint? _resumeShield;
    [global::ProtoBuf.ProtoMemberAttribute(104, IsRequired = false, Name=@"resumeShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resumeShield
    {
      get { return _resumeShield ?? default(uint); }
      set { _resumeShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool resumeShieldSpecified
    {
      get { return _resumeShield != null; }
      set
      {
        if (value == (_resumeShield == null)) {
          // Clearing resumeShield nulls it; resumeHp and resumeMp are unaffected.
          _resumeShield = value ? this.resumeShield : (uint?)null;
        }
      }
    }
    private bool ShouldSerializeresumeShield() { return resumeShieldSpecified; }
    private void ResetresumeShield() { resumeShieldSpecified = false; }

    /// <summary>
    /// Tag 105, key C8 06, signed. killMonsterExpPer = -10 uses the ten-byte negative form.
    /// </summary>
    private int? _killMonsterExpPer;
    [global::ProtoBuf.ProtoMemberAttribute(105, IsRequired = false, Name=@"killMonsterExpPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killMonsterExpPer
    {
      get { return _killMonsterExpPer ?? default(int); }
      set { _killMonsterExpPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killMonsterExpPerSpecified
    {
      get { return _killMonsterExpPer != null; }
      set
      {
        if (value == (_killMonsterExpPer == null)) {
          _killMonsterExpPer = value ? this.killMonsterExpPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Tag 105 appears only after killMonsterExpPer has a value.
    /// </summary>
    private bool ShouldSerializekillMonsterExpPer() { return killMonsterExpPerSpecified; }
    private void ResetkillMonsterExpPer() { killMonsterExpPerSpecified = false; }

    /// <summary>
    /// Tag 106, key D0 06. A horseExpPromotePer of 50 is written D0 06 32.
    /// </summary>
    private int? _horseExpPromotePer;
    [global::ProtoBuf.ProtoMemberAttribute(106, IsRequired = false, Name=@"horseExpPromotePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horseExpPromotePer
    {
      get { return _horseExpPromotePer ?? default(int); }
      set { _horseExpPromotePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool horseExpPromotePerSpecified
    {
      get { return _horseExpPromotePer != null; }
      set
      {
        if (value == (_horseExpPromotePer == null)) {
          // Example: with the value at 50, setting the flag false nulls the field, and the
          // property reads 0.
          _horseExpPromotePer = value ? this.horseExpPromotePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializehorseExpPromotePer() { return horseExpPromotePerSpecified; }
    private void ResethorseExpPromotePer() { horseExpPromotePerSpecified = false; }

    /// <summary>
    /// Tag 107, key D8 06, signed and independent of horseExpPromotePer.
    /// </summary>
    private int? _petExpPromotePer;
    [global::ProtoBuf.ProtoMemberAttribute(107, IsRequired = false, Name=@"petExpPromotePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int petExpPromotePer
    {
      get { return _petExpPromotePer ?? default(int); }
      set { _petExpPromotePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool petExpPromotePerSpecified
    {
      // Presence of tag 107 only.
      get { return _petExpPromotePer != null; }
      set
      {
        if (value == (_petExpPromotePer == null)) {
          _petExpPromotePer = value ? this.petExpPromotePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializepetExpPromotePer() { return petExpPromotePerSpecified; }
    private void ResetpetExpPromotePer() { petExpPromotePerSpecified = false; }

    /// <summary>
    /// Tag 108, key E0 06. bossAtkDmgPer and normalEliteAtkDmgPer (109) are separate signed fields.
    /// </summary>
    private int? _bossAtkDmgPer;
    [global::ProtoBuf.ProtoMemberAttribute(108, IsRequired = false, Name=@"bossAtkDmgPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bossAtkDmgPer
    {
      get { return _bossAtkDmgPer ?? default(int); }
      set { _bossAtkDmgPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool bossAtkDmgPerSpecified
    {
      get { return _bossAtkDmgPer != null; }
      set
      {
        if (value == (_bossAtkDmgPer == null)) {
          _bossAtkDmgPer = value ? this.bossAtkDmgPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 108 while unset.
    /// </summary>
    private bool ShouldSerializebossAtkDmgPer() { return bossAtkDmgPerSpecified; }
    private void ResetbossAtkDmgPer() { bossAtkDmgPerSpecified = false; }

    /// <summary>
    /// Tag 109, key E8 06, closing the signed run at 105–109.
    /// </summary>
    private int? _normalEliteAtkDmgPer;
    [global::ProtoBuf.ProtoMemberAttribute(109, IsRequired = false, Name=@"normalEliteAtkDmgPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normalEliteAtkDmgPer
    {
      get { return _normalEliteAtkDmgPer ?? default(int); }
      set { _normalEliteAtkDmgPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool normalEliteAtkDmgPerSpecified
    {
      get { return _normalEliteAtkDmgPer != null; }
      set
      {
        if (value == (_normalEliteAtkDmgPer == null)) {
          // Turning the flag on for a null field gives 0.
          _normalEliteAtkDmgPer = value ? this.normalEliteAtkDmgPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializenormalEliteAtkDmgPer() { return normalEliteAtkDmgPerSpecified; }
    private void ResetnormalEliteAtkDmgPer() { normalEliteAtkDmgPerSpecified = false; }

    /// <summary>
    /// Tag 110, key F0 06, unsigned. phyReflectDefRate and phyReflectDefPer (111) are kept apart
    /// from phyReflectRate and phyReflectPer at 34–35.
    /// </summary>
    private uint? _phyReflectDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(110, IsRequired = false, Name=@"phyReflectDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyReflectDefRate
    {
      get { return _phyReflectDefRate ?? default(uint); }
      set { _phyReflectDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyReflectDefRateSpecified
    {
      get { return _phyReflectDefRate != null; }
      set
      {
        if (value == (_phyReflectDefRate == null)) {
          _phyReflectDefRate = value ? this.phyReflectDefRate : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Tag 110 is written only while a value is present.
    /// </summary>
    private bool ShouldSerializephyReflectDefRate() { return phyReflectDefRateSpecified; }
    private void ResetphyReflectDefRate() { phyReflectDefRateSpecified = false; }

    /// <summary>
    /// Tag 111, key F8 06. A value of 128 needs two value bytes, 80 01.
    /// </summary>
    private uint? _phyReflectDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(111, IsRequired = false, Name=@"phyReflectDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint phyReflectDefPer
    {
      get { return _phyReflectDefPer ?? default(uint); }
      set { _phyReflectDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool phyReflectDefPerSpecified
    {
      get { return _phyReflectDefPer != null; }
      set
      {
        if (value == (_phyReflectDefPer == null)) {
          // Clearing nulls _phyReflectDefPer, and a later true write stores 0.
          _phyReflectDefPer = value ? this.phyReflectDefPer : (uint?)null;
        }
      }
    }
    private bool ShouldSerializephyReflectDefPer() { return phyReflectDefPerSpecified; }
    private void ResetphyReflectDefPer() { phyReflectDefPerSpecified = false; }

    /// <summary>
    /// Tag 112, key 80 07. magReflectDefRate is unsigned and independent of magReflectRate at 36.
    /// </summary>
    private uint? _magReflectDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(112, IsRequired = false, Name=@"magReflectDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magReflectDefRate
    {
      get { return _magReflectDefRate ?? default(uint); }
      set { _magReflectDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magReflectDefRateSpecified
    {
      // Reports presence for tag 112.
      get { return _magReflectDefRate != null; }
      set
      {
        if (value == (_magReflectDefRate == null)) {
          _magReflectDefRate = value ? this.magReflectDefRate : (uint?)null;
        }
      }
    }
    private bool ShouldSerializemagReflectDefRate() { return magReflectDefRateSpecified; }
    private void ResetmagReflectDefRate() { magReflectDefRateSpecified = false; }

    /// <summary>
    /// Tag 113, key 88 07, the last unsigned scalar; every field from 114 to 135 is int.
    /// </summary>
    private uint? _magReflectDefPer;
    [global::ProtoBuf.ProtoMemberAttribute(113, IsRequired = false, Name=@"magReflectDefPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint magReflectDefPer
    {
      get { return _magReflectDefPer ?? default(uint); }
      set { _magReflectDefPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool magReflectDefPerSpecified
    {
      get { return _magReflectDefPer != null; }
      set
      {
        if (value == (_magReflectDefPer == null)) {
          _magReflectDefPer = value ? this.magReflectDefPer : (uint?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 113 while unset.
    /// </summary>
    private bool ShouldSerializemagReflectDefPer() { return magReflectDefPerSpecified; }
    private void ResetmagReflectDefPer() { magReflectDefPerSpecified = false; }

    /// <summary>
    /// Tag 114, key 90 07. holyAtk and holyDef (115) are signed; holyAtk = 400 is written 90 07 90
    /// 03.
    /// </summary>
    private int? _holyAtk;
    [global::ProtoBuf.ProtoMemberAttribute(114, IsRequired = false, Name=@"holyAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int holyAtk
    {
      get { return _holyAtk ?? default(int); }
      set { _holyAtk = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool holyAtkSpecified
    {
      get { return _holyAtk != null; }
      set
      {
        if (value == (_holyAtk == null)) {
          // Example: holyAtk = -3, then the flag set true: the value stays -3.
          _holyAtk = value ? this.holyAtk : (int?)null;
        }
      }
    }
    private bool ShouldSerializeholyAtk() { return holyAtkSpecified; }
    private void ResetholyAtk() { holyAtkSpecified = false; }

    /// <summary>
    /// Tag 115, key 98 07. A negative holyDef costs twelve bytes with the key.
    /// </summary>
    private int? _holyDef;
    [global::ProtoBuf.ProtoMemberAttribute(115, IsRequired = false, Name=@"holyDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int holyDef
    {
      get { return _holyDef ?? default(int); }
      set { _holyDef = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool holyDefSpecified
    {
      get { return _holyDef != null; }
      set
      {
        if (value == (_holyDef == null)) {
          _holyDef = value ? this.holyDef : (int?)null;
        }
      }
    }
    /// <summary>
    /// Tag 115 is left out while holyDef is unset.
    /// </summary>
    private bool ShouldSerializeholyDef() { return holyDefSpecified; }
    private void ResetholyDef() { holyDefSpecified = false; }

    /// <summary>
    /// Tag 116, key A0 07. holyAtkDmgPer and holyDefDmgPer (117) are separate from holyAtk and
    /// holyDef.
    /// </summary>
    private int? _holyAtkDmgPer;
    [global::ProtoBuf.ProtoMemberAttribute(116, IsRequired = false, Name=@"holyAtkDmgPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int holyAtkDmgPer
    {
      get { return _holyAtkDmgPer ?? default(int); }
      set { _holyAtkDmgPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool holyAtkDmgPerSpecified
    {
      get { return _holyAtkDmgPer != null; }
      set
      {
        if (value == (_holyAtkDmgPer == null)) {
          // Turning the flag on for an absent value stores 0.
          _holyAtkDmgPer = value ? this.holyAtkDmgPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializeholyAtkDmgPer() { return holyAtkDmgPerSpecified; }
    private void ResetholyAtkDmgPer() { holyAtkDmgPerSpecified = false; }

    /// <summary>
    /// Tag 117, key A8 07. A holyDefDmgPer of 1 is written A8 07 01.
    /// </summary>
    private int? _holyDefDmgPer;
    [global::ProtoBuf.ProtoMemberAttribute(117, IsRequired = false, Name=@"holyDefDmgPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int holyDefDmgPer
    {
      get { return _holyDefDmgPer ?? default(int); }
      set { _holyDefDmgPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool holyDefDmgPerSpecified
    {
      // Presence check for tag 117.
      get { return _holyDefDmgPer != null; }
      set
      {
        if (value == (_holyDefDmgPer == null)) {
          _holyDefDmgPer = value ? this.holyDefDmgPer : (int?)null;
        }
      }
    }
    private bool ShouldSerializeholyDefDmgPer() { return holyDefDmgPerSpecified; }
    private void ResetholyDefDmgPer() { holyDefDmgPerSpecified = false; }

    /// <summary>
    /// Tag 118, key B0 07. maxRage and curRage (120) are separate signed fields with
    /// transformTimePer between them, and nothing keeps curRage within maxRage.
    /// </summary>
    private int? _maxRage;
    [global::ProtoBuf.ProtoMemberAttribute(118, IsRequired = false, Name=@"maxRage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxRage
    {
      get { return _maxRage ?? default(int); }
      set { _maxRage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxRageSpecified
    {
      get { return _maxRage != null; }
      set
      {
        if (value == (_maxRage == null)) {
          // Example: maxRage = 100, then the flag set false: the field is null and maxRage reads
          // 0.
          _maxRage = value ? this.maxRage : (int?)null;
        }
      }
    }
    private bool ShouldSerializemaxRage() { return maxRageSpecified; }
    private void ResetmaxRage() { maxRageSpecified = false; }

    /// <summary>
    /// Tag 119, key B8 07. A transformTimePer of 1000 encodes as B8 07 E8 07.
    /// </summary>
    private int? _transformTimePer;
    [global::ProtoBuf.ProtoMemberAttribute(119, IsRequired = false, Name=@"transformTimePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int transformTimePer
    {
      get { return _transformTimePer ?? default(int); }
      set { _transformTimePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool transformTimePerSpecified
    {
      get { return _transformTimePer != null; }
      set
      {
        if (value == (_transformTimePer == null)) {
          _transformTimePer = value ? this.transformTimePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 119 while unset.
    /// </summary>
    private bool ShouldSerializetransformTimePer() { return transformTimePerSpecified; }
    private void ResettransformTimePer() { transformTimePerSpecified = false; }

    /// <summary>
    /// Tag 120, key C0 07. curRage is signed, so a negative value is stored as given.
    /// </summary>
    private int? _curRage;
    [global::ProtoBuf.ProtoMemberAttribute(120, IsRequired = false, Name=@"curRage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curRage
    {
      get { return _curRage ?? default(int); }
      set { _curRage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curRageSpecified
    {
      get { return _curRage != null; }
      set
      {
        if (value == (_curRage == null)) {
          // Turning the flag on for a null curRage yields 0.
          _curRage = value ? this.curRage : (int?)null;
        }
      }
    }
    private bool ShouldSerializecurRage() { return curRageSpecified; }
    private void ResetcurRage() { curRageSpecified = false; }

    /// <summary>
    /// Tag 121, key C8 07. transformRagePer is independent of the rage fields at 118 and 120.
    /// </summary>
    private int? _transformRagePer;
    [global::ProtoBuf.ProtoMemberAttribute(121, IsRequired = false, Name=@"transformRagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int transformRagePer
    {
      get { return _transformRagePer ?? default(int); }
      set { _transformRagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool transformRagePerSpecified
    {
      get { return _transformRagePer != null; }
      set
      {
        if (value == (_transformRagePer == null)) {
          _transformRagePer = value ? this.transformRagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Written only while present.
    /// </summary>
    private bool ShouldSerializetransformRagePer() { return transformRagePerSpecified; }
    private void ResettransformRagePer() { transformRagePerSpecified = false; }

    /// <summary>
    /// Tag 122, key D0 07. Tags 122–129 are four pairs, each a plain value followed by a Per value;
    /// the class computes nothing from them.
    /// </summary>
    private int? _killMonsterResumeHp;
    [global::ProtoBuf.ProtoMemberAttribute(122, IsRequired = false, Name=@"killMonsterResumeHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killMonsterResumeHp
    {
      get { return _killMonsterResumeHp ?? default(int); }
      set { _killMonsterResumeHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killMonsterResumeHpSpecified
    {
      get { return _killMonsterResumeHp != null; }
      set
      {
        if (value == (_killMonsterResumeHp == null)) {
          // Example: killMonsterResumeHp = 25, then the flag set true: the value is unchanged.
          _killMonsterResumeHp = value ? this.killMonsterResumeHp : (int?)null;
        }
      }
    }
    private bool ShouldSerializekillMonsterResumeHp() { return killMonsterResumeHpSpecified; }
    private void ResetkillMonsterResumeHp() { killMonsterResumeHpSpecified = false; }

    /// <summary>
    /// Tag 123, key D8 07. killMonsterResumeHpPer = 5 costs three bytes: D8 07 05.
    /// </summary>
    private int? _killMonsterResumeHpPer;
    [global::ProtoBuf.ProtoMemberAttribute(123, IsRequired = false, Name=@"killMonsterResumeHpPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killMonsterResumeHpPer
    {
      get { return _killMonsterResumeHpPer ?? default(int); }
      set { _killMonsterResumeHpPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killMonsterResumeHpPerSpecified
    {
      get { return _killMonsterResumeHpPer != null; }
      set
      {
        if (value == (_killMonsterResumeHpPer == null)) {
          _killMonsterResumeHpPer = value ? this.killMonsterResumeHpPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Omits tag 123 while unset.
    /// </summary>
    private bool ShouldSerializekillMonsterResumeHpPer() { return killMonsterResumeHpPerSpecified; }
    private void ResetkillMonsterResumeHpPer() { killMonsterResumeHpPerSpecified = false; }

    /// <summary>
    /// Tag 124, key E0 07. killRoleResumeHp is separate from the monster variant at 122.
    /// </summary>
    private int? _killRoleResumeHp;
    [global::ProtoBuf.ProtoMemberAttribute(124, IsRequired = false, Name=@"killRoleResumeHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killRoleResumeHp
    {
      get { return _killRoleResumeHp ?? default(int); }
      set { _killRoleResumeHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killRoleResumeHpSpecified
    {
      get { return _killRoleResumeHp != null; }
      set
      {
        if (value == (_killRoleResumeHp == null)) {
          // Clearing nulls the field, and the property then reads 0.
          _killRoleResumeHp = value ? this.killRoleResumeHp : (int?)null;
        }
      }
    }
    private bool ShouldSerializekillRoleResumeHp() { return killRoleResumeHpSpecified; }
    private void ResetkillRoleResumeHp() { killRoleResumeHpSpecified = false; }

    /// <summary>
    /// Tag 125, key E8 07. A negative value costs ten value bytes.
    /// </summary>
    private int? _killRoleResumeHpPer;
    [global::ProtoBuf.ProtoMemberAttribute(125, IsRequired = false, Name=@"killRoleResumeHpPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killRoleResumeHpPer
    {
      get { return _killRoleResumeHpPer ?? default(int); }
      set { _killRoleResumeHpPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killRoleResumeHpPerSpecified
    {
      get { return _killRoleResumeHpPer != null; }
      set
      {
        if (value == (_killRoleResumeHpPer == null)) {
          _killRoleResumeHpPer = value ? this.killRoleResumeHpPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Tag 125 is written only when present.
    /// </summary>
    private bool ShouldSerializekillRoleResumeHpPer() { return killRoleResumeHpPerSpecified; }
    private void ResetkillRoleResumeHpPer() { killRoleResumeHpPerSpecified = false; }

    /// <summary>
    /// Tag 126, key F0 07. killMonsterResumeShield is signed, whereas resumeShield at 104 is
    /// unsigned.
    /// </summary>
    private int? _killMonsterResumeShield;
    [global::ProtoBuf.ProtoMemberAttribute(126, IsRequired = false, Name=@"killMonsterResumeShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killMonsterResumeShield
    {
      get { return _killMonsterResumeShield ?? default(int); }
      set { _killMonsterResumeShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killMonsterResumeShieldSpecified
    {
      get { return _killMonsterResumeShield != null; }
      set
      {
        if (value == (_killMonsterResumeShield == null)) {
          // Turning the flag on for null stores 0.
          _killMonsterResumeShield = value ? this.killMonsterResumeShield : (int?)null;
        }
      }
    }
    private bool ShouldSerializekillMonsterResumeShield() { return killMonsterResumeShieldSpecified; }
    private void ResetkillMonsterResumeShield() { killMonsterResumeShieldSpecified = false; }

    /// <summary>
    /// Tag 127, key F8 07, the last two-byte key ending in 07.
    /// </summary>
    private int? _killMonsterResumeShieldPer;
    [global::ProtoBuf.ProtoMemberAttribute(127, IsRequired = false, Name=@"killMonsterResumeShieldPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killMonsterResumeShieldPer
    {
      get { return _killMonsterResumeShieldPer ?? default(int); }
      set { _killMonsterResumeShieldPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killMonsterResumeShieldPerSpecified
    {
      get { return _killMonsterResumeShieldPer != null; }
      set
      {
        if (value == (_killMonsterResumeShieldPer == null)) {
          _killMonsterResumeShieldPer = value ? this.killMonsterResumeShieldPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 127 while unset.
    /// </summary>
    private bool ShouldSerializekillMonsterResumeShieldPer() { return killMonsterResumeShieldPerSpecified; }
    private void ResetkillMonsterResumeShieldPer() { killMonsterResumeShieldPerSpecified = false; }

    /// <summary>
    /// Tag 128, key 80 08 (128 × 8 = 1024 = 8 × 128). killRoleResumeShield = 200 costs 80 08 C8 01.
    /// </summary>
    private int? _killRoleResumeShield;
    [global::ProtoBuf.ProtoMemberAttribute(128, IsRequired = false, Name=@"killRoleResumeShield", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killRoleResumeShield
    {
      get { return _killRoleResumeShield ?? default(int); }
      set { _killRoleResumeShield = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killRoleResumeShieldSpecified
    {
      get { return _killRoleResumeShield != null; }
      set
      {
        if (value == (_killRoleResumeShield == null)) {
          // Example: the value at 200, then the flag set false and then true, leaves 0.
          _killRoleResumeShield = value ? this.killRoleResumeShield : (int?)null;
        }
      }
    }
    private bool ShouldSerializekillRoleResumeShield() { return killRoleResumeShieldSpecified; }
    private void ResetkillRoleResumeShield() { killRoleResumeShieldSpecified = false; }

    /// <summary>
    /// Tag 129, key 88 08, ending the four resume pairs.
    /// </summary>
    private int? _killRoleResumeShieldPer;
    [global::ProtoBuf.ProtoMemberAttribute(129, IsRequired = false, Name=@"killRoleResumeShieldPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killRoleResumeShieldPer
    {
      get { return _killRoleResumeShieldPer ?? default(int); }
      set { _killRoleResumeShieldPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool killRoleResumeShieldPerSpecified
    {
      get { return _killRoleResumeShieldPer != null; }
      set
      {
        if (value == (_killRoleResumeShieldPer == null)) {
          _killRoleResumeShieldPer = value ? this.killRoleResumeShieldPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Written only while present.
    /// </summary>
    private bool ShouldSerializekillRoleResumeShieldPer() { return killRoleResumeShieldPerSpecified; }
    private void ResetkillRoleResumeShieldPer() { killRoleResumeShieldPerSpecified = false; }

    /// <summary>
    /// Tag 130, key 90 08. ignoreResistRate, ignoreResistDefRate, ignoreResistAtkDamagePer and
    /// ignoreResistDefDamagePer (130–133) are four separate signed fields.
    /// </summary>
    private int? _ignoreResistRate;
    [global::ProtoBuf.ProtoMemberAttribute(130, IsRequired = false, Name=@"ignoreResistRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreResistRate
    {
      get { return _ignoreResistRate ?? default(int); }
      set { _ignoreResistRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreResistRateSpecified
    {
      get { return _ignoreResistRate != null; }
      set
      {
        if (value == (_ignoreResistRate == null)) {
          // Turning the flag on for null stores 0; turning it off for a value stores null.
          _ignoreResistRate = value ? this.ignoreResistRate : (int?)null;
        }
      }
    }
    private bool ShouldSerializeignoreResistRate() { return ignoreResistRateSpecified; }
    private void ResetignoreResistRate() { ignoreResistRateSpecified = false; }

    /// <summary>
    /// Tag 131, key 98 08. ignoreResistDefRate = 60 encodes as 98 08 3C.
    /// </summary>
    private int? _ignoreResistDefRate;
    [global::ProtoBuf.ProtoMemberAttribute(131, IsRequired = false, Name=@"ignoreResistDefRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreResistDefRate
    {
      get { return _ignoreResistDefRate ?? default(int); }
      set { _ignoreResistDefRate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreResistDefRateSpecified
    {
      get { return _ignoreResistDefRate != null; }
      set
      {
        if (value == (_ignoreResistDefRate == null)) {
          _ignoreResistDefRate = value ? this.ignoreResistDefRate : (int?)null;
        }
      }
    }
    /// <summary>
    /// Omits tag 131 while unset.
    /// </summary>
    private bool ShouldSerializeignoreResistDefRate() { return ignoreResistDefRateSpecified; }
    private void ResetignoreResistDefRate() { ignoreResistDefRateSpecified = false; }

    /// <summary>
    /// Tag 132, key A0 08. Negative values take the ten-byte form.
    /// </summary>
    private int? _ignoreResistAtkDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(132, IsRequired = false, Name=@"ignoreResistAtkDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreResistAtkDamagePer
    {
      get { return _ignoreResistAtkDamagePer ?? default(int); }
      set { _ignoreResistAtkDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreResistAtkDamagePerSpecified
    {
      // Presence check for tag 132.
      get { return _ignoreResistAtkDamagePer != null; }
      set
      {
        if (value == (_ignoreResistAtkDamagePer == null)) {
          _ignoreResistAtkDamagePer = value ? this.ignoreResistAtkDamagePer : (int?)null;
        }
      }
    }
    private bool ShouldSerializeignoreResistAtkDamagePer() { return ignoreResistAtkDamagePerSpecified; }
    private void ResetignoreResistAtkDamagePer() { ignoreResistAtkDamagePerSpecified = false; }

    /// <summary>
    /// Tag 133, key A8 08, closing the ignoreResist group.
    /// </summary>
    private int? _ignoreResistDefDamagePer;
    [global::ProtoBuf.ProtoMemberAttribute(133, IsRequired = false, Name=@"ignoreResistDefDamagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ignoreResistDefDamagePer
    {
      get { return _ignoreResistDefDamagePer ?? default(int); }
      set { _ignoreResistDefDamagePer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ignoreResistDefDamagePerSpecified
    {
      get { return _ignoreResistDefDamagePer != null; }
      set
      {
        if (value == (_ignoreResistDefDamagePer == null)) {
          _ignoreResistDefDamagePer = value ? this.ignoreResistDefDamagePer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 133 while unset.
    /// </summary>
    private bool ShouldSerializeignoreResistDefDamagePer() { return ignoreResistDefDamagePerSpecified; }
    private void ResetignoreResistDefDamagePer() { ignoreResistDefDamagePerSpecified = false; }

    /// <summary>
    /// Tag 134, key B0 08. petSecDmgAdd and petDmgPer (135) are separate signed fields, and neither
    /// is tied to petExpPromotePer at 107.
    /// </summary>
    private int? _petSecDmgAdd;
    [global::ProtoBuf.ProtoMemberAttribute(134, IsRequired = false, Name=@"petSecDmgAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int petSecDmgAdd
    {
      get { return _petSecDmgAdd ?? default(int); }
      set { _petSecDmgAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool petSecDmgAddSpecified
    {
      get { return _petSecDmgAdd != null; }
      set
      {
        if (value == (_petSecDmgAdd == null)) {
          // Example: with petSecDmgAdd unset, setting the flag true gives 0 and the output B0 08
          // 00.
          _petSecDmgAdd = value ? this.petSecDmgAdd : (int?)null;
        }
      }
    }
    private bool ShouldSerializepetSecDmgAdd() { return petSecDmgAddSpecified; }
    private void ResetpetSecDmgAdd() { petSecDmgAddSpecified = false; }

    /// <summary>
    /// Tag 135, key B8 08, the highest member number in the contract. It still takes a two-byte
    /// key; a three-byte key is needed only from tag 2048.
    /// </summary>
    private int? _petDmgPer;
    [global::ProtoBuf.ProtoMemberAttribute(135, IsRequired = false, Name=@"petDmgPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int petDmgPer
    {
      get { return _petDmgPer ?? default(int); }
      set { _petDmgPer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool petDmgPerSpecified
    {
      get { return _petDmgPer != null; }
      set
      {
        if (value == (_petDmgPer == null)) {
          _petDmgPer = value ? this.petDmgPer : (int?)null;
        }
      }
    }
    /// <summary>
    /// Skips tag 135 while unset, like every other scalar, so the output length depends only on
    /// which fields are present and their values.
    /// </summary>
    private bool ShouldSerializepetDmgPer() { return petDmgPerSpecified; }
    private void ResetpetDmgPer() { petDmgPerSpecified = false; }
    /// <summary>
    /// Starts null and is created on demand. It holds fields from incoming data whose numbers this
    /// contract does not declare, such as 1, 7–10, 13, 14 or 46–50, so that they are written back
    /// out on the next serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. Passing the field by ref lets the helper store a newly created object back into
    /// this instance. With createIfMissing false on an instance that never received unknown fields,
    /// the result is null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
