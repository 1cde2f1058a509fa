/*
 * Defines protobuf-net message contracts for adding, removing and updating buffs on a role or
 * monster, for an encourge request and its response, and for a team query whose response lists
 * members with their buffs and hit points. Each optional scalar is kept in a nullable backing
 * field. Its public property reads 0 or false while the field is unset, and its companion
 * Specified property reports or changes whether it is set. The library calls the private
 * ShouldSerialize and Reset methods by name to decide whether to write a field or clear it.
 * Repeated fields are read-only lists that are filled in place. Each class keeps an extension
 * object for fields that have no property.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Proto
{
    /// <summary>
    /// Carries one buff for either a role or a monster. On the wire a field is known only by its
    /// tag number, not by its order in the class. Here monsterId has tag 3 although it comes before
    /// buff, which has tag 2, so renumbering any tag breaks messages exchanged with existing peers.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdBuffAddNtf")]
    public class CmdBuffAddNtf : IExtensible
    {
        /// <summary>
        /// Null means the field is absent. This is kept apart from an explicit 0, which is present
        /// and gets written.
        /// </summary>
        private ulong? _roleId;
        private uint? _monsterId;

        /// <summary>
        /// A nested message has no Specified pair. Null alone marks it absent, and a null buff is
        /// not written.
        /// </summary>
        private global::Proto.DtoBuff _buff = null;


        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            // Returns 0 when the field is absent, so a sent 0 and a missing field look the same
            // here. Only roleIdSpecified can tell them apart.
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            // Acts only when the requested state differs from the current one. Setting true while
            // the field is null stores the getter's value, 0, so the field becomes present as 0.
            // Setting false while a value is held clears it to null. Setting true while a value is
            // already held leaves that value untouched.
            set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
        }

        /// <summary>
        /// Found by name, so it may stay private. Returning false stops an absent roleId from being
        /// written at all.
        /// </summary>
        private bool ShouldSerializeroleId()
        {
            return roleIdSpecified;
        }

        /// <summary>
        /// Clears presence by going through roleIdSpecified, which nulls the backing field.
        /// </summary>
        private void ResetroleId()
        {
            roleIdSpecified = false;
        }

        /// <summary>
        /// Tag 3 is kept in step with CmdBuffRemoveNtf and CmdBuffUpdateNtf, which use the same
        /// tags for roleId and monsterId.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"monsterId", DataFormat = DataFormat.TwosComplement)]
        public uint monsterId
        {
            get { return _monsterId ?? default(uint); }
            set { _monsterId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool monsterIdSpecified
        {
            get { return _monsterId != null; }
            // Same presence toggle as roleIdSpecified. Setting true on an unset monsterId makes it
            // present with the value 0.
            set { if (value == (_monsterId == null)) _monsterId = value ? monsterId : (uint?)null; }
        }

        private bool ShouldSerializemonsterId()
        {
            return monsterIdSpecified;
        }

        private void ResetmonsterId()
        {
            monsterIdSpecified = false;
        }

        /// <summary>
        /// DefaultValue(null) matches the null initializer, so an unset buff is treated as the
        /// default and skipped.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"buff", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public global::Proto.DtoBuff buff
        {
            get { return _buff; }
            set { _buff = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Holds fields read from the wire that this class has no property for, so they are not
        /// lost. The store is created lazily, so with createIfMissing false the result may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"CmdBuffRemoveNtf")]
    public class CmdBuffRemoveNtf : IExtensible
    {
        private ulong? _roleId;
        private uint? _monsterId;

        /// <summary>
        /// Created once and never replaced, because the property has no setter. Deserialization
        /// appends into this list, so callers must Clear or Add rather than assign a new list. An
        /// empty list writes nothing.
        /// </summary>
        private readonly List<ulong> _insId = new List<ulong>();


        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
        }

        private bool ShouldSerializeroleId()
        {
            return roleIdSpecified;
        }

        private void ResetroleId()
        {
            roleIdSpecified = false;
        }

        [ProtoMember(3, IsRequired = false, Name = @"monsterId", DataFormat = DataFormat.TwosComplement)]
        public uint monsterId
        {
            get { return _monsterId ?? default(uint); }
            set { _monsterId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool monsterIdSpecified
        {
            get { return _monsterId != null; }
            set { if (value == (_monsterId == null)) _monsterId = value ? monsterId : (uint?)null; }
        }

        private bool ShouldSerializemonsterId()
        {
            return monsterIdSpecified;
        }

        private void ResetmonsterId()
        {
            monsterIdSpecified = false;
        }

        /// <summary>
        /// A repeated field needs no Specified pair, since an empty list already stands for "none
        /// sent". Each element is written under tag 2.
        /// </summary>
        [ProtoMember(2, Name = @"insId", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> insId
        {
            get { return _insId; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same tags as CmdBuffAddNtf for roleId, buff and monsterId, and adds an optional show
    /// flag at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdBuffUpdateNtf")]
    public class CmdBuffUpdateNtf : IExtensible
    {
        private ulong? _roleId;
        private uint? _monsterId;
        private global::Proto.DtoBuff _buff = null;
        private bool? _show;


        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
        }

        private bool ShouldSerializeroleId()
        {
            return roleIdSpecified;
        }

        private void ResetroleId()
        {
            roleIdSpecified = false;
        }

        [ProtoMember(3, IsRequired = false, Name = @"monsterId", DataFormat = DataFormat.TwosComplement)]
        public uint monsterId
        {
            get { return _monsterId ?? default(uint); }
            set { _monsterId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool monsterIdSpecified
        {
            get { return _monsterId != null; }
            set { if (value == (_monsterId == null)) _monsterId = value ? monsterId : (uint?)null; }
        }

        private bool ShouldSerializemonsterId()
        {
            return monsterIdSpecified;
        }

        private void ResetmonsterId()
        {
            monsterIdSpecified = false;
        }

        [ProtoMember(2, IsRequired = false, Name = @"buff", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public global::Proto.DtoBuff buff
        {
            get { return _buff; }
            set { _buff = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"show", DataFormat = DataFormat.Default)]
        public bool show
        {
            // Reads false when absent, so an explicit false sent by a peer can only be told apart
            // through showSpecified.
            get { return _show ?? default(bool); }
            set { _show = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool showSpecified
        {
            get { return _show != null; }
            // Setting true on an unset flag stores false as a present value. Setting false drops
            // the flag entirely, so nothing is written for it.
            set { if (value == (_show == null)) _show = value ? show : (bool?)null; }
        }

        private bool ShouldSerializeshow()
        {
            return showSpecified;
        }

        private void Resetshow()
        {
            showSpecified = false;
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a single optional encourgeId. If it is never assigned, the request is sent with no
    /// fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdBuffEncourgeReq")]
    public class CmdBuffEncourgeReq : IExtensible
    {
        private int? _encourgeId;

        /// <summary>
        /// With TwosComplement, a negative int is written as a full-width varint rather than
        /// zigzag. For example, -1 takes ten bytes while 1 takes one.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"encourgeId", DataFormat = DataFormat.TwosComplement)]
        public int encourgeId
        {
            get { return _encourgeId ?? default(int); }
            set { _encourgeId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool encourgeIdSpecified
        {
            get { return _encourgeId != null; }
            set { if (value == (_encourgeId == null)) _encourgeId = value ? encourgeId : (int?)null; }
        }

        private bool ShouldSerializeencourgeId()
        {
            return encourgeIdSpecified;
        }

        private void ResetencourgeId()
        {
            encourgeIdSpecified = false;
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All four fields are independently optional. A reader that checks result without
    /// resultSpecified sees 0 both when 0 was sent and when nothing was sent.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdBuffEncourgeRes")]
    public class CmdBuffEncourgeRes : IExtensible
    {
        private int? _encourgeId;
        private int? _result;
        private int? _buffId;
        private int? _buffNum;

        [ProtoMember(1, IsRequired = false, Name = @"encourgeId", DataFormat = DataFormat.TwosComplement)]
        public int encourgeId
        {
            get { return _encourgeId ?? default(int); }
            set { _encourgeId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool encourgeIdSpecified
        {
            get { return _encourgeId != null; }
            set { if (value == (_encourgeId == null)) _encourgeId = value ? encourgeId : (int?)null; }
        }

        private bool ShouldSerializeencourgeId()
        {
            return encourgeIdSpecified;
        }

        private void ResetencourgeId()
        {
            encourgeIdSpecified = false;
        }

        [ProtoMember(2, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result ?? default(int); }
            set { _result = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? result : (int?)null; }
        }

        private bool ShouldSerializeresult()
        {
            return resultSpecified;
        }

        private void Resetresult()
        {
            resultSpecified = false;
        }

        /// <summary>
        /// Unset buffId and buffNum both read 0. Check buffIdSpecified and buffNumSpecified before
        /// treating 0 as a real value.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
        public int buffId
        {
            get { return _buffId ?? default(int); }
            set { _buffId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool buffIdSpecified
        {
            get { return _buffId != null; }
            set { if (value == (_buffId == null)) _buffId = value ? buffId : (int?)null; }
        }

        private bool ShouldSerializebuffId()
        {
            return buffIdSpecified;
        }

        private void ResetbuffId()
        {
            buffIdSpecified = false;
        }

        [ProtoMember(4, IsRequired = false, Name = @"buffNum", DataFormat = DataFormat.TwosComplement)]
        public int buffNum
        {
            get { return _buffNum ?? default(int); }
            set { _buffNum = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool buffNumSpecified
        {
            get { return _buffNum != null; }
            set { if (value == (_buffNum == null)) _buffNum = value ? buffNum : (int?)null; }
        }

        private bool ShouldSerializebuffNum()
        {
            return buffNumSpecified;
        }

        private void ResetbuffNum()
        {
            buffNumSpecified = false;
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields, so an instance is sent with no fields of its own. Only the extension store
    /// can carry data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdBuffTeamReq")]
    public class CmdBuffTeamReq : IExtensible
    {

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry of a CmdBuffTeamRes: an optional roleId, its buffs, and optional current and
    /// maximum hit points.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuffTeamMember")]
    public class BuffTeamMember : IExtensible
    {
        private ulong? _roleId;
        private int? _curHp;
        private int? _maxHp;
        /// <summary>
        /// Read-only and filled in place, like the other repeated fields. Entries that arrive when
        /// a message is read are appended to it, not swapped for a fresh list.
        /// </summary>
        private readonly List<DtoBuff> _buff = new List<DtoBuff>();


        [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
        }

        private bool ShouldSerializeroleId()
        {
            return roleIdSpecified;
        }

        private void ResetroleId()
        {
            roleIdSpecified = false;
        }

        /// <summary>
        /// Tag 2 sits between roleId (tag 1) and curHp (tag 3). Each DtoBuff is written as a nested
        /// message, and none are written when the list is empty.
        /// </summary>
        [ProtoMember(2, Name = @"buff", DataFormat = DataFormat.Default)]
        public List<DtoBuff> buff
        {
            get { return _buff; }
        }

  
        /// <summary>
        /// curHp and maxHp are set and checked independently, and nothing here keeps curHp within
        /// maxHp or above zero.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"curHp", DataFormat = DataFormat.TwosComplement)]
        public int curHp
        {
            get { return _curHp ?? default(int); }
            set { _curHp = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool curHpSpecified
        {
            get { return _curHp != null; }
            // Setting true on an unset curHp makes it present as 0, the same toggle used by every
            // Specified property here.
            set { if (value == (_curHp == null)) _curHp = value ? curHp : (int?)null; }
        }

        private bool ShouldSerializecurHp()
        {
            return curHpSpecified;
        }

        private void ResetcurHp()
        {
            curHpSpecified = false;
        }

        [ProtoMember(4, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
        public int maxHp
        {
            get { return _maxHp ?? default(int); }
            set { _maxHp = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool maxHpSpecified
        {
            get { return _maxHp != null; }
            // Setting false clears maxHp so it is skipped when written. Reading maxHp afterwards
            // returns 0.
            set { if (value == (_maxHp == null)) _maxHp = value ? maxHp : (int?)null; }
        }

        private bool ShouldSerializemaxHp()
        {
            return maxHpSpecified;
        }

        private void ResetmaxHp()
        {
            maxHpSpecified = false;
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The reply to CmdBuffTeamReq. Its only content is the member list, which is written as
    /// repeated nested messages under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdBuffTeamRes")]
    public class CmdBuffTeamRes : IExtensible
    {

        /// <summary>
        /// Created once and never replaced. Add members to it in place, because there is no setter
        /// to assign a new list.
        /// </summary>
        private readonly List<BuffTeamMember> _member = new List<BuffTeamMember>();

        [ProtoMember(1, Name = @"member", DataFormat = DataFormat.Default)]
        public List<BuffTeamMember> member
        {
            get { return _member; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
