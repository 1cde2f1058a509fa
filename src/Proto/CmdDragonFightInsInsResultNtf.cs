/*
 * Defines a result notification: an optional byte payload, two optional ranks, a repeated list of
 * id-and-count entries, and an optional id in field 5. Entries are nested ItemInfo messages, each
 * with its own presence-tracked fields and extension storage. Every item is written as a
 * length-delimited sub-message under field 4. The field numbers, not the order of declaration,
 * decide the wire layout.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsInsResultNtf")]
  [global::System.Serializable]
  public class CmdDragonFightInsInsResultNtf : pb::IExtensible {
    /// <summary>
    /// Stored as raw bytes with no decoding here. Null marks the field absent, while a zero-length
    /// array counts as present and is written as an empty field 1.
    /// </summary>
    private byte[] _firstGuild;
    private uint? _myGuildRank;
    private uint? _myRank;
    /// <summary>
    /// Readonly and created up front, so items is never null. Decoding into an existing instance
    /// appends entries after any already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CmdDragonFightInsInsResultNtf.ItemInfo> _items = new global::System.Collections.Generic.List<CmdDragonFightInsInsResultNtf.ItemInfo>();
    private uint? _infoId;
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsInsResultNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"firstGuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] firstGuild {
      // The getter returns the stored reference as is, so an absent field reads as null rather
      // than an empty array and callers must null-check.
      get { return _firstGuild ?? null; }
      set { _firstGuild = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool firstGuildSpecified {
      get { return _firstGuild != null; }
      set { if (value == (_firstGuild == null)) _firstGuild = value ? this.firstGuild : (byte[])null; }
    }
    private bool ShouldSerializefirstGuild() { return firstGuildSpecified; }
    private void ResetfirstGuild() { firstGuildSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myGuildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myGuildRank {
      get { return _myGuildRank ?? default(uint); }
      set { _myGuildRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myGuildRankSpecified {
      get { return _myGuildRank != null; }
      set { if (value == (_myGuildRank == null)) _myGuildRank = value ? this.myGuildRank : (uint?)null; }
    }
    private bool ShouldSerializemyGuildRank() { return myGuildRankSpecified; }
    private void ResetmyGuildRank() { myGuildRankSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myRank {
      get { return _myRank ?? default(uint); }
      set { _myRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myRankSpecified {
      get { return _myRank != null; }
      set { if (value == (_myRank == null)) _myRank = value ? this.myRank : (uint?)null; }
    }
    private bool ShouldSerializemyRank() { return myRankSpecified; }
    private void ResetmyRank() { myRankSpecified = false; }
  
    /// <summary>
    /// Each ItemInfo is serialized as its own length-delimited message under tag 4, in list order;
    /// an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CmdDragonFightInsInsResultNtf.ItemInfo> items {
      get { return _items; }
    }
  
    /// <summary>
    /// Field 5 is declared after the list but is independent of it; it is written only when
    /// infoIdSpecified is true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint infoId {
      get { return _infoId ?? default(uint); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (uint?)null; }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }
  
    #region Nested Types
    /// <summary>
    /// Holds one id-and-count pair with both fields optional. An entry decoded without a count
    /// reads count 0 with countSpecified false.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
    public class ItemInfo : pb::IExtensible {
      private uint? _id;
      private uint? _count;
      private global::ProtoBuf.IExtension extensionObject;
    
      public ItemInfo() {}
      
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint id {
        get { return _id ?? default(uint); }
        set { _id = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool idSpecified {
        get { return _id != null; }
        // Follows the same toggle rule as the outer fields: setting true on an absent id stores 0
        // and makes it present, and setting false clears it.
        set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
      }
      private bool ShouldSerializeid() { return idSpecified; }
      private void Resetid() { idSpecified = false; }
    
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count {
        get { return _count ?? default(uint); }
        set { _count = value; }
      }
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool countSpecified {
        get { return _count != null; }
        set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
      }
      private bool ShouldSerializecount() { return countSpecified; }
      private void Resetcount() { countSpecified = false; }
      
      /// <summary>
      /// Each ItemInfo keeps its own extension storage, so unknown fields inside an item stay with
      /// that item rather than with the outer message.
      /// </summary>
      global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    #endregion
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
