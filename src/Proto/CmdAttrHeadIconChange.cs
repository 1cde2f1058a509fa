/*
 * Defines protobuf-net message contracts for role attribute traffic: head icon changes, level seal
 * experience, an experience ball, a phone-binding award, transform state and rage. Each optional
 * scalar sits in a nullable backing field. Its public property reads the type's default when the
 * field is unset, and a companion Specified flag reports and toggles presence. A private
 * ShouldSerialize/Reset pair lets protobuf-net write only the members that were set. Every class
 * also keeps an extension object so that fields it does not declare can be held when reading. The
 * classes share no state and need no call order.
 */
namespace Proto
{
    /// <summary>
    /// 修改头像挂件
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrHeadIconChangeReq")]
    public class CmdAttrHeadIconChangeReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A fresh instance has every field unset, so it serializes with no members until a
        /// property is assigned.
        /// </summary>
        public CmdAttrHeadIconChangeReq() {}
        
        /// <summary>
        /// Null means the field was never set or was cleared. This is what separates an absent
        /// value from an explicit 0 on the wire.
        /// </summary>
        private int? _headIcon;
        /// <summary>
        /// Tag 1 is this member's wire identity, and changing it breaks decoding with any peer that
        /// uses the same message. TwosComplement writes a plain varint, so a negative value costs
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int headIcon
        {
            // An unset field reads as 0, so check headIconSpecified wherever 0 and absent must be
            // told apart.
            get { return _headIcon ?? default(int); }
            // Any assignment, including 0, marks the field present, so it will be serialized.
            set { _headIcon = value; }
        }
        /// <summary>
        /// Kept out of XML output and property grids because it mirrors the backing field rather
        /// than holding data of its own.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool headIconSpecified
        {
            get { return _headIcon != null; }
            set 
            {
                // Acts only when the requested state differs from the current one. If the field is
                // unset and this is set true, it becomes 0, the getter's default. If the field is
                // 5 and this is set true, it stays 5. If the field is 5 and this is set false, it
                // becomes null.
                if (value == (_headIcon == null))
                    _headIcon = value ? this.headIcon : (int?)null;
            }
        }
        /// <summary>
        /// protobuf-net finds this by naming convention and calls it to decide whether to write the
        /// member, so an unset field is left out of the payload entirely.
        /// </summary>
        private bool ShouldSerializeheadIcon() { return headIconSpecified; }
        /// <summary>
        /// protobuf-net calls this to return the member to its unset state. It goes through the
        /// Specified setter, so the field becomes null.
        /// </summary>
        private void ResetheadIcon() { headIconSpecified = false; }
        /// <summary>
        /// Holds data that protobuf-net reads for tags this class does not declare. It stays null
        /// until something asks for it to be created.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is hidden from ordinary callers. With
        /// createIfMissing false it returns whatever is stored, which is null if no extension
        /// object was ever created.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 修改头像挂件通知
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrHeadIconChangeNtf")]
    public class CmdAttrHeadIconChangeNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both members are optional and independent, so a notice may carry either one alone.
        /// Readers should test each Specified flag.
        /// </summary>
        public CmdAttrHeadIconChangeNtf() {}
        
        private int? _currHeadIcon;
        /// <summary>
        /// This tag 1 is independent of the request's tag 1, because each message contract has its
        /// own numbering.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"currHeadIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currHeadIcon
        {
            get { return _currHeadIcon ?? default(int); }
            set { _currHeadIcon = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool currHeadIconSpecified
        {
            get { return _currHeadIcon != null; }
            set 
            {
                // Same toggle rule as the request. Turning presence on for an unset field stores
                // 0, and turning it off discards the value.
                if (value == (_currHeadIcon == null))
                    _currHeadIcon = value ? this.currHeadIcon : (int?)null;
            }
        }
        private bool ShouldSerializecurrHeadIcon() { return currHeadIconSpecified; }
        private void ResetcurrHeadIcon() { currHeadIconSpecified = false; }
        
        /// <summary>
        /// Unsigned 64-bit value. TwosComplement encodes it as an ordinary varint, so the full
        /// ulong range round-trips.
        /// </summary>
        private ulong? _roleId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set 
            {
                // If roleId is unset and roleIdSpecified is set true, roleId reads 0 and is now
                // written. Setting the flag back to false omits it again.
                if (value == (_roleId == null))
                    _roleId = value ? this.roleId : (ulong?)null;
            }
        }
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        private void ResetroleId() { roleIdSpecified = false; }
        /// <summary>
        /// Unknown tags received with this notice are kept here rather than dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 升级封印上限和经验
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrLevelSealDataNtf")]
    public class CmdAttrLevelSealDataNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Uses the same three tags with the same types as CmdAttrLevelSealExpInfoRes, so a payload
        /// of one decodes as the other.
        /// </summary>
        public CmdAttrLevelSealDataNtf() {}
        
        /// <summary>
        /// A long allows negative values. With TwosComplement, a negative exp is sent as a ten-byte
        /// varint.
        /// </summary>
        private long? _exp;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp ?? default(long); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set 
            {
                // If exp is unset and expSpecified is set true, exp becomes 0 and is serialized.
                // Setting it true again leaves the stored value as it is.
                if (value == (_exp == null))
                    _exp = value ? this.exp : (long?)null;
            }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }
        
        /// <summary>
        /// Unsigned, so a level can never be negative here. An unset lvl and an explicit 0 look the
        /// same through the getter.
        /// </summary>
        private uint? _lvl;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lvl
        {
            get { return _lvl ?? default(uint); }
            set { _lvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lvlSpecified
        {
            get { return _lvl != null; }
            set 
            {
                if (value == (_lvl == null))
                    _lvl = value ? this.lvl : (uint?)null;
            }
        }
        private bool ShouldSerializelvl() { return lvlSpecified; }
        private void Resetlvl() { lvlSpecified = false; }
        
        /// <summary>
        /// Stored as a uint. The code attaches no unit to it, and nothing here relates it to exp or
        /// lvl.
        /// </summary>
        private uint? _sealtime;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"sealtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint sealtime
        {
            get { return _sealtime ?? default(uint); }
            set { _sealtime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool sealtimeSpecified
        {
            get { return _sealtime != null; }
            set 
            {
                // Clearing presence nulls the field, so a later read returns 0 until a value is
                // assigned again.
                if (value == (_sealtime == null))
                    _sealtime = value ? this.sealtime : (uint?)null;
            }
        }
        private bool ShouldSerializesealtime() { return sealtimeSpecified; }
        private void Resetsealtime() { sealtimeSpecified = false; }
        /// <summary>
        /// Extension storage for this notice only. It is not shared with any other message
        /// instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 获得经验请求
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrLevelSealGetExpReq")]
    public class CmdAttrLevelSealGetExpReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no members, so an instance built locally serializes to an empty payload. Only
        /// the message type itself carries information.
        /// </summary>
        public CmdAttrLevelSealGetExpReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 获得等级封印经验信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrLevelSealExpInfoReq")]
    public class CmdAttrLevelSealExpInfoReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Also has no members. It differs from CmdAttrLevelSealGetExpReq only by its contract
        /// name, which does not travel on the wire, so the two payloads are identical bytes.
        /// </summary>
        public CmdAttrLevelSealExpInfoReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 获得等级封印经验信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrLevelSealExpInfoRes")]
    public class CmdAttrLevelSealExpInfoRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same members, tags and types as CmdAttrLevelSealDataNtf, so the two share one wire
        /// layout.
        /// </summary>
        public CmdAttrLevelSealExpInfoRes() {}
        
        /// <summary>
        /// Signed like the notice's exp. A value that was never sent reads as 0.
        /// </summary>
        private long? _exp;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp ?? default(long); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set 
            {
                // The same presence toggle as elsewhere. Setting expSpecified false after a decode
                // drops the received value before re-serializing.
                if (value == (_exp == null))
                    _exp = value ? this.exp : (long?)null;
            }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }
        
        private uint? _lvl;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lvl
        {
            get { return _lvl ?? default(uint); }
            set { _lvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool lvlSpecified
        {
            get { return _lvl != null; }
            set 
            {
                // If lvl is 7 and lvlSpecified is set false, lvl reads 0 and is not written.
                // Setting it true afterwards stores 0, not 7.
                if (value == (_lvl == null))
                    _lvl = value ? this.lvl : (uint?)null;
            }
        }
        private bool ShouldSerializelvl() { return lvlSpecified; }
        private void Resetlvl() { lvlSpecified = false; }
        
        private uint? _sealtime;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"sealtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint sealtime
        {
            get { return _sealtime ?? default(uint); }
            set { _sealtime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool sealtimeSpecified
        {
            get { return _sealtime != null; }
            set 
            {
                // Only a change of state has an effect. Assigning the flag its current value
                // leaves sealtime untouched.
                if (value == (_sealtime == null))
                    _sealtime = value ? this.sealtime : (uint?)null;
            }
        }
        private bool ShouldSerializesealtime() { return sealtimeSpecified; }
        private void Resetsealtime() { sealtimeSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 创建大球
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrExpBallNtf")]
    public class CmdAttrExpBallNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Five independent optional members. The class does not check that any combination of them
        /// is present or consistent.
        /// </summary>
        public CmdAttrExpBallNtf() {}
        
        /// <summary>
        /// Unsigned, unlike the signed exp in the level seal messages. A long payload with a
        /// negative exp would not decode to a meaningful value here.
        /// </summary>
        private ulong? _exp;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong exp
        {
            get { return _exp ?? default(ulong); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set 
            {
                if (value == (_exp == null))
                    _exp = value ? this.exp : (ulong?)null;
            }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }
        
        /// <summary>
        /// Nothing here ties begin to end. Each one is set, serialized and checked on its own.
        /// </summary>
        private uint? _begin;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint begin
        {
            get { return _begin ?? default(uint); }
            set { _begin = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool beginSpecified
        {
            get { return _begin != null; }
            set 
            {
                if (value == (_begin == null))
                    _begin = value ? this.begin : (uint?)null;
            }
        }
        private bool ShouldSerializebegin() { return beginSpecified; }
        private void Resetbegin() { beginSpecified = false; }
        
        /// <summary>
        /// Tag 3. An unset end reads 0, the same as an explicit 0, so check endSpecified.
        /// </summary>
        private uint? _end;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint end
        {
            get { return _end ?? default(uint); }
            set { _end = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool endSpecified
        {
            get { return _end != null; }
            set 
            {
                if (value == (_end == null))
                    _end = value ? this.end : (uint?)null;
            }
        }
        private bool ShouldSerializeend() { return endSpecified; }
        private void Resetend() { endSpecified = false; }
        
        /// <summary>
        /// Unsigned and unchecked. The class places no range on per and does not derive it from exp
        /// or expTotal.
        /// </summary>
        private uint? _per;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"per", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint per
        {
            get { return _per ?? default(uint); }
            set { _per = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool perSpecified
        {
            get { return _per != null; }
            set 
            {
                if (value == (_per == null))
                    _per = value ? this.per : (uint?)null;
            }
        }
        private bool ShouldSerializeper() { return perSpecified; }
        private void Resetper() { perSpecified = false; }
        
        /// <summary>
        /// Tag 5. expTotal is not computed from exp or any other member; it holds only what was
        /// assigned or decoded.
        /// </summary>
        private ulong? _expTotal;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"expTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong expTotal
        {
            get { return _expTotal ?? default(ulong); }
            set { _expTotal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool expTotalSpecified
        {
            get { return _expTotal != null; }
            set 
            {
                // If expTotal is unset and expTotalSpecified is set true, it becomes 0 and is
                // written as a one-byte varint after the tag.
                if (value == (_expTotal == null))
                    _expTotal = value ? this.expTotal : (ulong?)null;
            }
        }
        private bool ShouldSerializeexpTotal() { return expTotalSpecified; }
        private void ResetexpTotal() { expTotalSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 领绑定手机奖励
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrBindPhoneAwardTakeReq")]
    public class CmdAttrBindPhoneAwardTakeReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty request with no members. Sending it carries only the message type.
        /// </summary>
        public CmdAttrBindPhoneAwardTakeReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 领绑定手机奖励（返回值）
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrBindPhoneAwardTakeRes")]
    public class CmdAttrBindPhoneAwardTakeRes : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only member is ret. A reply without it decodes with retSpecified false.
        /// </summary>
        public CmdAttrBindPhoneAwardTakeRes() {}
        
        /// <summary>
        /// The code attaches no meaning to particular ret values. An unset ret reads as 0, just
        /// like an explicit 0, so retSpecified is the only way to tell them apart.
        /// </summary>
        private uint? _ret;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret ?? default(uint); }
            set { _ret = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool retSpecified
        {
            get { return _ret != null; }
            set 
            {
                // If ret is unset and retSpecified is set true, ret becomes 0 and is serialized as
                // present.
                if (value == (_ret == null))
                    _ret = value ? this.ret : (uint?)null;
            }
        }
        private bool ShouldSerializeret() { return retSpecified; }
        private void Resetret() { retSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 请求切换请求包
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrTransformReq")]
    public class CmdAttrTransformReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Empty request. Any data it needs must come from context outside the message.
        /// </summary>
        public CmdAttrTransformReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 切换状态
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrTransformStateNtf")]
    public class CmdAttrTransformStateNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries the transform flag and an end value. The class does not require one to accompany
        /// the other.
        /// </summary>
        public CmdAttrTransformStateNtf() {}
        
        /// <summary>
        /// The nullable bool has three states: null for absent, false and true. The getter folds
        /// absent into false.
        /// </summary>
        private bool? _isTransform;
        /// <summary>
        /// DataFormat.Default for a bool writes a varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"isTransform", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isTransform
        {
            get { return _isTransform ?? default(bool); }
            set { _isTransform = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool isTransformSpecified
        {
            get { return _isTransform != null; }
            set 
            {
                // If isTransform is unset and isTransformSpecified is set true, isTransform
                // becomes false and is written explicitly as 0.
                if (value == (_isTransform == null))
                    _isTransform = value ? this.isTransform : (bool?)null;
            }
        }
        private bool ShouldSerializeisTransform() { return isTransformSpecified; }
        private void ResetisTransform() { isTransformSpecified = false; }
        
        /// <summary>
        /// Unsigned 64-bit. The class attaches no unit or epoch to it and does not compare it
        /// against anything.
        /// </summary>
        private ulong? _transformEndTime;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"transformEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong transformEndTime
        {
            get { return _transformEndTime ?? default(ulong); }
            set { _transformEndTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool transformEndTimeSpecified
        {
            get { return _transformEndTime != null; }
            set 
            {
                // Clearing the flag nulls the stored end value, so a later read returns 0.
                if (value == (_transformEndTime == null))
                    _transformEndTime = value ? this.transformEndTime : (ulong?)null;
            }
        }
        private bool ShouldSerializetransformEndTime() { return transformEndTimeSpecified; }
        private void ResettransformEndTime() { transformEndTimeSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// 怒气信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAttrRoleRageNtf")]
    public class CmdAttrRoleRageNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries current and maximum rage as two separate optional members.
        /// </summary>
        public CmdAttrRoleRageNtf() {}
        
        /// <summary>
        /// Signed, so negative values are accepted and encode as ten-byte varints.
        /// </summary>
        private int? _curRage;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"curRage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curRage
        {
            get { return _curRage ?? default(int); }
            set { _curRage = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool curRageSpecified
        {
            get { return _curRage != null; }
            set 
            {
                if (value == (_curRage == null))
                    _curRage = value ? this.curRage : (int?)null;
            }
        }
        private bool ShouldSerializecurRage() { return curRageSpecified; }
        private void ResetcurRage() { curRageSpecified = false; }
        
        /// <summary>
        /// No relation between curRage and maxRage is enforced. As far as this class goes, curRage
        /// may exceed maxRage.
        /// </summary>
        private int? _maxRage;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"maxRage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxRage
        {
            get { return _maxRage ?? default(int); }
            set { _maxRage = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxRageSpecified
        {
            get { return _maxRage != null; }
            set 
            {
                // If maxRage is unset and maxRageSpecified is set true, it becomes 0 and is
                // serialized. Setting the flag false discards any value.
                if (value == (_maxRage == null))
                    _maxRage = value ? this.maxRage : (int?)null;
            }
        }
        private bool ShouldSerializemaxRage() { return maxRageSpecified; }
        private void ResetmaxRage() { maxRageSpecified = false; }
        /// <summary>
        /// Extension storage for this notice. It stays null unless protobuf-net or a caller
        /// requests it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
