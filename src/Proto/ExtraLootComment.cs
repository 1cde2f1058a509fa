/*
 * Holds one protobuf message with an optional uint under tag 1 and two repeated uint lists under
 * tags 2 and 4. Tag 3 has no member, so a tag-3 field read from the wire lands in the extension
 * object instead of being lost.
 */
using System.Collections.Generic;
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExtraLootComment")]
  public partial class ExtraLootComment : global::ProtoBuf.IExtensible
  {
    public ExtraLootComment() {}
    
    /// <summary>
    /// Null means absent. The getter reports 0, and playIdSpecified distinguishes the two cases.
    /// </summary>
    private uint? _playId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"playId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playId
    {
      get { return _playId ?? default(uint); }
      set { _playId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playIdSpecified
    {
      get { return _playId != null; }
      set { if (value == (_playId == null)) _playId = value ? this.playId : (uint?)null; }
    }
    private bool ShouldSerializeplayId() { return playIdSpecified; }
    private void ResetplayId() { playIdSpecified = false; }
    
    /// <summary>
    /// Read-only and never null. Each incoming tag-2 value is appended, and nothing here ties its
    /// length to the rate list.
    /// </summary>
    private readonly List<uint> _itemId = new List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> itemId
    {
      get { return _itemId; }
    }
    

    /// <summary>
    /// Tag 4, not 3. The two lists are serialized independently, so matching counts are not
    /// enforced.
    /// </summary>
    private readonly List<uint> _rate = new List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> rate
    {
      get { return _rate; }
    }
  
    /// <summary>
    /// Holds unmapped fields, including any tag 3 read from the wire.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
