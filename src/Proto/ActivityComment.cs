/*
 * Holds one activity's settings as a protobuf-net message and works out, field by field, whether
 * each value is set. Each optional scalar is kept in a nullable backing field, where null means
 * absent. Its property pair reads that field: the value getter falls back to the type default, and
 * the Specified flag reports presence. The ShouldSerialize and Reset methods follow the naming
 * convention that protobuf-net and System.ComponentModel look up by reflection. They make the
 * serializer write only the fields that are present. Repeated fields are fixed lists filled in
 * place. Unread wire data goes to the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Proto{
  /// <summary>
  /// Serializable allows runtime binary serialization of the fields. ProtoContract marks the class
  /// for protobuf-net, and Name gives the message name used in its schema. Field identity on the
  /// wire comes from each ProtoMember number, not from the property name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityComment")]
  public class ActivityComment : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null backing value means the field was never set or read. Each scalar pair below reads
    /// this to tell absent apart from an explicit zero.
    /// </summary>
    private uint? _id;
    private uint? _begin;
    private uint? _end;
    /// <summary>
    /// For byte arrays, null means absent. An empty array still counts as present and is written as
    /// a zero-length field.
    /// </summary>
    private byte[] _name = null;
    private byte[] _picId = null;
    /// <summary>
    /// Readonly and never null. With no setter, deserialization has to add elements to this same
    /// instance, and callers fill it in place instead of replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.ActivityItems> _actItems = new global::System.Collections.Generic.List<Proto.ActivityItems>();
    /// <summary>
    /// Repeated unsigned values. Packed encoding isn't requested, so protobuf-net writes each
    /// element under its own tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _accountTypes = new global::System.Collections.Generic.List<uint>();
    private bool? _isActive;
    private uint? _actTemplate;
    private byte[] _commtn = null;
    private uint? _flag;
    private byte[] _picTile = null;
    private bool? _dailyReset;
    private uint? _version;
    private uint? _endShowTime;
    private bool? _isShowDetail;
    private uint? _backBegin;
    private uint? _minLvl;
    private uint? _maxLvl;
    private uint? _minVip;
    private uint? _maxVip;
    private bool? _bReturnRole;
    private uint? _batch;
    private uint? _MinLevel;
    private uint? _OffLineDay;
    private uint? _curBat;
    private readonly global::System.Collections.Generic.List<uint> _jionBat = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// A nested message. Unlike the scalars, it has no Specified pair: null alone marks it absent.
    /// </summary>
    private ActivityMailInfo _mail = null;
    private uint? _jhmminLevel;
    private uint? _footUpTime;
    /// <summary>
    /// Storage for fields the contract doesn't declare, created on demand through
    /// GetExtensionObject at the end of the class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// TwosComplement on an unsigned field gives a plain varint, so 5 takes one byte and 300 takes
    /// two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      // Returns 0 when unset, so this getter can't tell absent from zero; check idSpecified for
      // that.
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // Acts only when the request changes presence. Setting true while _id is null stores
      // this.id, which is 0, so the field becomes an explicit 0. Setting false while set clears it
      // to null. Setting true while already set keeps the current value.
      set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by name and skips field 1 when it returns false. Assigning id = 0
    /// makes it non-null, so the 0 is still written.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    /// <summary>
    /// Clears the field back to absent, the same as setting idSpecified to false.
    /// </summary>
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint begin
    {
      // Same pattern as id: 0 when unset, and presence comes from beginSpecified.
      get { return _begin ?? default(uint); }
      set { _begin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool beginSpecified
    {
      get { return _begin != null; }
      set { if (value == (_begin == null)) _begin = value ? this.begin : (uint?)null; }
    }
    private bool ShouldSerializebegin() { return beginSpecified; }
    private void Resetbegin() { beginSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint end
    {
      // Returns 0 when unset. Nothing here checks end against begin.
      get { return _end ?? default(uint); }
      set { _end = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endSpecified
    {
      get { return _end != null; }
      set { if (value == (_end == null)) _end = value ? this.end : (uint?)null; }
    }
    private bool ShouldSerializeend() { return endSpecified; }
    private void Resetend() { endSpecified = false; }

    /// <summary>
    /// DataFormat.Default on a byte array writes it as length-delimited raw bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      // Returns the stored array itself, so changing its elements changes this message.
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      // Setting true while _name is null assigns this.name, which is also null, so nothing
      // changes. To make the field present, a non-null array has to be assigned.
      set { if (value == (_name == null)) _name = value ? this.name : (byte[]) null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// Wire tag 6. Tag numbers need not be contiguous, but they must stay stable for old data to
    /// read back correctly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] picId
    {
      get { return _picId; }
      set { _picId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool picIdSpecified
    {
      get { return _picId != null; }
      // As with name, setting this true has no effect until an array is assigned.
      set { if (value == (_picId == null)) _picId = value ? this.picId : (byte[]) null; }
    }
    private bool ShouldSerializepicId() { return picIdSpecified; }
    private void ResetpicId() { picIdSpecified = false; }

    /// <summary>
    /// Repeated nested messages, each written as its own length-delimited entry under tag 7.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"actItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.ActivityItems> actItems
    {
      // Returns the live list, so any edit is written the next time the message is serialized.
      get { return _actItems; }
    }

    /// <summary>
    /// Repeated varints under tag 8. An empty list writes nothing, and there is no Specified flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"accountTypes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> accountTypes
    {
      get { return _accountTypes; }
    }

    /// <summary>
    /// A boolean on the wire is a varint, 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isActive
    {
      // Returns false when unset. Use isActiveSpecified to tell unset apart from false.
      get { return _isActive ?? default(bool); }
      set { _isActive = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isActiveSpecified
    {
      get { return _isActive != null; }
      // Setting true while unset stores an explicit false, which is then serialized.
      set { if (value == (_isActive == null)) _isActive = value ? this.isActive : (bool?)null; }
    }
    private bool ShouldSerializeisActive() { return isActiveSpecified; }
    private void ResetisActive() { isActiveSpecified = false; }

    /// <summary>
    /// Optional varint, tag 10. It follows the same null-means-absent pattern as id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"actTemplate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actTemplate
    {
      get { return _actTemplate ?? default(uint); }
      set { _actTemplate = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actTemplateSpecified
    {
      get { return _actTemplate != null; }
      set { if (value == (_actTemplate == null)) _actTemplate = value ? this.actTemplate : (uint?)null; }
    }
    private bool ShouldSerializeactTemplate() { return actTemplateSpecified; }
    private void ResetactTemplate() { actTemplateSpecified = false; }

    /// <summary>
    /// Optional byte array, tag 11. It becomes present only when a non-null array is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"commtn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] commtn
    {
      get { return _commtn; }
      set { _commtn = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool commtnSpecified
    {
      get { return _commtn != null; }
      set { if (value == (_commtn == null)) _commtn = value ? this.commtn : (byte[]) null; }
    }
    private bool ShouldSerializecommtn() { return commtnSpecified; }
    private void Resetcommtn() { commtnSpecified = false; }

    /// <summary>
    /// Optional varint, tag 12. It returns 0 when unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flag
    {
      get { return _flag ?? default(uint); }
      set { _flag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool flagSpecified
    {
      get { return _flag != null; }
      set { if (value == (_flag == null)) _flag = value ? this.flag : (uint?)null; }
    }
    private bool ShouldSerializeflag() { return flagSpecified; }
    private void Resetflag() { flagSpecified = false; }

    /// <summary>
    /// Optional byte array, tag 13, handled like name and picId.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"picTile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] picTile
    {
      get { return _picTile; }
      set { _picTile = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool picTileSpecified
    {
      get { return _picTile != null; }
      set { if (value == (_picTile == null)) _picTile = value ? this.picTile : (byte[]) null; }
    }
    private bool ShouldSerializepicTile() { return picTileSpecified; }
    private void ResetpicTile() { picTileSpecified = false; }

    /// <summary>
    /// Optional boolean, tag 14. It returns false when unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"dailyReset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool dailyReset
    {
      get { return _dailyReset ?? default(bool); }
      set { _dailyReset = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dailyResetSpecified
    {
      get { return _dailyReset != null; }
      set { if (value == (_dailyReset == null)) _dailyReset = value ? this.dailyReset : (bool?)null; }
    }
    private bool ShouldSerializedailyReset() { return dailyResetSpecified; }
    private void ResetdailyReset() { dailyResetSpecified = false; }

    /// <summary>
    /// Optional varint, tag 15. Reading it unset gives 0, and versionSpecified tells that apart
    /// from a real 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint version
    {
      get { return _version ?? default(uint); }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (uint?)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    /// <summary>
    /// Optional varint, tag 16, using the same presence rules as the other scalars.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"endShowTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint endShowTime
    {
      get { return _endShowTime ?? default(uint); }
      set { _endShowTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endShowTimeSpecified
    {
      get { return _endShowTime != null; }
      set { if (value == (_endShowTime == null)) _endShowTime = value ? this.endShowTime : (uint?)null; }
    }
    private bool ShouldSerializeendShowTime() { return endShowTimeSpecified; }
    private void ResetendShowTime() { endShowTimeSpecified = false; }

    /// <summary>
    /// Optional boolean, tag 17.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isShowDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isShowDetail
    {
      get { return _isShowDetail ?? default(bool); }
      set { _isShowDetail = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isShowDetailSpecified
    {
      get { return _isShowDetail != null; }
      set { if (value == (_isShowDetail == null)) _isShowDetail = value ? this.isShowDetail : (bool?)null; }
    }
    private bool ShouldSerializeisShowDetail() { return isShowDetailSpecified; }
    private void ResetisShowDetail() { isShowDetailSpecified = false; }

    /// <summary>
    /// Optional varint, tag 18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"backBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint backBegin
    {
      get { return _backBegin ?? default(uint); }
      set { _backBegin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool backBeginSpecified
    {
      get { return _backBegin != null; }
      set { if (value == (_backBegin == null)) _backBegin = value ? this.backBegin : (uint?)null; }
    }
    private bool ShouldSerializebackBegin() { return backBeginSpecified; }
    private void ResetbackBegin() { backBeginSpecified = false; }

    /// <summary>
    /// Optional varint, tag 19. This class doesn't check it against maxLvl; each is stored and
    /// written independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"minLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minLvl
    {
      get { return _minLvl ?? default(uint); }
      set { _minLvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool minLvlSpecified
    {
      get { return _minLvl != null; }
      set { if (value == (_minLvl == null)) _minLvl = value ? this.minLvl : (uint?)null; }
    }
    private bool ShouldSerializeminLvl() { return minLvlSpecified; }
    private void ResetminLvl() { minLvlSpecified = false; }

    /// <summary>
    /// Optional varint, tag 20. It returns 0 when unset, so read it together with maxLvlSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"maxLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxLvl
    {
      get { return _maxLvl ?? default(uint); }
      set { _maxLvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxLvlSpecified
    {
      get { return _maxLvl != null; }
      set { if (value == (_maxLvl == null)) _maxLvl = value ? this.maxLvl : (uint?)null; }
    }
    private bool ShouldSerializemaxLvl() { return maxLvlSpecified; }
    private void ResetmaxLvl() { maxLvlSpecified = false; }

    /// <summary>
    /// Optional varint, tag 21. Like the level pair, it isn't compared with maxVip here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"minVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint minVip
    {
      get { return _minVip ?? default(uint); }
      set { _minVip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool minVipSpecified
    {
      get { return _minVip != null; }
      set { if (value == (_minVip == null)) _minVip = value ? this.minVip : (uint?)null; }
    }
    private bool ShouldSerializeminVip() { return minVipSpecified; }
    private void ResetminVip() { minVipSpecified = false; }

    /// <summary>
    /// Optional varint, tag 22.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"maxVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxVip
    {
      get { return _maxVip ?? default(uint); }
      set { _maxVip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxVipSpecified
    {
      get { return _maxVip != null; }
      set { if (value == (_maxVip == null)) _maxVip = value ? this.maxVip : (uint?)null; }
    }
    private bool ShouldSerializemaxVip() { return maxVipSpecified; }
    private void ResetmaxVip() { maxVipSpecified = false; }

    /// <summary>
    /// Optional boolean, tag 23.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"bReturnRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bReturnRole
    {
      get { return _bReturnRole ?? default(bool); }
      set { _bReturnRole = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bReturnRoleSpecified
    {
      get { return _bReturnRole != null; }
      set { if (value == (_bReturnRole == null)) _bReturnRole = value ? this.bReturnRole : (bool?)null; }
    }
    private bool ShouldSerializebReturnRole() { return bReturnRoleSpecified; }
    private void ResetbReturnRole() { bReturnRoleSpecified = false; }

    /// <summary>
    /// Optional varint, tag 24.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint batch
    {
      get { return _batch ?? default(uint); }
      set { _batch = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool batchSpecified
    {
      get { return _batch != null; }
      set { if (value == (_batch == null)) _batch = value ? this.batch : (uint?)null; }
    }
    private bool ShouldSerializebatch() { return batchSpecified; }
    private void Resetbatch() { batchSpecified = false; }

    /// <summary>
    /// A separate field, tag 25, distinct from minLvl at tag 19. Each has its own backing value and
    /// presence flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"MinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint MinLevel
    {
      get { return _MinLevel ?? default(uint); }
      set { _MinLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool MinLevelSpecified
    {
      get { return _MinLevel != null; }
      set { if (value == (_MinLevel == null)) _MinLevel = value ? this.MinLevel : (uint?)null; }
    }
    private bool ShouldSerializeMinLevel() { return MinLevelSpecified; }
    private void ResetMinLevel() { MinLevelSpecified = false; }

    /// <summary>
    /// Optional varint, tag 26.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"OffLineDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint OffLineDay
    {
      get { return _OffLineDay ?? default(uint); }
      set { _OffLineDay = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool OffLineDaySpecified
    {
      get { return _OffLineDay != null; }
      set { if (value == (_OffLineDay == null)) _OffLineDay = value ? this.OffLineDay : (uint?)null; }
    }
    private bool ShouldSerializeOffLineDay() { return OffLineDaySpecified; }
    private void ResetOffLineDay() { OffLineDaySpecified = false; }

    /// <summary>
    /// Optional varint, tag 27.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"curBat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curBat
    {
      get { return _curBat ?? default(uint); }
      set { _curBat = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curBatSpecified
    {
      get { return _curBat != null; }
      set { if (value == (_curBat == null)) _curBat = value ? this.curBat : (uint?)null; }
    }
    private bool ShouldSerializecurBat() { return curBatSpecified; }
    private void ResetcurBat() { curBatSpecified = false; }

    /// <summary>
    /// Repeated varints under tag 28, with the same fill-in-place rule as accountTypes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, Name=@"jionBat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> jionBat
    {
      get { return _jionBat; }
    }

    /// <summary>
    /// DefaultValue(null) tells component-model tools that null is the default. protobuf-net writes
    /// the nested message only when it is non-null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ActivityMailInfo mail
    {
      // Returns the stored instance by reference, so edits to it are seen by this message.
      get { return _mail; }
      set { _mail = value; }
    }

    /// <summary>
    /// Optional varint, tag 30, using the same presence pattern as the other scalars.
    /// </summary>
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"jhmminLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint jhmminLevel
    {
      get { return _jhmminLevel ?? default(uint); }
      set { _jhmminLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool jhmminLevelSpecified
    {
      get { return _jhmminLevel != null; }
      set { if (value == (_jhmminLevel == null)) _jhmminLevel = value ? this.jhmminLevel : (uint?)null; }
    }
    private bool ShouldSerializejhmminLevel() { return jhmminLevelSpecified; }
    private void ResetjhmminLevel() { jhmminLevelSpecified = false; }

    /// <summary>
    /// Optional varint, tag 32.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"footUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint footUpTime
    {
      get { return _footUpTime ?? default(uint); }
      set { _footUpTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool footUpTimeSpecified
    {
      get { return _footUpTime != null; }
      // Same presence toggle as id: setting true while unset stores an explicit 0.
      set { if (value == (_footUpTime == null)) _footUpTime = value ? this.footUpTime : (uint?)null; }
    }
    private bool ShouldSerializefootUpTime() { return footUpTimeSpecified; }
    private void ResetfootUpTime() { footUpTimeSpecified = false; }

    /// <summary>
    /// An explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. It forwards the field by ref so the library can create the store when
    /// createIfMissing is true and save it back into extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
