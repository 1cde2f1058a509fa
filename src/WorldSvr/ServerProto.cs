/*
 * Defines the protobuf-net message contracts the world server exchanges: a record describing one
 * server and four command messages that carry that record or related state. Every scalar field
 * keeps a nullable backing field, so "never set" and "set to zero or false" stay distinct. The
 * public property hides this by reading as the type's default. A paired Specified property and
 * private ShouldSerialize/Reset methods expose and clear that presence, and protobuf-net consults
 * ShouldSerialize before writing a member, so only set fields reach the wire. Repeated fields are
 * readonly lists created with the object and filled in place, and each class keeps undeclared
 * fields in an extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace WorldSvr
{
    /// <summary>
    /// One server's record, sent as each element of CmdClientWorldServerListRes.sd and as the
    /// single sd of CmdServerWorldRegServerReq. Members carry tags 1 to 14. The tag, not the
    /// property name or declaration order, identifies a field on the wire, so renumbering a tag
    /// breaks compatibility with peers that use the old numbering.
    /// </summary>
    [Serializable, ProtoContract(Name = "ServerData")]
    public class ServerData : IExtensible
    {
        /// <summary>
        /// Null means the field was absent from the received message or never assigned, and that is
        /// exactly what svrIdSpecified reports.
        /// </summary>
        private uint? _svrId;
        /// <summary>
        /// A byte[] field has no value-type default: when unset it reads back as null and is not
        /// written. The contents are raw bytes, and no text encoding is applied here.
        /// </summary>
        private byte[] _svrName;
        private uint? _svrFlag;
        private byte[] _svrAddr;
        private uint? _svrPort;
        private uint? _maxRegCount;
        private uint? _maxConnCount;
        private bool? _online;
        private uint? _onlineNum;
        private uint? _regNum;
        private uint? _openTime;
        private bool? _isAppleTest;
        private uint? _createState;
        private uint? _recommendState;

        /// <summary>
        /// TwosComplement writes the uint as a plain varint, so small values are short on the wire:
        /// 5 encodes as the single byte 0x05, while 300 needs two bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "svrId", DataFormat = DataFormat.TwosComplement)]
        public uint svrId
        {
            // An unset id reads as 0, which cannot be told apart from an explicit 0 unless
            // svrIdSpecified is checked.
            get { return _svrId ?? default(uint); }
            set { _svrId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool svrIdSpecified
        {
            get { return _svrId != null; }
            set
            {
                // Acts only when the requested presence differs from the current one. With _svrId
                // null, setting true compares true == true, so the getter's 0 is stored and the
                // field becomes present. Setting true while it holds 7 compares true == false, so
                // 7 is kept. Setting false while it holds 7 clears it to null.
                if (value == (_svrId == null))
                    _svrId = value ? this.svrId : (uint?)null;
            }
        }
        /// <summary>
        /// These are found by naming convention: ShouldSerialize{Property} decides whether the
        /// member is written, and Reset{Property} returns it to unset. Renaming the property
        /// without renaming this pair breaks the link silently.
        /// </summary>
        private bool ShouldSerializesvrId() { return svrIdSpecified; }
        private void ResetsvrId() { svrIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "svrName", DataFormat = DataFormat.Default)]
        public byte[] svrName
        {
            // An unset name comes back as null rather than an empty array, so callers must
            // null-check before reading bytes.
            get { return _svrName ?? (_svrName = null); }
            set { _svrName = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool svrNameSpecified
        {
            get { return _svrName != null; }
            set
            {
                // Setting false on a present name only drops the reference; the array itself is
                // left untouched and may still be held elsewhere.
                if (value == (_svrName == null))
                    _svrName = value ? this.svrName : null;
            }
        }
        private bool ShouldSerializesvrName() { return svrNameSpecified; }
        private void ResetsvrName() { svrNameSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "svrFlag", DataFormat = DataFormat.TwosComplement)]
        public uint svrFlag
        {
            get { return _svrFlag ?? default(uint); }
            set { _svrFlag = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool svrFlagSpecified
        {
            get { return _svrFlag != null; }
            set
            {
                if (value == (_svrFlag == null))
                    _svrFlag = value ? this.svrFlag : (uint?)null;
            }
        }
        private bool ShouldSerializesvrFlag() { return svrFlagSpecified; }
        private void ResetsvrFlag() { svrFlagSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "svrAddr", DataFormat = DataFormat.Default)]
        public byte[] svrAddr
        {
            // Same null-when-unset rule as svrName: the address bytes are whatever the sender put
            // there, with no parsing or validation in this class.
            get { return _svrAddr ?? (_svrAddr = null); }
            set { _svrAddr = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool svrAddrSpecified
        {
            get { return _svrAddr != null; }
            set
            {
                if (value == (_svrAddr == null))
                    _svrAddr = value ? this.svrAddr : null;
            }
        }
        private bool ShouldSerializesvrAddr() { return svrAddrSpecified; }
        private void ResetsvrAddr() { svrAddrSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = "svrPort", DataFormat = DataFormat.TwosComplement)]
        public uint svrPort
        {
            // An omitted port reads as 0, so check svrPortSpecified before treating 0 as a real
            // port.
            get { return _svrPort ?? default(uint); }
            set { _svrPort = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool svrPortSpecified
        {
            get { return _svrPort != null; }
            set
            {
                if (value == (_svrPort == null))
                    _svrPort = value ? this.svrPort : (uint?)null;
            }
        }
        private bool ShouldSerializesvrPort() { return svrPortSpecified; }
        private void ResetsvrPort() { svrPortSpecified = false; }

        [ProtoMember(6, IsRequired = false, Name = "maxRegCount", DataFormat = DataFormat.TwosComplement)]
        public uint maxRegCount
        {
            get { return _maxRegCount ?? default(uint); }
            set { _maxRegCount = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool maxRegCountSpecified
        {
            get { return _maxRegCount != null; }
            set
            {
                if (value == (_maxRegCount == null))
                    _maxRegCount = value ? this.maxRegCount : (uint?)null;
            }
        }
        private bool ShouldSerializemaxRegCount() { return maxRegCountSpecified; }
        private void ResetmaxRegCount() { maxRegCountSpecified = false; }

        [ProtoMember(7, IsRequired = false, Name = "maxConnCount", DataFormat = DataFormat.TwosComplement)]
        public uint maxConnCount
        {
            get { return _maxConnCount ?? default(uint); }
            set { _maxConnCount = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool maxConnCountSpecified
        {
            get { return _maxConnCount != null; }
            set
            {
                if (value == (_maxConnCount == null))
                    _maxConnCount = value ? this.maxConnCount : (uint?)null;
            }
        }
        private bool ShouldSerializemaxConnCount() { return maxConnCountSpecified; }
        private void ResetmaxConnCount() { maxConnCountSpecified = false; }

        /// <summary>
        /// A bool with DataFormat.Default is sent as a varint 0 or 1. A present false is still
        /// written, whereas an unset one is skipped entirely.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "online", DataFormat = DataFormat.Default)]
        public bool online
        {
            // An absent flag reads as false; only onlineSpecified distinguishes "sent false" from
            // "not sent".
            get { return _online ?? default(bool); }
            set { _online = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool onlineSpecified
        {
            get { return _online != null; }
            set
            {
                if (value == (_online == null))
                    _online = value ? this.online : (bool?)null;
            }
        }
        private bool ShouldSerializeonline() { return onlineSpecified; }
        private void Resetonline() { onlineSpecified = false; }

        [ProtoMember(9, IsRequired = false, Name = "onlineNum", DataFormat = DataFormat.TwosComplement)]
        public uint onlineNum
        {
            // The count is whatever the sender supplied; nothing here checks it against
            // maxConnCount or any other limit.
            get { return _onlineNum ?? default(uint); }
            set { _onlineNum = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool onlineNumSpecified
        {
            get { return _onlineNum != null; }
            set
            {
                if (value == (_onlineNum == null))
                    _onlineNum = value ? this.onlineNum : (uint?)null;
            }
        }
        private bool ShouldSerializeonlineNum() { return onlineNumSpecified; }
        private void ResetonlineNum() { onlineNumSpecified = false; }

        [ProtoMember(10, IsRequired = false, Name = "regNum", DataFormat = DataFormat.TwosComplement)]
        public uint regNum
        {
            get { return _regNum ?? default(uint); }
            set { _regNum = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool regNumSpecified
        {
            get { return _regNum != null; }
            set
            {
                if (value == (_regNum == null))
                    _regNum = value ? this.regNum : (uint?)null;
            }
        }
        private bool ShouldSerializeregNum() { return regNumSpecified; }
        private void ResetregNum() { regNumSpecified = false; }

        [ProtoMember(11, IsRequired = false, Name = "openTime", DataFormat = DataFormat.TwosComplement)]
        public uint openTime
        {
            // The stored uint is passed through unchanged; any unit or epoch is decided by the
            // code that sets and reads it.
            get { return _openTime ?? default(uint); }
            set { _openTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool openTimeSpecified
        {
            get { return _openTime != null; }
            set
            {
                if (value == (_openTime == null))
                    _openTime = value ? this.openTime : (uint?)null;
            }
        }
        private bool ShouldSerializeopenTime() { return openTimeSpecified; }
        private void ResetopenTime() { openTimeSpecified = false; }

        [ProtoMember(12, IsRequired = false, Name = "isAppleTest", DataFormat = DataFormat.Default)]
        public bool isAppleTest
        {
            get { return _isAppleTest ?? default(bool); }
            set { _isAppleTest = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool isAppleTestSpecified
        {
            get { return _isAppleTest != null; }
            set
            {
                if (value == (_isAppleTest == null))
                    _isAppleTest = value ? this.isAppleTest : (bool?)null;
            }
        }
        private bool ShouldSerializeisAppleTest() { return isAppleTestSpecified; }
        private void ResetisAppleTest() { isAppleTestSpecified = false; }

        [ProtoMember(13, IsRequired = false, Name = "createState", DataFormat = DataFormat.TwosComplement)]
        public uint createState
        {
            get { return _createState ?? default(uint); }
            set { _createState = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool createStateSpecified
        {
            get { return _createState != null; }
            set
            {
                if (value == (_createState == null))
                    _createState = value ? this.createState : (uint?)null;
            }
        }
        private bool ShouldSerializecreateState() { return createStateSpecified; }
        private void ResetcreateState() { createStateSpecified = false; }

        /// <summary>
        /// Tag 14 is the highest in this contract, so a new field must take a fresh number above
        /// every tag already used.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = "recommendState", DataFormat = DataFormat.TwosComplement)]
        public uint recommendState
        {
            get { return _recommendState ?? default(uint); }
            set { _recommendState = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool recommendStateSpecified
        {
            get { return _recommendState != null; }
            set
            {
                if (value == (_recommendState == null))
                    _recommendState = value ? this.recommendState : (uint?)null;
            }
        }
        private bool ShouldSerializerecommendState() { return recommendStateSpecified; }
        private void ResetrecommendState() { recommendStateSpecified = false; }
        /// <summary>
        /// Returns the store for fields this contract does not declare. With createIfMissing false
        /// it returns null when nothing has been stored yet; with true it creates the store on
        /// first use and keeps it in extensionObject.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Stays null until unrecognised tags arrive or an extension is requested with
        /// createIfMissing. It holds those tags so a read-then-write sends them back unchanged.
        /// </summary>
        private IExtension extensionObject;
    }

    /// <summary>
    /// A response listing server records plus several optional selection values. The lists have no
    /// setters, so both the deserializer and callers fill them through the getters.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdClientWorldServerListRes")]
    public class CmdClientWorldServerListRes : IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so sd is never null. An empty list writes nothing and
        /// reads back as empty, not null.
        /// </summary>
        private readonly List<ServerData> _sd = new List<ServerData>();
        private readonly List<uint> _ids = new List<uint>();
        private uint? _zoneId;
        private uint? _now;
        private uint? _lastSvrId;
        /// <summary>
        /// Deserializing into an instance whose lists already hold entries appends to them rather
        /// than replacing them, so use a fresh instance for each message.
        /// </summary>
        private readonly List<uint> _newSvIds = new List<uint>();
        private uint? _defaultSvrId;
        private uint? _option;

        /// <summary>
        /// There is no IsRequired or ShouldSerialize here, because a repeated field's presence is
        /// simply its element count. Each ServerData is written as a length-delimited nested
        /// message under tag 1.
        /// </summary>
        [ProtoMember(1, Name = "sd", DataFormat = DataFormat.Default)]
        public List<ServerData> sd
        {
            get { return _sd; }
        }

        /// <summary>
        /// IsPacked is not set, so each id is written with its own tag followed by its varint.
        /// </summary>
        [ProtoMember(2, Name = "ids", DataFormat = DataFormat.TwosComplement)]
        public List<uint> ids
        {
            get { return _ids; }
        }

        [ProtoMember(3, IsRequired = false, Name = "zoneId", DataFormat = DataFormat.TwosComplement)]
        public uint zoneId
        {
            // An absent zoneId reads as 0; check zoneIdSpecified to tell it from an explicit zone
            // 0.
            get { return _zoneId ?? default(uint); }
            set { _zoneId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool zoneIdSpecified
        {
            get { return _zoneId != null; }
            set
            {
                if (value == (_zoneId == null))
                    _zoneId = value ? this.zoneId : (uint?)null;
            }
        }
        private bool ShouldSerializezoneId() { return zoneIdSpecified; }
        private void ResetzoneId() { zoneIdSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "now", DataFormat = DataFormat.TwosComplement)]
        public uint now
        {
            get { return _now ?? default(uint); }
            set { _now = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nowSpecified
        {
            get { return _now != null; }
            set
            {
                if (value == (_now == null))
                    _now = value ? this.now : (uint?)null;
            }
        }
        private bool ShouldSerializenow() { return nowSpecified; }
        private void Resetnow() { nowSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = "lastSvrId", DataFormat = DataFormat.TwosComplement)]
        public uint lastSvrId
        {
            // As with every optional uint here, 0 is what an unset value reads as, so a sender
            // that means "none" and a sender that omitted the field look the same unless
            // lastSvrIdSpecified is checked.
            get { return _lastSvrId ?? default(uint); }
            set { _lastSvrId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastSvrIdSpecified
        {
            get { return _lastSvrId != null; }
            set
            {
                if (value == (_lastSvrId == null))
                    _lastSvrId = value ? this.lastSvrId : (uint?)null;
            }
        }
        private bool ShouldSerializelastSvrId() { return lastSvrIdSpecified; }
        private void ResetlastSvrId() { lastSvrIdSpecified = false; }

        [ProtoMember(6, Name = "newSvIds", DataFormat = DataFormat.TwosComplement)]
        public List<uint> newSvIds
        {
            get { return _newSvIds; }
        }

        [ProtoMember(7, IsRequired = false, Name = "defaultSvrId", DataFormat = DataFormat.TwosComplement)]
        public uint defaultSvrId
        {
            // Read defaultSvrIdSpecified first if 0 could be a valid server id, since an omitted
            // field also reads as 0.
            get { return _defaultSvrId ?? default(uint); }
            set { _defaultSvrId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool defaultSvrIdSpecified
        {
            get { return _defaultSvrId != null; }
            set
            {
                if (value == (_defaultSvrId == null))
                    _defaultSvrId = value ? this.defaultSvrId : (uint?)null;
            }
        }
        private bool ShouldSerializedefaultSvrId() { return defaultSvrIdSpecified; }
        private void ResetdefaultSvrId() { defaultSvrIdSpecified = false; }

        [ProtoMember(8, IsRequired = false, Name = "option", DataFormat = DataFormat.TwosComplement)]
        public uint option
        {
            get { return _option ?? default(uint); }
            set { _option = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool optionSpecified
        {
            get { return _option != null; }
            set
            {
                if (value == (_option == null))
                    _option = value ? this.option : (uint?)null;
            }
        }
        private bool ShouldSerializeoption() { return optionSpecified; }
        private void Resetoption() { optionSpecified = false; }
        /// <summary>
        /// Same extension hook as ServerData; each message instance keeps its own store.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// A request carrying one nested ServerData record and a list of signed ids.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdServerWorldRegServerReq")]
    public class CmdServerWorldRegServerReq : IExtensible
    {
        /// <summary>
        /// A nested message field in which null means absent, so there is no Specified pair.
        /// Readers must null-check sd before touching its fields.
        /// </summary>
        private ServerData _sd;
        private readonly List<int> _mergeIds = new List<int>();

        /// <summary>
        /// DefaultValue(null) marks null as the default, so a null sd is skipped when writing and
        /// stays null after reading a message that lacks tag 1.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "sd", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ServerData sd
        {
            get { return _sd; }
            set { _sd = value; }
        }

        /// <summary>
        /// A List&lt;int&gt; written with TwosComplement takes each value as a sign-extended
        /// varint. A negative id therefore costs ten bytes; for example -1 takes ten bytes while 1
        /// takes one.
        /// </summary>
        [ProtoMember(2, Name = "mergeIds", DataFormat = DataFormat.TwosComplement)]
        public List<int> mergeIds
        {
            get { return _mergeIds; }
        }
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// Carries two optional uint state values. Their tags here, 1 and 2, are unrelated to the
    /// createState and recommendState tags 13 and 14 in ServerData.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdServerWorldSendGSStateReq")]
    public class CmdServerWorldSendGSStateReq : IExtensible
    {
        private uint? _createState;
        private uint? _recommandState;

        /// <summary>
        /// Tag 2 even though it is declared first. Tags decide wire identity, so swapping the two
        /// numbers would make peers read each value as the other.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "createState", DataFormat = DataFormat.TwosComplement)]
        public uint createState
        {
            get { return _createState ?? default(uint); }
            set { _createState = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool createStateSpecified
        {
            get { return _createState != null; }
            set
            {
                // Same presence toggle as the other Specified setters: it stores the getter's 0
                // only when turning presence on from unset.
                if (value == (_createState == null))
                    _createState = value ? this.createState : (uint?)null;
            }
        }
        private bool ShouldSerializecreateState() { return createStateSpecified; }
        private void ResetcreateState() { createStateSpecified = false; }

        /// <summary>
        /// Tag 1. The Name string matters only for schema output; matching on the wire is by this
        /// number alone.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "recommandState", DataFormat = DataFormat.TwosComplement)]
        public uint recommandState
        {
            get { return _recommandState ?? default(uint); }
            set { _recommandState = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool recommandStateSpecified
        {
            get { return _recommandState != null; }
            set
            {
                if (value == (_recommandState == null))
                    _recommandState = value ? this.recommandState : (uint?)null;
            }
        }
        private bool ShouldSerializerecommandState() { return recommandStateSpecified; }
        private void ResetrecommandState() { recommandStateSpecified = false; }
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// A reply to the registration request, holding a result code and an open time, both optional
    /// uints.
    /// </summary>
    [Serializable, ProtoContract(Name = "CmdServerWorldRegServerRes")]
    public class CmdServerWorldRegServerRes : IExtensible
    {
        private uint? _res;
        private uint? _openTime;

        [ProtoMember(1, IsRequired = false, Name = "res", DataFormat = DataFormat.TwosComplement)]
        public uint res
        {
            // An omitted res reads as 0, and resSpecified is the only way to know whether the
            // sender set it.
            get { return _res ?? default(uint); }
            set { _res = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool resSpecified
        {
            get { return _res != null; }
            set
            {
                if (value == (_res == null))
                    _res = value ? this.res : (uint?)null;
            }
        }
        private bool ShouldSerializeres() { return resSpecified; }
        private void Resetres() { resSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "openTime", DataFormat = DataFormat.TwosComplement)]
        public uint openTime
        {
            // Absent or explicit zero look identical through this getter; openTimeSpecified tells
            // them apart.
            get { return _openTime ?? default(uint); }
            set { _openTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool openTimeSpecified
        {
            get { return _openTime != null; }
            set
            {
                if (value == (_openTime == null))
                    _openTime = value ? this.openTime : (uint?)null;
            }
        }
        private bool ShouldSerializeopenTime() { return openTimeSpecified; }
        private void ResetopenTime() { openTimeSpecified = false; }
        /// <summary>
        /// Preserves any fields a newer sender adds to this reply, so relaying the object does not
        /// drop them.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Per instance, and created lazily through GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
    }
}
