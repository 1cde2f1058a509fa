/*
 * Holds one protobuf message with an optional uint, two optional byte arrays and a repeated uint
 * list. Scalars use nullable fields so that absent and zero differ. Specified and ShouldSerialize
 * pairs let the serializer skip unset fields. Tag 4 has no member, and any tag-4 field read from
 * the wire is kept in the extension object.
 */
using System.Collections.Generic;
namespace Proto
{
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RateLootEntry")]
  public partial class RateLootEntry : global::ProtoBuf.IExtensible
  {
    public RateLootEntry() {}
    
    /// <summary>
    /// Unset is null, and the getter reports 0. Setting rate to 0 still makes it present and
    /// written.
    /// </summary>
    private uint? _rate;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rate
    {
      get { return _rate ?? default(uint); }
      set { _rate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rateSpecified
    {
      get { return _rate != null; }
      // No-op when the flag already matches. True on an unset field stores 0, and false clears it.
      set { if (value == (_rate == null)) _rate = value ? this.rate : (uint?)null; }
    }
    private bool ShouldSerializerate() { return rateSpecified; }
    private void Resetrate() { rateSpecified = false; }
    
    /// <summary>
    /// Tag 2. Raw bytes, with null meaning absent.
    /// </summary>
    private byte[] _picId;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] picId
    {
      get { return _picId ?? null; }
      set { _picId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool picIdSpecified
    {
      get { return _picId != null; }
      set { if (value == (_picId == null)) _picId = value ? this.picId : (byte[])null; }
    }
    private bool ShouldSerializepicId() { return picIdSpecified; }
    private void ResetpicId() { picIdSpecified = false; }
    
    /// <summary>
    /// Read-only list under tag 3, never null. Reading appends each incoming value.
    /// </summary>
    private readonly List<uint> _playResult = new List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"playResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> playResult
    {
      get { return _playResult; }
    }
  
    /// <summary>
    /// Tag 5. Any non-null array, even an empty one, counts as present and is written.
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
    /// Created only on request. It stores fields whose tags this class does not map.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
