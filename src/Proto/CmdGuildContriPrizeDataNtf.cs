/*
 * Carries five optional unsigned values as a protobuf-net message. Each value sits in a nullable
 * field, so "never set" and "set to zero" stay distinct. A getter turns an absent value into 0,
 * and a setter always marks the value present. The matching Specified flag reports and toggles
 * presence. protobuf-net finds the private ShouldSerialize and Reset methods by name and uses them
 * to decide what to write. Fields read from the wire that this class does not declare are kept in
 * the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildContriPrizeDataNtf")]
  public class CmdGuildContriPrizeDataNtf : global::ProtoBuf.IExtensible
  {
    public CmdGuildContriPrizeDataNtf() {}
    
    /// <summary>
    /// Null means field 1 was neither received nor assigned. Any assignment, including 0, makes the
    /// value present, and a present value is written.
    /// </summary>
    private uint? _curAddMoney;
    /// <summary>
    /// Field number 1 is the value's wire identity. With varint encoding, 300 goes out as tag byte
    /// 0x08 followed by 0xAC 0x02, so changing the number breaks agreement with whatever decodes
    /// these bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curAddMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curAddMoney
    {
      // An absent value reads as 0, so a caller that must tell a real 0 from a missing value
      // checks curAddMoneySpecified instead.
      get { return _curAddMoney ?? default(uint); }
      set { _curAddMoney = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curAddMoneySpecified
    {
      get { return _curAddMoney != null; }
      set 
      { 
        // Acts only when the requested state differs from the current one. With the field null,
        // setting true stores this.curAddMoney, which is 0. With the field at 5, setting true
        // leaves 5 untouched. Setting false discards the value.
        if (value == (_curAddMoney== null))
          _curAddMoney = value ? this.curAddMoney : (uint?)null;
      }
    }
    /// <summary>
    /// Found by name through reflection; returning false keeps field 1 off the wire entirely.
    /// </summary>
    private bool ShouldSerializecurAddMoney() { return curAddMoneySpecified; }
    private void ResetcurAddMoney() { curAddMoneySpecified = false; }
    
    private uint? _maxAddMoney;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxAddMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxAddMoney
    {
      get { return _maxAddMoney ?? default(uint); }
      set { _maxAddMoney = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxAddMoneySpecified
    {
      get { return _maxAddMoney != null; }
      set 
      { 
        if (value == (_maxAddMoney== null))
          _maxAddMoney = value ? this.maxAddMoney : (uint?)null;
      }
    }
    private bool ShouldSerializemaxAddMoney() { return maxAddMoneySpecified; }
    private void ResetmaxAddMoney() { maxAddMoneySpecified = false; }
    
    private uint? _lastPrizeRefreshTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastPrizeRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastPrizeRefreshTime
    {
      get { return _lastPrizeRefreshTime ?? default(uint); }
      set { _lastPrizeRefreshTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastPrizeRefreshTimeSpecified
    {
      get { return _lastPrizeRefreshTime != null; }
      set 
      { 
        if (value == (_lastPrizeRefreshTime== null))
          _lastPrizeRefreshTime = value ? this.lastPrizeRefreshTime : (uint?)null;
      }
    }
    private bool ShouldSerializelastPrizeRefreshTime() { return lastPrizeRefreshTimeSpecified; }
    private void ResetlastPrizeRefreshTime() { lastPrizeRefreshTimeSpecified = false; }
    
    private uint? _prizeGainFlag;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"prizeGainFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint prizeGainFlag
    {
      get { return _prizeGainFlag ?? default(uint); }
      set { _prizeGainFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool prizeGainFlagSpecified
    {
      get { return _prizeGainFlag != null; }
      set 
      { 
        if (value == (_prizeGainFlag== null))
          _prizeGainFlag = value ? this.prizeGainFlag : (uint?)null;
      }
    }
    private bool ShouldSerializeprizeGainFlag() { return prizeGainFlagSpecified; }
    private void ResetprizeGainFlag() { prizeGainFlagSpecified = false; }
    
    private uint? _lastPrizeGainTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastPrizeGainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastPrizeGainTime
    {
      get { return _lastPrizeGainTime ?? default(uint); }
      set { _lastPrizeGainTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastPrizeGainTimeSpecified
    {
      get { return _lastPrizeGainTime != null; }
      set 
      { 
        if (value == (_lastPrizeGainTime== null))
          _lastPrizeGainTime = value ? this.lastPrizeGainTime : (uint?)null;
      }
    }
    private bool ShouldSerializelastPrizeGainTime() { return lastPrizeGainTimeSpecified; }
    private void ResetlastPrizeGainTime() { lastPrizeGainTimeSpecified = false; }
    
    /// <summary>
    /// Created on demand; holds fields whose numbers this class does not declare, so they survive a
    /// decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is reached only through IExtensible. With
    /// createIfMissing false it returns null when nothing was ever stored.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
