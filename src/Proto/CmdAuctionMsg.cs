/*
 * Defines protobuf-net message contracts for auction traffic, mapping each property to a numbered
 * protobuf field so the serializer can read and write it. Optional scalars keep a nullable backing
 * value, so a field missing from the wire stays distinct from one holding zero; a paired Specified
 * property plus ShouldSerialize and Reset methods expose and control that presence. Repeated
 * fields are read-only lists created with the object, which the serializer fills in place. Every
 * class keeps an extension object for fields outside its contract, and the classes share no state.
 */
namespace Proto {
  /// <summary>
  /// The contract name given here, not the C# namespace, is the message name protobuf-net uses for
  /// this type; keep it stable if the class is renamed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionAuctionDelNtf")]
  public class CmdAuctionAuctionDelNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Created once and never replaced, so callers and the deserializer add to this same list; an
    /// empty list is written as no field 1 at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _delIds = new global::System.Collections.Generic.List<ulong>();
    /// <summary>
    /// TwosComplement writes each ulong as a plain varint, so small ids take few bytes while values
    /// above 2^63 take the full ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"delIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> delIds
    {
      get { return _delIds; }
    }

    /// <summary>
    /// Stays null until protobuf-net needs it, which keeps messages without unknown fields from
    /// allocating anything.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly so the serializer can stash and fetch fields whose tags this contract
    /// lacks, letting them survive a read and rewrite; with createIfMissing false it can return
    /// null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries two optional ints; an unset field and a field set to 0 look the same through the plain
  /// getters, so check the Specified flags to tell them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionAuctionEmptyNtf")]
  public class CmdAuctionAuctionEmptyNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was never set or was cleared, and null fields are skipped when the
    /// message is written.
    /// </summary>
    private int? _actId;
    private int? _auctionClass;
    /// <summary>
    /// Tag 1 is what goes on the wire; reordering the properties in source does not change the
    /// encoding, but changing this number does.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      // Reading an absent field yields 0 rather than failing, so presence must be checked through
      // actIdSpecified.
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    /// <summary>
    /// Hidden from XML serialization and property grids so only protobuf sees this presence flag.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        // Acts only when the requested state differs from the current one: setting true on an
        // unset field stores the default 0 and marks it present, setting false on a set field
        // drops it to null, and matching requests change nothing.
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;    
      }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention before writing field 1 and leaves the field out
    /// when it returns false.
    /// </summary>
    private bool ShouldSerializeactId() { return actIdSpecified; }
    /// <summary>
    /// Called by protobuf-net by naming convention to clear the field, which goes through the
    /// Specified setter and ends with the backing value at null.
    /// </summary>
    private void ResetactId() { actIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int auctionClass
    {
      get { return _auctionClass ?? default(int); }
      set { _auctionClass = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool auctionClassSpecified {
      get { return _auctionClass != null; }
      set {
        if (value == (_auctionClass == null))
          _auctionClass = value ? this.auctionClass : (int?)null;    
      }
    }
    private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
    private void ResetauctionClass() { auctionClassSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a single optional uint; a response without tag 1 reads back as id 0 with idSpecified
  /// false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionFixedRes")]
  public class CmdAuctionFixedRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Nullable so an id of 0 that was explicitly set still gets written, unlike a plain uint
    /// field.
    /// </summary>
    private uint? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (uint?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Each AuctionActive in the list is written as its own length-delimited field 1 entry, and
  /// repeated entries on read are appended in order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionGuildAuctionDataNtf")]
  public class CmdAuctionGuildAuctionDataNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Deserializing into an instance that already has items appends to them rather than replacing
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AuctionActive> _actives = new global::System.Collections.Generic.List<AuctionActive>();
    [global::ProtoBuf.ProtoMember(1, Name=@"actives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AuctionActive> actives
    {
      get { return _actives; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a repeated list of AuctionEntry; the message is meaningful even when empty, which
  /// encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionMyAuctionDataNtf")]
  public class CmdAuctionMyAuctionDataNtf : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<AuctionEntry> _auctions = new global::System.Collections.Generic.List<AuctionEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"auctions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AuctionEntry> auctions
    {
      get { return _auctions; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape and tag as CmdAuctionAuctionDelNtf, so the two encode identically and only the
  /// contract type chosen by the caller tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionMyAuctionDelNtf")]
  public class CmdAuctionMyAuctionDelNtf : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<ulong> _delIds = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"delIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> delIds
    {
      get { return _delIds; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Shares its layout with CmdAuctionMyAuctionDataNtf; both write AuctionEntry items under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionMyAuctionUpdateNtf")]
  public class CmdAuctionMyAuctionUpdateNtf : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<AuctionEntry> _auctions = new global::System.Collections.Generic.List<AuctionEntry>();
    [global::ProtoBuf.ProtoMember(1, Name=@"auctions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AuctionEntry> auctions
    {
      get { return _auctions; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Matches CmdAuctionAuctionEmptyNtf field for field, with actId at tag 1 and auctionClass at tag
  /// 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionNewAuctionNtf")]
  public class CmdAuctionNewAuctionNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both backing fields start null, so a freshly built message writes nothing until a value is
    /// assigned.
    /// </summary>
    private int? _actId;
    private int? _auctionClass;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int auctionClass
    {
      get { return _auctionClass ?? default(int); }
      set { _auctionClass = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool auctionClassSpecified {
      get { return _auctionClass != null; }
      set {
        if (value == (_auctionClass == null))
          _auctionClass = value ? this.auctionClass : (int?)null;    
      }
    }
    private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
    private void ResetauctionClass() { auctionClassSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps one optional nested AuctionActive rather than a list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionUpdateActiveNtf")]
  public class CmdAuctionUpdateActiveNtf : global::ProtoBuf.IExtensible {
    private AuctionActive _active;
    /// <summary>
    /// DefaultValue(null) tells protobuf-net to skip the field when active is null, so an unset
    /// message has an empty body.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public AuctionActive active
    {
      get { return _active; }
      set { _active = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Combines three optional scalars and one optional byte array, each with its own presence
  /// tracking under tags 1 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionUpdateCompeteNtf")]
  public class CmdAuctionUpdateCompeteNtf : global::ProtoBuf.IExtensible {
    private int? _competePrice;
    private ulong? _competeRoleId;
    /// <summary>
    /// Kept as raw bytes rather than a string, so any text decoding is up to the reader; null means
    /// absent.
    /// </summary>
    private byte[] _competeRoleName = null;
    private ulong? _id;
    /// <summary>
    /// An int sent with TwosComplement encodes negative prices as ten-byte varints, while small
    /// positive ones stay short.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"competePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int competePrice
    {
      get { return _competePrice ?? default(int); }
      set { _competePrice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool competePriceSpecified {
      get { return _competePrice != null; }
      set {
        if (value == (_competePrice == null))
          _competePrice = value ? this.competePrice : (int?)null;    
      }
    }
    private bool ShouldSerializecompetePrice() { return competePriceSpecified; }
    private void ResetcompetePrice() { competePriceSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"competeRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong competeRoleId
    {
      get { return _competeRoleId ?? default(ulong); }
      set { _competeRoleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool competeRoleIdSpecified {
      get { return _competeRoleId != null; }
      set {
        if (value == (_competeRoleId == null))
          _competeRoleId = value ? this.competeRoleId : (ulong?)null;    
      }
    }
    private bool ShouldSerializecompeteRoleId() { return competeRoleIdSpecified; }
    private void ResetcompeteRoleId() { competeRoleIdSpecified = false; }

    /// <summary>
    /// Stored by reference: the array is kept as given, not copied, so later changes to it by the
    /// caller show up when the message is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"competeRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] competeRoleName
    {
      get { return _competeRoleName; }
      set { _competeRoleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool competeRoleNameSpecified {
      // Presence is simply whether the array reference is non-null; an empty array still counts as
      // present and is written as a zero-length field.
      get { return competeRoleName != null; }
      // Setting false when an array is held drops the reference to null, which keeps tag 3 out of
      // the output.
      set {
        if (value == (competeRoleName == null))
          competeRoleName = value ? this.competeRoleName : (byte[])null;    
      }
    }
    private bool ShouldSerializecompeteRoleName() { return competeRoleNameSpecified; }
    private void ResetcompeteRoleName() { competeRoleNameSpecified = false; }

    /// <summary>
    /// Tag 4 here, unlike the id in CmdAuctionFixedRes, is a ulong, so the two id fields are not
    /// interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong id
    {
      get { return _id ?? default(ulong); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (ulong?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends two optional ints, auctionClass first; a caller that leaves both unset sends an empty
  /// request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionWatchAuctionListReq")]
  public class CmdAuctionWatchAuctionListReq : global::ProtoBuf.IExtensible {
    private int? _auctionClass;
    private int? _actId;
    /// <summary>
    /// In this request auctionClass is tag 1 and actId tag 2, the reverse of the notifications and
    /// the response, so copying raw bytes between these types would swap the two values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int auctionClass
    {
      get { return _auctionClass ?? default(int); }
      set { _auctionClass = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool auctionClassSpecified {
      get { return _auctionClass != null; }
      set {
        if (value == (_auctionClass == null))
          _auctionClass = value ? this.auctionClass : (int?)null;    
      }
    }
    private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
    private void ResetauctionClass() { auctionClassSpecified = false; }

    /// <summary>
    /// Set both fields explicitly when either matters, since an unset actId reads as 0 on the other
    /// side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Echoes actId and auctionClass and adds the matching AuctionEntry list, with actId at tag 1 and
  /// auctionClass at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAuctionWatchAuctionListRes")]
  public class CmdAuctionWatchAuctionListRes : global::ProtoBuf.IExtensible {
    private int? _actId;
    private int? _auctionClass;
    private readonly global::System.Collections.Generic.List<AuctionEntry> _auctions = new global::System.Collections.Generic.List<AuctionEntry>();
    /// <summary>
    /// When actIdSpecified is false the response has no actId on the wire and readers get 0 from
    /// the getter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auctionClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int auctionClass
    {
      get { return _auctionClass ?? default(int); }
      set { _auctionClass = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool auctionClassSpecified {
      get { return _auctionClass != null; }
      set {
        if (value == (_auctionClass == null))
          _auctionClass = value ? this.auctionClass : (int?)null;    
      }
    }
    private bool ShouldSerializeauctionClass() { return auctionClassSpecified; }
    private void ResetauctionClass() { auctionClassSpecified = false; }

    /// <summary>
    /// No IsRequired setting is needed here; a repeated field with no items is simply omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"auctions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AuctionEntry> auctions
    {
      get { return _auctions; }
    }

    /// <summary>
    /// Holds any fields the sender included beyond tags 1 to 3, so rewriting a received response
    /// can carry them along.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
