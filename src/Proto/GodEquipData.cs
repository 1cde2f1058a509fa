/*
 * Declares three small protobuf-net messages that share one pattern. Each optional scalar lives in
 * a nullable field, and the public property reads an absent value as zero. The Specified property
 * reports or changes presence, and the private ShouldSerialize and Reset pair lets protobuf-net
 * skip absent fields. The classes hold no state beyond their fields and call nothing except the
 * protobuf-net extension helper. They do not check ranges or relate one field to another.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GodEquipActivateAttr")]
  public class GodEquipActivateAttr : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A null field means the value never arrived or was cleared; reading type then yields 0, so
    /// typeSpecified is the only way to tell absence from a real 0.
    /// </summary>
    private int? _type;
    private int? _attrId;
    private int? _attrVal;
    private int? _score;
    /// <summary>
    /// Field number 1 is the wire tag, and peers match fields by these numbers, so renumbering
    /// breaks compatibility with existing encoded data. TwosComplement writes a plain varint, so a
    /// negative int costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property grids,
    /// leaving it only for presence tracking.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified {
      get { return _type != null; }
      set {
        // Changes state only on a mismatch. Setting true on an absent field stores 0, the getter's
        // default. Setting true on a present field keeps its value, and setting false clears it to
        // null.
        if (value == (_type == null))
          _type = value ? this.type : (int?)null;    
      }
    }
    /// <summary>
    /// protobuf-net consults ShouldSerializetype to decide whether to write tag 1 and Resettype to
    /// clear it, so an absent field is never emitted.
    /// </summary>
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attrId
    {
      get { return _attrId ?? default(int); }
      set { _attrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attrIdSpecified {
      get { return _attrId != null; }
      set {
        if (value == (_attrId == null))
          _attrId = value ? this.attrId : (int?)null;    
      }
    }
    private bool ShouldSerializeattrId() { return attrIdSpecified; }
    private void ResetattrId() { attrIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attrVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attrVal
    {
      get { return _attrVal ?? default(int); }
      set { _attrVal = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attrValSpecified {
      get { return _attrVal != null; }
      set {
        if (value == (_attrVal == null))
          _attrVal = value ? this.attrVal : (int?)null;    
      }
    }
    private bool ShouldSerializeattrVal() { return attrValSpecified; }
    private void ResetattrVal() { attrValSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score ?? default(int); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified {
      get { return _score != null; }
      set {
        if (value == (_score == null))
          _score = value ? this.score : (int?)null;    
      }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    /// <summary>
    /// Holds fields read from the wire that this class has no member for; protobuf-net keeps them
    /// here so they are written back on re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates the extension store lazily, only when createIfMissing is true; with false it returns
    /// whatever store exists, which is null if no unknown fields were seen.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GodEquipItem")]
  public class GodEquipItem : global::ProtoBuf.IExtensible {
    private int? _star;
    private int? _pos;
    /// <summary>
    /// confId is unsigned; TwosComplement on a uint is a plain varint, so any value up to
    /// 4294967295 fits in at most five bytes.
    /// </summary>
    private uint? _confId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star ?? default(int); }
      set { _star = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool starSpecified {
      get { return _star != null; }
      set {
        if (value == (_star == null))
          _star = value ? this.star : (int?)null;    
      }
    }
    private bool ShouldSerializestar() { return starSpecified; }
    private void Resetstar() { starSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos ?? default(int); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      set {
        if (value == (_pos == null))
          _pos = value ? this.pos : (int?)null;    
      }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"confId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        // Example: with _confId null, setting confIdSpecified to true stores 0u, after which tag 3
        // is written with value 0 even though confId was never assigned.
        if (value == (_confId == null))
          _confId = value ? this.confId : (uint?)null;    
      }
    }
    private bool ShouldSerializeconfId() { return confIdSpecified; }
    private void ResetconfId() { confIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GodEquipStatus")]
  public class GodEquipStatus : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both fields start null, so a freshly constructed GodEquipStatus serializes to no fields at
    /// all.
    /// </summary>
    private int? _id;
    private uint? _starCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint starCount
    {
      get { return _starCount ?? default(uint); }
      set { _starCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool starCountSpecified {
      get { return _starCount != null; }
      set {
        if (value == (_starCount == null))
          _starCount = value ? this.starCount : (uint?)null;    
      }
    }
    /// <summary>
    /// Returning starCountSpecified means a starCount explicitly set to 0 is still written, while
    /// one never set is skipped entirely.
    /// </summary>
    private bool ShouldSerializestarCount() { return starCountSpecified; }
    private void ResetstarCount() { starCountSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
