/*
 * Defines protobuf-net message contracts for team commands. Each class maps properties to numbered
 * protobuf fields, and its only logic is tracking which optional fields are present. Each optional
 * scalar keeps a nullable backing value in which null means absent. Its property reads absent as
 * the type's default, a paired Specified flag exposes and toggles presence, and
 * ShouldSerialize/Reset methods let the serializer skip or clear the field. Repeated fields are
 * read-only lists created with the object and filled in place by the serializer. Every class
 * implements IExtensible, so unknown fields met while decoding are kept in a lazily created store
 * and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    /// <summary>
    /// Carries three optional varint fields numbered 1 to 3. A freshly constructed instance has all
    /// three absent, so serializing it writes no fields, only any retained extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamChangeTeamInfoNtf")]
    public class CmdTeamChangeTeamInfoNtf : global::ProtoBuf.IExtensible
    {
      
        /// <summary>
        /// Null means field 1 was never assigned and was not present in decoded data; keeping it
        /// nullable is what lets an explicit 0 be told apart from an absent field.
        /// </summary>
        private uint? _target;
    
        private uint? _lowlvl;

        private uint? _highlvl;
        /// <summary>
        /// Holds fields found during deserialization that this contract does not declare, so they
        /// survive a decode and re-encode; it stays null until first needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the uint as a plain varint: 300 becomes the two bytes 0xAC 0x02
        /// after the key. IsRequired = false lets decoding succeed when the field is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint target
        {
            // Absent reads as 0, so callers that must distinguish an explicit 0 from a field that
            // was not sent have to check targetSpecified instead.
            get { return _target ?? default(uint); }
            // Any assignment, 0 included, marks the field present and therefore serialized.
            set { _target = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) keep this presence flag out of XML serialization and
        /// property grids, leaving it a programmatic switch only.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetSpecified
        {
            get { return _target != null; }
            // Acts only when the requested state differs from the current one. Setting true while
            // _target is null makes value == (null == null) true and stores the getter's 0.
            // Setting false discards the value. Setting true while 7 is stored compares true ==
            // false and leaves 7 untouched.
            set { if (value == (_target == null)) _target = value ? this.target : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its name and writes field 1 only when it returns true,
        /// so an absent field costs no bytes.
        /// </summary>
        private bool ShouldSerializetarget() { return targetSpecified; }
        /// <summary>
        /// Clears the member by going through the flag setter, which nulls the stored value.
        /// </summary>
        private void Resettarget() { targetSpecified = false; }

        /// <summary>
        /// Uses the same encoding as field 1. The class places no constraint between lowlvl and
        /// highlvl, so each is written exactly as assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "lowlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lowlvl
        {
            get { return _lowlvl ?? default(uint); }
            set { _lowlvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lowlvlSpecified
        {
            get { return _lowlvl != null; }
            // Follows the same presence rule as targetSpecified: true on an absent field makes it
            // present with the value 0.
            set { if (value == (_lowlvl == null)) _lowlvl = value ? this.lowlvl : (uint?)null; }
        }
        private bool ShouldSerializelowlvl() { return lowlvlSpecified; }
        private void Resetlowlvl() { lowlvlSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "highlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint highlvl
        {
            get { return _highlvl ?? default(uint); }
            set { _highlvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool highlvlSpecified
        {
            get { return _highlvl != null; }
            set { if (value == (_highlvl == null)) _highlvl = value ? this.highlvl : (uint?)null; }
        }
        private bool ShouldSerializehighlvl() { return highlvlSpecified; }
        private void Resethighlvl() { highlvlSpecified = false; }
        /// <summary>
        /// Explicit interface implementation keeps the accessor off the public surface.
        /// Extensible.GetExtensionObject creates the store in extensionObject only when
        /// createIfMissing is true, and otherwise may hand back null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Declares no members, so it encodes to an empty payload unless extension data was captured;
    /// the type alone carries its meaning.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamLeaderStartSearchReq")]
    public class CmdTeamLeaderStartSearchReq : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Also has no fields, so its bytes are identical to those of CmdTeamLeaderStartSearchReq and
    /// cannot by themselves tell the two apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamLeaderStartSearchRes")]
    public class CmdTeamLeaderStartSearchRes : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes a repeated field with an optional scalar. Unlike op, target has no presence flag,
    /// because an empty list simply writes nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamStartSearchReq")]
    public class CmdTeamStartSearchReq : global::ProtoBuf.IExtensible
    {
      
        /// <summary>
        /// Created once and readonly, so the property never returns null. Deserializing or merging
        /// into an existing instance appends to this same list, so entries already held are kept
        /// alongside the decoded ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _target = new global::System.Collections.Generic.List<uint>();
    
        private uint? _op;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Has no IsPacked setting, so each element is written as its own field-1 entry: the list
        /// {5, 9} becomes two key-plus-varint pairs, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> target
        {
            // Get-only, so callers change the contents with Add or Clear rather than replacing the
            // list.
            get { return _target; }
        }
  
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint op
        {
            // Absent op reads as 0, the same as a sent 0; use opSpecified to tell them apart.
            get { return _op ?? default(uint); }
            set { _op = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool opSpecified
        {
            get { return _op != null; }
            set { if (value == (_op == null)) _op = value ? this.op : (uint?)null; }
        }
        private bool ShouldSerializeop() { return opSpecified; }
        private void Resetop() { opSpecified = false; }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields; only its type distinguishes it from the other empty messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamStartSearchRes")]
    public class CmdTeamStartSearchRes : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields, so sending it conveys nothing beyond its type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamTmpLeaveReq")]
    public class CmdTeamTmpLeaveReq : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its only field uses number 10 rather than 1, the same number and type the flag field has in
    /// CmdTeamAnnounceInveiteNtf.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamAnnounceInveite")]
    public class CmdTeamAnnounceInveite : global::ProtoBuf.IExtensible
    {
        private uint? _flag;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 10 still fits in a one-byte key: (10 &lt;&lt; 3) | 0 = 80 = 0x50, below 0x80. Field
        /// numbers 1 to 15 all fit this way.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has eleven optional fields numbered 1 to 11, each with its own presence flag; only the
    /// fields that were assigned or decoded are written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamAnnounceInveiteNtf")]
    public class CmdTeamAnnounceInveiteNtf : global::ProtoBuf.IExtensible
    {
      
        private uint? _teamId;
    
        private uint? _targetId;
    
        private uint? _lowlvl;
    
        private uint? _highlvl;
    
        /// <summary>
        /// Holds raw bytes; no text encoding is applied in this class.
        /// </summary>
        private byte[] _leaderName;
    
        private uint? _leaderOcc;
    
        private ulong? _leaderId;
    
        private uint? _leaderLevel;
    
        private uint? _leaderVip;
    
        private uint? _flag;
    
        private uint? _leaderHeadIcon;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint teamId
        {
            get { return _teamId ?? default(uint); }
            set { _teamId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool teamIdSpecified
        {
            get { return _teamId != null; }
            set { if (value == (_teamId == null)) _teamId = value ? this.teamId : (uint?)null; }
        }
        private bool ShouldSerializeteamId() { return teamIdSpecified; }
        private void ResetteamId() { teamIdSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint targetId
        {
            get { return _targetId ?? default(uint); }
            set { _targetId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetIdSpecified
        {
            get { return _targetId != null; }
            set { if (value == (_targetId == null)) _targetId = value ? this.targetId : (uint?)null; }
        }
        private bool ShouldSerializetargetId() { return targetIdSpecified; }
        private void ResettargetId() { targetIdSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lowlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lowlvl
        {
            get { return _lowlvl ?? default(uint); }
            set { _lowlvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lowlvlSpecified
        {
            get { return _lowlvl != null; }
            set { if (value == (_lowlvl == null)) _lowlvl = value ? this.lowlvl : (uint?)null; }
        }
        private bool ShouldSerializelowlvl() { return lowlvlSpecified; }
        private void Resetlowlvl() { lowlvlSpecified = false; }
    
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"highlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint highlvl
        {
            get { return _highlvl ?? default(uint); }
            set { _highlvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool highlvlSpecified
        {
            get { return _highlvl != null; }
            set { if (value == (_highlvl == null)) _highlvl = value ? this.highlvl : (uint?)null; }
        }
        private bool ShouldSerializehighlvl() { return highlvlSpecified; }
        private void Resethighlvl() { highlvlSpecified = false; }
    
        /// <summary>
        /// DataFormat.Default for a byte array writes a length-delimited field: a 5-byte name costs
        /// one key byte, one length byte and the 5 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] leaderName
        {
            // The ?? null is a no-op: an absent name reads as null, unlike the numeric fields,
            // which read as 0.
            get { return _leaderName ?? null; }
            set { _leaderName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool leaderNameSpecified
        {
            get { return _leaderName != null; }
            // Because the getter returns null for an absent array, setting leaderNameSpecified to
            // true while absent stores null again and the field stays absent; assign an array to
            // make it present. An empty array counts as present and is written with length 0.
            set { if (value == (_leaderName == null)) _leaderName = value ? this.leaderName : (byte[])null; }
        }
        private bool ShouldSerializeleaderName() { return leaderNameSpecified; }
        private void ResetleaderName() { leaderNameSpecified = false; }
    
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"leaderOcc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint leaderOcc
        {
            get { return _leaderOcc ?? default(uint); }
            set { _leaderOcc = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool leaderOccSpecified
        {
            get { return _leaderOcc != null; }
            set { if (value == (_leaderOcc == null)) _leaderOcc = value ? this.leaderOcc : (uint?)null; }
        }
        private bool ShouldSerializeleaderOcc() { return leaderOccSpecified; }
        private void ResetleaderOcc() { leaderOccSpecified = false; }

        /// <summary>
        /// The only 64-bit field: as a varint it takes from one byte up to ten bytes for 2^64 − 1,
        /// and it reads as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong leaderId
        {
            get { return _leaderId ?? default(ulong); }
            set { _leaderId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool leaderIdSpecified
        {
            get { return _leaderId != null; }
            set { if (value == (_leaderId == null)) _leaderId = value ? this.leaderId : (ulong?)null; }
        }
        private bool ShouldSerializeleaderId() { return leaderIdSpecified; }
        private void ResetleaderId() { leaderIdSpecified = false; }

        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"leaderLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint leaderLevel
        {
            get { return _leaderLevel ?? default(uint); }
            set { _leaderLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool leaderLevelSpecified
        {
            get { return _leaderLevel != null; }
            set { if (value == (_leaderLevel == null)) _leaderLevel = value ? this.leaderLevel : (uint?)null; }
        }
        private bool ShouldSerializeleaderLevel() { return leaderLevelSpecified; }
        private void ResetleaderLevel() { leaderLevelSpecified = false; }
    
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"leaderVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint leaderVip
        {
            get { return _leaderVip ?? default(uint); }
            set { _leaderVip = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool leaderVipSpecified
        {
            get { return _leaderVip != null; }
            set { if (value == (_leaderVip == null)) _leaderVip = value ? this.leaderVip : (uint?)null; }
        }
        private bool ShouldSerializeleaderVip() { return leaderVipSpecified; }
        private void ResetleaderVip() { leaderVipSpecified = false; }

        /// <summary>
        /// Field 10 here has the same number and varint format as the flag in
        /// CmdTeamAnnounceInveite.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// Field 11 still fits a one-byte key: (11 &lt;&lt; 3) = 88.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"leaderHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint leaderHeadIcon
        {
            get { return _leaderHeadIcon ?? default(uint); }
            set { _leaderHeadIcon = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool leaderHeadIconSpecified
        {
            get { return _leaderHeadIcon != null; }
            set { if (value == (_leaderHeadIcon == null)) _leaderHeadIcon = value ? this.leaderHeadIcon : (uint?)null; }
        }
        private bool ShouldSerializeleaderHeadIcon() { return leaderHeadIconSpecified; }
        private void ResetleaderHeadIcon() { leaderHeadIconSpecified = false; }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Pairs an optional uint with an optional bool, which read as 0 and false when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamDetailTeamsReq")]
    public class CmdTeamDetailTeamsReq : global::ProtoBuf.IExtensible
    {
      
        private uint? _target;
    
        /// <summary>
        /// The nullable bool has three states (absent, false, true), but the public property
        /// collapses absent and false into false.
        /// </summary>
        private bool? _op;
        private global::ProtoBuf.IExtension extensionObject;
    
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint target
        {
            get { return _target ?? default(uint); }
            set { _target = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetSpecified
        {
            get { return _target != null; }
            set { if (value == (_target == null)) _target = value ? this.target : (uint?)null; }
        }
        private bool ShouldSerializetarget() { return targetSpecified; }
        private void Resettarget() { targetSpecified = false; }
    
        /// <summary>
        /// DataFormat.Default writes a bool as a varint 0 or 1, so an explicit false still costs a
        /// key plus one byte, while an absent op costs none.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool op
        {
            get { return _op ?? default(bool); }
            set { _op = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool opSpecified
        {
            get { return _op != null; }
            // Setting opSpecified to true while absent stores false, which makes an explicit false
            // present on the wire.
            set { if (value == (_op == null)) _op = value ? this.op : (bool?)null; }
        }
        private bool ShouldSerializeop() { return opSpecified; }
        private void Resetop() { opSpecified = false; }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Repeats fields 1 and 2 of CmdTeamDetailTeamsReq with the same numbers and types, and adds a
    /// repeated field 3 of NearTeam entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamDetailTeamsRes")]
    public class CmdTeamDetailTeamsRes : global::ProtoBuf.IExtensible
    {
      
        private uint? _target;
    
        private bool? _op;
    
        /// <summary>
        /// Readonly and never null; entries decoded from field 3 are appended here in the order
        /// they appear on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<NearTeam> _teams = new global::System.Collections.Generic.List<NearTeam>();
        private global::ProtoBuf.IExtension extensionObject;
    
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint target
        {
            get { return _target ?? default(uint); }
            set { _target = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetSpecified
        {
            get { return _target != null; }
            set { if (value == (_target == null)) _target = value ? this.target : (uint?)null; }
        }
        private bool ShouldSerializetarget() { return targetSpecified; }
        private void Resettarget() { targetSpecified = false; }
    
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool op
        {
            get { return _op ?? default(bool); }
            set { _op = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool opSpecified
        {
            get { return _op != null; }
            set { if (value == (_op == null)) _op = value ? this.op : (bool?)null; }
        }
        private bool ShouldSerializeop() { return opSpecified; }
        private void Resetop() { opSpecified = false; }

        /// <summary>
        /// Writes each NearTeam as its own length-delimited field-3 entry, so list order is
        /// preserved and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<NearTeam> teams
        {
            get { return _teams; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields; its payload is empty unless extension data was captured.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamCancelSearchReq")]
    public class CmdTeamCancelSearchReq : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Has no fields, and its bytes match those of CmdTeamCancelSearchReq.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamCancelSearchRes")]
    public class CmdTeamCancelSearchRes : global::ProtoBuf.IExtensible
    {
        
        private global::ProtoBuf.IExtension extensionObject;
    
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                                            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
