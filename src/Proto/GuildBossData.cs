/*
 * Defines a protobuf-net message of six optional fields, numbered 1 to 6: infoId, guildDmg,
 * totalDmg, curHp, maxHp and monsterId. Every field follows the same pattern: a nullable backing
 * field, a getter that reads 0 when unset, a Specified flag that adds or drops the value, and a
 * ShouldSerialize method that protobuf-net checks so unset fields are omitted. The class does no
 * arithmetic or checks of its own, so nothing ties curHp to maxHp or guildDmg to totalDmg.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossData")]
  public class GuildBossData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With TwosComplement, the signed int fields are written as plain varints. A negative value
    /// sign-extends to 64 bits and takes ten bytes, while small positive values take one or two.
    /// </summary>
    private int? _infoId;
    /// <summary>
    /// guildDmg and totalDmg are ulong, while curHp and maxHp are uint. The hp pair therefore
    /// cannot exceed 4294967295, and a wider value needs an explicit cast by the caller.
    /// </summary>
    private ulong? _guildDmg;
    private ulong? _totalDmg;
    private uint? _curHp;
    private uint? _maxHp;
    private int? _monsterId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      // Setting true on an unset field stores 0 rather than leaving it empty. Setting true again
      // when already set changes nothing, since the condition only matches a change of state.
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildDmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildDmg
    {
      get { return _guildDmg ?? default(ulong); }
      set { _guildDmg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildDmgSpecified
    {
      get { return _guildDmg != null; }
      set { if (value == (_guildDmg == null)) _guildDmg = value ? this.guildDmg : (ulong?)null; }
    }
    private bool ShouldSerializeguildDmg() { return guildDmgSpecified; }
    private void ResetguildDmg() { guildDmgSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalDmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong totalDmg
    {
      get { return _totalDmg ?? default(ulong); }
      set { _totalDmg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalDmgSpecified
    {
      get { return _totalDmg != null; }
      set { if (value == (_totalDmg == null)) _totalDmg = value ? this.totalDmg : (ulong?)null; }
    }
    private bool ShouldSerializetotalDmg() { return totalDmgSpecified; }
    private void ResettotalDmg() { totalDmgSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curHp
    {
      get { return _curHp ?? default(uint); }
      set { _curHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curHpSpecified
    {
      get { return _curHp != null; }
      // A curHp explicitly set to 0 is still serialized as field 4 with value 0, whereas an unset
      // curHp is omitted. Both read back as 0 through the getter, so callers must check
      // curHpSpecified to tell them apart.
      set { if (value == (_curHp == null)) _curHp = value ? this.curHp : (uint?)null; }
    }
    private bool ShouldSerializecurHp() { return curHpSpecified; }
    private void ResetcurHp() { curHpSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxHp
    {
      get { return _maxHp ?? default(uint); }
      set { _maxHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxHpSpecified
    {
      get { return _maxHp != null; }
      set { if (value == (_maxHp == null)) _maxHp = value ? this.maxHp : (uint?)null; }
    }
    private bool ShouldSerializemaxHp() { return maxHpSpecified; }
    private void ResetmaxHp() { maxHpSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterId
    {
      get { return _monsterId ?? default(int); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified
    {
      get { return _monsterId != null; }
      set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (int?)null; }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
