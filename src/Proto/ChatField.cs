/*
 * Declares eight protobuf-net message contracts. Seven of them hold one optional field, and
 * ChatFieldRoleName holds two. Each scalar field lives in a nullable backing field, where null
 * means the field is absent and is left out of the encoded bytes, while the public getter reports
 * absence as zero. A companion Specified property reads and changes that presence, and the private
 * ShouldSerialize and Reset methods pass the serializer's and the component model's presence
 * questions to it. Byte array fields use a null array as their absent marker, and every message
 * keeps an extension store so fields it does not declare survive a read and rewrite.
 */
namespace Proto {
  /// <summary>
  /// The contract name is the message name in the schema. On the wire, the value is identified by
  /// field number 1 below, not by the C# property name, so renumbering breaks reading bytes
  /// produced by the other side, while renaming the property does not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldItem")]
  public class ChatFieldItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means absent. A present 0 is a separate state, and it is written out as a real field.
    /// </summary>
    private int? _infoId;
    /// <summary>
    /// TwosComplement is the plain varint form. The value 5 encodes as tag byte 0x08 (field 1
    /// shifted left three bits, wire type 0) followed by 0x05, and any negative value is
    /// sign-extended and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      // An absent field and a stored 0 both read back as 0 here, so check infoIdSpecified to tell
      // them apart.
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        // The assignment runs only when the requested state differs from the current one. If the
        // field is absent and set to true, this.infoId yields 0, so 0 is stored and the field
        // becomes present. If it holds 7 and is set to true, nothing changes. If it is set to
        // false, the backing field is cleared to null.
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    /// <summary>
    /// protobuf-net looks for this ShouldSerialize naming pattern, so an absent field writes no
    /// bytes at all.
    /// </summary>
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    /// <summary>
    /// Follows the component model Reset naming pattern and returns the field to absent rather than
    /// to 0.
    /// </summary>
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// Holds wire fields that this contract does not declare, and stays null until the serializer
    /// or a caller asks for it to be created.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false, an instance that never met unknown fields gets null back. With
    /// true, a store is allocated on the first call and reused afterwards.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same single optional int layout as ChatFieldItem. The encoded bytes do not carry the
  /// message name, so a reader must know from context which of these types to decode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldMapPos")]
  public class ChatFieldMapPos : global::ProtoBuf.IExtensible {
    private int? _mapId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId
    {
      // A map id of 0 and a missing map id read the same here; only mapIdSpecified separates them.
      get { return _mapId ?? default(int); }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified {
      get { return _mapId != null; }
      set {
        if (value == (_mapId == null))
          _mapId = value ? this.mapId : (int?)null;    
      }
    }
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldMonsterName")]
  public class ChatFieldMonsterName : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An unsigned field with TwosComplement: values up to 4294967295 encode as varints of at most
    /// five bytes, never the ten that a negative int takes.
    /// </summary>
    private uint? _mInfoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mInfoId
    {
      get { return _mInfoId ?? default(uint); }
      set { _mInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mInfoIdSpecified {
      get { return _mInfoId != null; }
      set {
        // Setting true on an absent field stores 0 through the getter's fallback. Setting false
        // drops whatever number was stored.
        if (value == (_mInfoId == null))
          _mInfoId = value ? this.mInfoId : (uint?)null;    
      }
    }
    private bool ShouldSerializemInfoId() { return mInfoIdSpecified; }
    private void ResetmInfoId() { mInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldMsg")]
  public class ChatFieldMsg : global::ProtoBuf.IExtensible {
    private int? _msgId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int msgId
    {
      get { return _msgId ?? default(int); }
      set { _msgId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool msgIdSpecified {
      get { return _msgId != null; }
      set {
        if (value == (_msgId == null))
          _msgId = value ? this.msgId : (int?)null;    
      }
    }
    private bool ShouldSerializemsgId() { return msgIdSpecified; }
    private void ResetmsgId() { msgIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldNpcName")]
  public class ChatFieldNpcName : global::ProtoBuf.IExtensible {
    private int? _npcInfoId;
    /// <summary>
    /// Declared as a signed int, unlike mInfoId in ChatFieldMonsterName, so a negative id is
    /// accepted here and costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npcInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int npcInfoId
    {
      get { return _npcInfoId ?? default(int); }
      set { _npcInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool npcInfoIdSpecified {
      get { return _npcInfoId != null; }
      set {
        if (value == (_npcInfoId == null))
          _npcInfoId = value ? this.npcInfoId : (int?)null;    
      }
    }
    private bool ShouldSerializenpcInfoId() { return npcInfoIdSpecified; }
    private void ResetnpcInfoId() { npcInfoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldNumber")]
  public class ChatFieldNumber : global::ProtoBuf.IExtensible {
    private uint? _num;
    /// <summary>
    /// Worked example: num = 300 encodes as tag 0x08 followed by the two varint bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint num
    {
      get { return _num ?? default(uint); }
      set { _num = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified {
      get { return _num != null; }
      set {
        if (value == (_num == null))
          _num = value ? this.num : (uint?)null;    
      }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldRoleName")]
  public class ChatFieldRoleName : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The setter stores the caller's array reference as is. Changing that array's bytes after
    /// assigning it therefore changes what is written later.
    /// </summary>
    private byte[] _name = null;
    private ulong? _roleId;
    /// <summary>
    /// DataFormat.Default on a byte array writes a length-delimited field: tag 0x0A, the byte count
    /// as a varint, then the raw bytes. No text encoding is applied here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      // Presence is the array reference itself, so an empty but non-null array counts as present
      // and is written as a zero-length field.
      get { return name != null; }
      set {
        // Setting true while the array is null assigns null back, so only assigning an actual
        // array makes the field present. Setting false discards the array.
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// Field 2 takes tag byte 0x10. A ulong varint can reach ten bytes; the top value
    /// 18446744073709551615 needs all ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatFieldString")]
  public class ChatFieldString : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts null, so a new ChatFieldString writes nothing until str is given an array.
    /// </summary>
    private byte[] _str = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] str
    {
      get { return _str; }
      set { _str = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool strSpecified {
      get { return str != null; }
      set {
        // Same rule as the other byte array fields: true cannot create an array, and false clears
        // the reference.
        if (value == (str == null))
          str = value ? this.str : (byte[])null;    
      }
    }
    private bool ShouldSerializestr() { return strSpecified; }
    private void Resetstr() { strSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
