/*
 * Holds a response of three unsigned ranks or scores and two 64-bit damage totals, each optional.
 * Every field follows the same pattern: a nullable backing field records presence, the public
 * property reads the type's default while absent, and the Specified property exposes and toggles
 * presence. The private ShouldSerialize and Reset methods let protobuf-net skip or clear fields
 * that were never set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsGetMyRankRes")]
  [global::System.Serializable]
  public class CmdDragonFightInsGetMyRankRes : pb::IExtensible {
    /// <summary>
    /// All five backing fields start null, so a freshly built instance writes an empty message
    /// until a property is assigned.
    /// </summary>
    private uint? _myRank;
    private uint? _myGuildRank;
    private uint? _myGuildScore;
    private ulong? _myDmg;
    private ulong? _totalDmg;
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsGetMyRankRes() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myRank {
      // A missing rank and a rank of 0 both read 0 here; check myRankSpecified to tell them apart.
      get { return _myRank ?? default(uint); }
      set { _myRank = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myRankSpecified {
      get { return _myRank != null; }
      // The condition holds only when the requested state differs from the current one. For
      // example, with _myRank null, setting true stores this.myRank, which is 0, so the field
      // becomes present with value 0.
      set { if (value == (_myRank == null)) _myRank = value ? this.myRank : (uint?)null; }
    }
    private bool ShouldSerializemyRank() { return myRankSpecified; }
    /// <summary>
    /// Clearing presence through the Specified setter returns the field to null, so it is dropped
    /// from the next serialization.
    /// </summary>
    private void ResetmyRank() { myRankSpecified = false; }
  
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
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myGuildScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint myGuildScore {
      get { return _myGuildScore ?? default(uint); }
      set { _myGuildScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myGuildScoreSpecified {
      get { return _myGuildScore != null; }
      set { if (value == (_myGuildScore == null)) _myGuildScore = value ? this.myGuildScore : (uint?)null; }
    }
    private bool ShouldSerializemyGuildScore() { return myGuildScoreSpecified; }
    private void ResetmyGuildScore() { myGuildScoreSpecified = false; }
  
    /// <summary>
    /// ulong values travel as unsigned varints of up to ten bytes; TwosComplement here means no
    /// zigzag encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myDmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong myDmg {
      get { return _myDmg ?? default(ulong); }
      set { _myDmg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool myDmgSpecified {
      get { return _myDmg != null; }
      set { if (value == (_myDmg == null)) _myDmg = value ? this.myDmg : (ulong?)null; }
    }
    private bool ShouldSerializemyDmg() { return myDmgSpecified; }
    private void ResetmyDmg() { myDmgSpecified = false; }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalDmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong totalDmg {
      get { return _totalDmg ?? default(ulong); }
      set { _totalDmg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalDmgSpecified {
      get { return _totalDmg != null; }
      set { if (value == (_totalDmg == null)) _totalDmg = value ? this.totalDmg : (ulong?)null; }
    }
    private bool ShouldSerializetotalDmg() { return totalDmgSpecified; }
    private void ResettotalDmg() { totalDmgSpecified = false; }
    
    /// <summary>
    /// Creates the storage for unknown fields only when createIfMissing is true and keeps it in
    /// extensionObject for reuse.
    /// </summary>
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
