/*
 * Holds one protobuf message made of two repeated ExtraLootComment lists, a repeated uint list and
 * an optional byte array. The lists are read-only and created with the object, so they are never
 * null and deserialization appends into them. Tag 4 has no member, so a tag-4 field from the wire
 * goes to the extension object.
 */
using System.Collections.Generic;
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExtraLootEntry")]
  public partial class ExtraLootEntry : global::ProtoBuf.IExtensible
  {
    public ExtraLootEntry() {}
    
    /// <summary>
    /// Tag 1. Each element is serialized as a nested ExtraLootComment message, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly List<ExtraLootComment> _playResult = new List<ExtraLootComment>();
    [global::ProtoBuf.ProtoMember(1, Name=@"playResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ExtraLootComment> playResult
    {
      get { return _playResult; }
    }
  
    /// <summary>
    /// Tag 2 has the same element type as playResult. The two are kept apart only by their tags.
    /// </summary>
    private readonly List<ExtraLootComment> _playLoot = new List<ExtraLootComment>();
    [global::ProtoBuf.ProtoMember(2, Name=@"playLoot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ExtraLootComment> playLoot
    {
      get { return _playLoot; }
    }
  
    /// <summary>
    /// Tag 3 uses plain varints for each uint.
    /// </summary>
    private readonly List<uint> _itemIds = new List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> itemIds
    {
      get { return _itemIds; }
    }
  
    /// <summary>
    /// Tag 5. Null is the absent state, and comentSpecified is true only while an array is held.
    /// </summary>
    private byte[] _coment;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"coment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] coment
    {
      get { return _coment ?? null; }
      set { _coment = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool comentSpecified
    {
      get { return _coment != null; }
      set { if (value == (_coment == null)) _coment = value ? this.coment : (byte[])null; }
    }
    private bool ShouldSerializecoment() { return comentSpecified; }
    private void Resetcoment() { comentSpecified = false; }
    
    /// <summary>
    /// Keeps wire fields with tags other than 1, 2, 3 and 5.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
