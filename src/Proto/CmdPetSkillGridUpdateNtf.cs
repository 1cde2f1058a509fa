/*
 * Protobuf-net contract with two optional uint scalars, petId at tag 1 and gridNum at tag 2, plus
 * a repeated uint skills list at tag 3. The scalars are omitted when unset through their
 * ShouldSerialize hooks, and the list is omitted when empty. Undeclared tags go to the extension
 * object.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetSkillGridUpdateNtf")]
  public class CmdPetSkillGridUpdateNtf : global::ProtoBuf.IExtensible
  {
    private uint? _petId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint petId
    {
      get { return _petId ?? default(uint); }
      set { _petId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petIdSpecified
    {
      get { return _petId != null; }
      set { if (value == (_petId == null)) _petId = value ? this.petId : (uint?)null; }
    }
    private bool ShouldSerializepetId() { return petIdSpecified; }
    private void ResetpetId() { petIdSpecified = false; }

    /// <summary>
    /// gridNum and the length of skills are separate fields, and no code here keeps skills.Count
    /// equal to gridNum.
    /// </summary>
    private uint? _gridNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gridNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gridNum
    {
      get { return _gridNum ?? default(uint); }
      set { _gridNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gridNumSpecified
    {
      get { return _gridNum != null; }
      // Setting this true on an unset gridNum makes it present with the value 0.
      set { if (value == (_gridNum == null)) _gridNum = value ? this.gridNum : (uint?)null; }
    }
    private bool ShouldSerializegridNum() { return gridNumSpecified; }
    private void ResetgridNum() { gridNumSpecified = false; }

    /// <summary>
    /// Never null and has no setter, so callers fill it with Add. Decoding appends values in wire
    /// order, one tag 3 per element, since packing is not enabled.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _skills = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> skills
    {
      get { return _skills; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
