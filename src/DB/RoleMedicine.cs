/*
 * Holds one protobuf-net message of five optional unsigned integers, numbered 1 to 5 on the wire.
 * Each value sits in a nullable backing field, so an absent field and an explicit 0 stay distinct.
 * The plain property reads absent as 0. The Specified property, and the ShouldSerialize method
 * that protobuf-net calls, report presence so that only assigned fields are written. Wire fields
 * this contract does not declare are kept in an extension object for round-tripping.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace DB
{
  #region Messages
  /// <summary>ProtoBuf的message</summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "RoleMedicine")]
  public class RoleMedicine : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null while the pool value has never been assigned or was missing from the received data;
    /// assigning any value, 0 included, marks it present.
    /// </summary>
    private global::System.Nullable<uint> _curHpPool;
    /// <summary>
    /// Field number 1 is fixed by the message contract; changing it breaks reading of previously
    /// serialized records.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "curHpPool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curHpPool
    {
      get { return _curHpPool ?? 0; }
      set
      {
        _curHpPool = value;
      }
    }
    /// <summary>Gets whether the curHpPool field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curHpPoolSpecified
    {
      get { return _curHpPool.HasValue; }
      set
      {
        if (value != _curHpPool.HasValue)
        {
          // Fires only when the requested presence differs from the current one. Example: on a new
          // instance, setting curHpPoolSpecified to true stores 0, and the field is then
          // serialized as 0. Setting it to false afterwards makes it absent again.
          _curHpPool = value ? ((global::System.Nullable<uint>)curHpPool) : default(global::System.Nullable<uint>);
        }
      }
    }
    /// <summary>
    /// protobuf-net finds this through its name; returning false skips field 1 entirely when
    /// writing.
    /// </summary>
    private bool ShouldSerializecurHpPool()
    {
      return curHpPoolSpecified;
    }
    private void ResetcurHpPool()
    {
      curHpPoolSpecified = false;
    }

    /// <summary>
    /// curMpPool, curFirstAid, hpPer and mpPer (fields 2 to 5) follow the same presence rules as
    /// curHpPool.
    /// </summary>
    private global::System.Nullable<uint> _curMpPool;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "curMpPool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curMpPool
    {
      get { return _curMpPool ?? 0; }
      set
      {
        _curMpPool = value;
      }
    }
    /// <summary>Gets whether the curMpPool field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curMpPoolSpecified
    {
      get { return _curMpPool.HasValue; }
      set
      {
        if (value != _curMpPool.HasValue)
        {
          _curMpPool = value ? ((global::System.Nullable<uint>)curMpPool) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializecurMpPool()
    {
      return curMpPoolSpecified;
    }
    private void ResetcurMpPool()
    {
      curMpPoolSpecified = false;
    }

    private global::System.Nullable<uint> _curFirstAid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "curFirstAid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curFirstAid
    {
      get { return _curFirstAid ?? 0; }
      set
      {
        _curFirstAid = value;
      }
    }
    /// <summary>Gets whether the curFirstAid field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curFirstAidSpecified
    {
      get { return _curFirstAid.HasValue; }
      set
      {
        if (value != _curFirstAid.HasValue)
        {
          _curFirstAid = value ? ((global::System.Nullable<uint>)curFirstAid) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializecurFirstAid()
    {
      return curFirstAidSpecified;
    }
    private void ResetcurFirstAid()
    {
      curFirstAidSpecified = false;
    }

    /// <summary>
    /// Stored as a varint uint like the others. The class applies no range check, so any value from
    /// 0 to uint.MaxValue is accepted.
    /// </summary>
    private global::System.Nullable<uint> _hpPer;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "hpPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hpPer
    {
      get { return _hpPer ?? 0; }
      set
      {
        _hpPer = value;
      }
    }
    /// <summary>Gets whether the hpPer field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hpPerSpecified
    {
      get { return _hpPer.HasValue; }
      set
      {
        if (value != _hpPer.HasValue)
        {
          _hpPer = value ? ((global::System.Nullable<uint>)hpPer) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializehpPer()
    {
      return hpPerSpecified;
    }
    private void ResethpPer()
    {
      hpPerSpecified = false;
    }

    private global::System.Nullable<uint> _mpPer;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "mpPer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mpPer
    {
      get { return _mpPer ?? 0; }
      set
      {
        _mpPer = value;
      }
    }
    /// <summary>Gets whether the mpPer field is set</summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mpPerSpecified
    {
      get { return _mpPer.HasValue; }
      set
      {
        if (value != _mpPer.HasValue)
        {
          _mpPer = value ? ((global::System.Nullable<uint>)mpPer) : default(global::System.Nullable<uint>);
        }
      }
    }
    private bool ShouldSerializempPer()
    {
      return mpPerSpecified;
    }
    private void ResetmpPer()
    {
      mpPerSpecified = false;
    }

    /// <summary>
    /// Holds unrecognized wire fields and is created on demand when the serializer asks with
    /// createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  #endregion
}

#endregion Designer generated code
