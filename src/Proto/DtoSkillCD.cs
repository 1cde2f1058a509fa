/*
 * Carries a skill id and its remaining cooldown as one protobuf-net message. Each value sits in a
 * nullable field, so an absent value stays distinct from zero. The plain property reads an absent
 * value as 0, and the paired Specified flag reports or toggles presence, which decides whether the
 * value is written.
 */
namespace Proto {
  /// <summary>
  /// The cooldown left on one skill, in milliseconds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillCD")]
  public class DtoSkillCD : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null here means the value never arrived or was cleared; skillId then reads 0, so check
    /// skillIdSpecified to tell that apart from a real 0.
    /// </summary>
    private int? _skillId;
    private uint? _leftCD;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        // Acts only when the requested state differs from the current one. With _skillId null,
        // setting true stores 0. With it holding 7, setting true keeps 7 and setting false clears
        // it to null.
        if (value == (_skillId == null))
          _skillId = value ? this.skillId : (int?)null;
      }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint leftCD
    {
      get { return _leftCD ?? default(uint); }
      set { _leftCD = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leftCDSpecified {
      get { return _leftCD != null; }
      set {
        if (value == (_leftCD == null))
          _leftCD = value ? this.leftCD : (uint?)null;
      }
    }
    private bool ShouldSerializeleftCD() { return leftCDSpecified; }
    private void ResetleftCD() { leftCDSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
