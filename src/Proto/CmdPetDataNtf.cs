/*
 * Protobuf-net contract that carries a list of PetData messages, three lists of uint values and
 * five optional uint scalars in one message, using tags 1 to 9. The scalars use nullable backing
 * fields with Specified flags and ShouldSerialize hooks, so unset ones are omitted. The lists have
 * no such flag and are omitted simply when empty. Unknown tags are held in the extension object so
 * they survive a round trip.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetDataNtf")]
  public class CmdPetDataNtf : global::ProtoBuf.IExtensible
  {
    private uint? _currPetId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"currPetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currPetId
    {
      get { return _currPetId ?? default(uint); }
      set { _currPetId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currPetIdSpecified
    {
      get { return _currPetId != null; }
      set { if (value == (_currPetId == null)) _currPetId = value ? this.currPetId : (uint?)null; }
    }
    private bool ShouldSerializecurrPetId() { return currPetIdSpecified; }
    private void ResetcurrPetId() { currPetIdSpecified = false; }

    /// <summary>
    /// The list is read-only and created with the object, so pets is never null. Deserialization
    /// adds into this list rather than replacing it, so reusing an instance for a second read
    /// appends to the earlier entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PetData> _pets = new global::System.Collections.Generic.List<PetData>();
    /// <summary>
    /// There is no IsRequired or Specified member because a repeated field has no presence; an
    /// empty list writes no tag 2 at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PetData> pets
    {
      get { return _pets; }
    }

    /// <summary>
    /// currGroup is an independent scalar, and nothing in this class ties its value to petGroup1,
    /// petGroup2 or petGroup3.
    /// </summary>
    private uint? _currGroup;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currGroup
    {
      get { return _currGroup ?? default(uint); }
      set { _currGroup = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currGroupSpecified
    {
      get { return _currGroup != null; }
      set { if (value == (_currGroup == null)) _currGroup = value ? this.currGroup : (uint?)null; }
    }
    private bool ShouldSerializecurrGroup() { return currGroupSpecified; }
    private void ResetcurrGroup() { currGroupSpecified = false; }

    private readonly global::System.Collections.Generic.List<uint> _petGroup1 = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Written as repeated varints without the packed option, so each element carries its own tag
    /// 4. For example, {7, 300} encodes as 0x20 0x07 0x20 0xAC 0x02, which is five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"petGroup1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> petGroup1
    {
      get { return _petGroup1; }
    }

    private readonly global::System.Collections.Generic.List<uint> _petGroup2 = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Uses the same encoding as petGroup1 under tag 5. The three group lists are separate fields,
    /// and the order of values inside each list is preserved.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"petGroup2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> petGroup2
    {
      get { return _petGroup2; }
    }

    private readonly global::System.Collections.Generic.List<uint> _petGroup3 = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(6, Name=@"petGroup3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> petGroup3
    {
      get { return _petGroup3; }
    }

    /// <summary>
    /// An unset value reads as 0, the same as an explicit 0. Check totalScoreSpecified to tell them
    /// apart, since only an explicit value is serialized.
    /// </summary>
    private uint? _totalScore;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"totalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalScore
    {
      get { return _totalScore ?? default(uint); }
      set { _totalScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalScoreSpecified
    {
      get { return _totalScore != null; }
      // Setting this true on an unset totalScore creates the value 0 and marks it present; setting
      // it false discards the current value, whatever it was.
      set { if (value == (_totalScore == null)) _totalScore = value ? this.totalScore : (uint?)null; }
    }
    private bool ShouldSerializetotalScore() { return totalScoreSpecified; }
    private void ResettotalScore() { totalScoreSpecified = false; }

    private uint? _totalStep;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"totalStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalStep
    {
      get { return _totalStep ?? default(uint); }
      set { _totalStep = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalStepSpecified
    {
      get { return _totalStep != null; }
      set { if (value == (_totalStep == null)) _totalStep = value ? this.totalStep : (uint?)null; }
    }
    private bool ShouldSerializetotalStep() { return totalStepSpecified; }
    private void ResettotalStep() { totalStepSpecified = false; }

    /// <summary>
    /// Like the other scalars, totalLevel is a uint varint: values below 128 take one byte, and
    /// values up to 4294967295 take five.
    /// </summary>
    private uint? _totalLevel;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"totalLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalLevel
    {
      get { return _totalLevel ?? default(uint); }
      set { _totalLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalLevelSpecified
    {
      get { return _totalLevel != null; }
      set { if (value == (_totalLevel == null)) _totalLevel = value ? this.totalLevel : (uint?)null; }
    }
    private bool ShouldSerializetotalLevel() { return totalLevelSpecified; }
    private void ResettotalLevel() { totalLevelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
