/*
 * Defines a notification with three optional scalars (a 64-bit id, a rank and a server number)
 * plus a repeated list of 64-bit ids. The scalars use the nullable presence pattern. The list
 * always exists and is simply empty when no ids were sent.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsGuildRankNtf")]
  [global::System.Serializable]
  public class CmdDragonFightInsGuildRankNtf : pb::IExtensible {
    /// <summary>
    /// Null until assigned or decoded; guildId then reads 0, so callers that must tell an unsent id
    /// from 0 have to check guildIdSpecified.
    /// </summary>
    private ulong? _guildId;
    private uint? _rank;
    private uint? _svrId;
    /// <summary>
    /// Created once and never replaced, so references handed out by joinId stay valid.
    /// Deserializing into an existing instance appends to this list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _joinId = new global::System.Collections.Generic.List<ulong>();
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsGuildRankNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildId {
      get { return _guildId ?? default(ulong); }
      set { _guildId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildIdSpecified {
      get { return _guildId != null; }
      set { if (value == (_guildId == null)) _guildId = value ? this.guildId : (ulong?)null; }
    }
    private bool ShouldSerializeguildId() { return guildIdSpecified; }
    private void ResetguildId() { guildIdSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank {
      get { return _rank ?? default(uint); }
      set { _rank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankSpecified {
      get { return _rank != null; }
      set { if (value == (_rank == null)) _rank = value ? this.rank : (uint?)null; }
    }
    private bool ShouldSerializerank() { return rankSpecified; }
    private void Resetrank() { rankSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"svrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint svrId {
      get { return _svrId ?? default(uint); }
      set { _svrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool svrIdSpecified {
      get { return _svrId != null; }
      set { if (value == (_svrId == null)) _svrId = value ? this.svrId : (uint?)null; }
    }
    private bool ShouldSerializesvrId() { return svrIdSpecified; }
    private void ResetsvrId() { svrIdSpecified = false; }
  
    /// <summary>
    /// Without IsPacked, each id is written as its own field-4 entry. An empty list writes nothing,
    /// and duplicates are kept in order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"joinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> joinId {
      // There is no setter, so callers fill or clear the list in place rather than assigning a new
      // one.
      get { return _joinId; }
    }
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
