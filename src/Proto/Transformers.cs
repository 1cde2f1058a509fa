/*
 * Defines protobuf-net message contracts for rings: per-ring state, a notification carrying the
 * current ring id and a list of rings, and request and response pairs for the enhance, star, and
 * ring-change actions, plus a skin-change request. Every scalar field follows the same presence
 * pattern. A nullable uint backing field records whether the value was set. A public uint property
 * reads it as 0 when absent. A Specified flag exposes presence, and the ShouldSerialize/Reset pair
 * lets protobuf-net skip unset fields. Repeated fields are read-only lists that callers fill in
 * place, and each class keeps an extension object for unknown fields.
 */
namespace Proto
{
    /// <summary>
    /// Holds the state of one ring and is the element type of CmdTransformersDataInfoNtf.ring. Its
    /// tag numbers (1 to 8) fix the wire layout, so renaming a property is harmless but renumbering
    /// or retyping one breaks every peer that reads these bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransformersRing")]
    public class TransformersRing : global::ProtoBuf.IExtensible
    {
        public TransformersRing() {}
        
        /// <summary>
        /// Null means the field was never set or was absent from the input; any non-null value,
        /// including 0, means present and will be written.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            // An absent field reads as 0, so a reader cannot tell "not sent" from "sent as 0"
            // through this getter; ringidSpecified is the only way to tell them apart.
            get { return _ringid ?? default(uint); }
            // Assigning any value, even 0, makes the field present, so it will be serialized from
            // then on.
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            // Reports presence only and says nothing about whether the value is non-zero.
            get { return _ringid != null; }
            // The assignment runs only when the requested state differs from the current one.
            // Example: with _ringid null, setting true stores this.ringid, which is 0, so the
            // field becomes present with value 0. With _ringid 7, setting false nulls it and the
            // getter returns 0. Setting true while 7 is stored changes nothing.
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds this private method by its ShouldSerialize-plus-member-name pattern
        /// and omits the field from output when it returns false; renaming either part breaks the
        /// pairing.
        /// </summary>
        private bool ShouldSerializeringid() { return ringidSpecified; }
        /// <summary>
        /// Reset-plus-member-name pattern; clearing through the Specified setter returns the field
        /// to null so it is no longer written.
        /// </summary>
        private void Resetringid() { ringidSpecified = false; }
        
        private uint? _ringlvl;
        /// <summary>
        /// Same presence pattern under tag 2. ProtoMemberAttribute and ProtoMember here are the
        /// same attribute written two ways. TwosComplement stores the uint as a plain varint, so
        /// small values take a single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="ringlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringlvl
        {
            get { return _ringlvl ?? default(uint); }
            set { _ringlvl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringlvlSpecified
        {
            get { return _ringlvl != null; }
            // Clearing ringlvlSpecified drops only this field; the others keep their own presence,
            // since each has a separate nullable backing field.
            set { if (value == (_ringlvl == null)) _ringlvl = value ? this.ringlvl : (uint?)null; }
        }
        private bool ShouldSerializeringlvl() { return ringlvlSpecified; }
        private void Resetringlvl() { ringlvlSpecified = false; }
        
        private uint? _ringstar;
        /// <summary>
        /// Tag 3. The same field name and tag are reused in CmdTransformersRingStarRes, but tags
        /// are scoped per message, so the two are related only by name.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="ringstar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringstar
        {
            get { return _ringstar ?? default(uint); }
            set { _ringstar = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringstarSpecified
        {
            get { return _ringstar != null; }
            set { if (value == (_ringstar == null)) _ringstar = value ? this.ringstar : (uint?)null; }
        }
        private bool ShouldSerializeringstar() { return ringstarSpecified; }
        private void Resetringstar() { ringstarSpecified = false; }
        
        private uint? _curskin;
        /// <summary>
        /// Tag 4, same presence behaviour as the fields above; an unset value reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="curskin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint curskin
        {
            get { return _curskin ?? default(uint); }
            set { _curskin = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool curskinSpecified
        {
            get { return _curskin != null; }
            set { if (value == (_curskin == null)) _curskin = value ? this.curskin : (uint?)null; }
        }
        private bool ShouldSerializecurskin() { return curskinSpecified; }
        private void Resetcurskin() { curskinSpecified = false; }
        
        /// <summary>
        /// Read-only field with a getter-only property, so the list instance lives as long as the
        /// object. Callers add and remove items in place, and protobuf-net appends decoded elements
        /// to this same list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.Transformersskin> _skin = new global::System.Collections.Generic.List<Proto.Transformersskin>();
        /// <summary>
        /// A repeated field: each element is written as its own length-delimited sub-message under
        /// tag 5, in list order. An empty list writes nothing, so "no skins" and "field absent"
        /// look identical on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"skin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.Transformersskin> skin
        {
            get { return _skin; }
        }
    
        /// <summary>
        /// activeskill and passiveskill share an element type but use tags 6 and 7, so elements are
        /// routed to the right list by tag, not by content.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.Transformersskill> _activeskill = new global::System.Collections.Generic.List<Proto.Transformersskill>();
        [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"activeskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.Transformersskill> activeskill
        {
            get { return _activeskill; }
        }
    
        /// <summary>
        /// Deserializing into an object that already holds items appends to them rather than
        /// replacing them; clear the list first if the input should replace it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.Transformersskill> _passiveskill = new global::System.Collections.Generic.List<Proto.Transformersskill>();
        [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"passiveskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.Transformersskill> passiveskill
        {
            get { return _passiveskill; }
        }
    
        /// <summary>
        /// Tag 8; like the other scalars, it reads as 0 when absent, and blessvalueSpecified tells
        /// whether it was present.
        /// </summary>
        private uint? _blessvalue;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"blessvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint blessvalue
        {
            get { return _blessvalue ?? default(uint); }
            set { _blessvalue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool blessvalueSpecified
        {
            get { return _blessvalue != null; }
            set { if (value == (_blessvalue == null)) _blessvalue = value ? this.blessvalue : (uint?)null; }
        }
        private bool ShouldSerializeblessvalue() { return blessvalueSpecified; }
        private void Resetblessvalue() { blessvalueSpecified = false; }
        
        /// <summary>
        /// Starts null and is filled by protobuf-net when input carries tags this class does not
        /// declare, so those fields survive a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference. With
        /// createIfMissing false, it can return null when no unknown fields were seen.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Carries a current-ring id alongside the full list of TransformersRing entries. Nothing in
    /// the shown code links curringid to an entry in ring, so a reader must look it up itself.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersDataInfoNtf")]
    public class CmdTransformersDataInfoNtf : global::ProtoBuf.IExtensible
    {
        public CmdTransformersDataInfoNtf() {}
        
        /// <summary>
        /// Tag 1 with the shared presence pattern; an unset id reads as 0, so check
        /// curringidSpecified before treating 0 as a ring id.
        /// </summary>
        private uint? _curringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"curringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint curringid
        {
            get { return _curringid ?? default(uint); }
            set { _curringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool curringidSpecified
        {
            get { return _curringid != null; }
            set { if (value == (_curringid == null)) _curringid = value ? this.curringid : (uint?)null; }
        }
        private bool ShouldSerializecurringid() { return curringidSpecified; }
        private void Resetcurringid() { curringidSpecified = false; }
        
        /// <summary>
        /// Repeated TransformersRing under tag 2. Each entry is a nested message with its own
        /// presence flags and lists, and an empty list is not written at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.TransformersRing> _ring = new global::System.Collections.Generic.List<Proto.TransformersRing>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"ring", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.TransformersRing> ring
        {
            get { return _ring; }
        }
    
        /// <summary>
        /// Same extension storage as in TransformersRing; each message instance keeps its own
        /// unknown fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request with a single optional ringid. If ringid is never assigned, the message serializes
    /// to an empty payload, apart from any extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersEnchanceReq")]
    public class CmdTransformersEnchanceReq : global::ProtoBuf.IExtensible
    {
        public CmdTransformersEnchanceReq() {}
        
        /// <summary>
        /// Assign ringid before sending, even when the value is 0; otherwise the field is omitted
        /// and the receiver sees it as absent.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        
        /// <summary>
        /// Holds unknown-tag data received with this request so it is written back out if the
        /// object is reserialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response to the enhance request, with four optional uint fields at tags 1 to 4. Each one can
    /// be present or absent on its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersEnchanceRes")]
    public class CmdTransformersEnchanceRes : global::ProtoBuf.IExtensible
    {
        public CmdTransformersEnchanceRes() {}
        
        /// <summary>
        /// Tag 1 matches the request's ringid tag, but that is a convention between the two
        /// messages, not something this class enforces.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        
        /// <summary>
        /// Tag 2; reads as 0 both when absent and when sent as 0.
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
            set { if (value == (_lvl == null)) _lvl = value ? this.lvl : (uint?)null; }
        }
        private bool ShouldSerializelvl() { return lvlSpecified; }
        private void Resetlvl() { lvlSpecified = false; }
        
        /// <summary>
        /// Tag 3; TransformersRing.blessvalue uses tag 8 for a field of the same name, so the two
        /// messages cannot be parsed as one another.
        /// </summary>
        private uint? _blessvalue;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"blessvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint blessvalue
        {
            get { return _blessvalue ?? default(uint); }
            set { _blessvalue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool blessvalueSpecified
        {
            get { return _blessvalue != null; }
            set { if (value == (_blessvalue == null)) _blessvalue = value ? this.blessvalue : (uint?)null; }
        }
        private bool ShouldSerializeblessvalue() { return blessvalueSpecified; }
        private void Resetblessvalue() { blessvalueSpecified = false; }
        
        /// <summary>
        /// The getter yields 0 when the field is absent, so code that treats 0 as a particular
        /// outcome should first check resultSpecified.
        /// </summary>
        private uint? _result;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result
        {
            get { return _result ?? default(uint); }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? this.result : (uint?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        /// <summary>
        /// Extension storage, as in the other contracts; it is only touched through the IExtensible
        /// interface.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request with only ringid at tag 1, laid out exactly like CmdTransformersEnchanceReq and
    /// CmdTransformersRingChangeReq. The bytes of any one of them decode as the others, because
    /// contract names are not written on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersRingStarReq")]
    public class CmdTransformersRingStarReq : global::ProtoBuf.IExtensible
    {
        public CmdTransformersRingStarReq() {}
        
        /// <summary>
        /// Same presence rules as every other ringid here; set it explicitly to have it sent.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response with ringid, ringstar and a repeated passiveskill list. Unlike TransformersRing,
    /// passiveskill sits at tag 3 here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersRingStarRes")]
    public class CmdTransformersRingStarRes : global::ProtoBuf.IExtensible
    {
        public CmdTransformersRingStarRes() {}
        
        /// <summary>
        /// Tag 1, optional; unset reads as 0.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        
        /// <summary>
        /// Tag 2; use ringstarSpecified to tell a star value of 0 from an absent one.
        /// </summary>
        private uint? _ringstar;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"ringstar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringstar
        {
            get { return _ringstar ?? default(uint); }
            set { _ringstar = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringstarSpecified
        {
            get { return _ringstar != null; }
            set { if (value == (_ringstar == null)) _ringstar = value ? this.ringstar : (uint?)null; }
        }
        private bool ShouldSerializeringstar() { return ringstarSpecified; }
        private void Resetringstar() { ringstarSpecified = false; }
        
        /// <summary>
        /// Read-only list filled in place; decoded elements are appended, and an empty list is not
        /// written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.Transformersskill> _passiveskill = new global::System.Collections.Generic.List<Proto.Transformersskill>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"passiveskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.Transformersskill> passiveskill
        {
            get { return _passiveskill; }
        }
    
        /// <summary>
        /// Unknown-field storage kept per instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying just ringid at tag 1; it has the same wire layout as the other
    /// single-ringid requests above.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersRingChangeReq")]
    public class CmdTransformersRingChangeReq : global::ProtoBuf.IExtensible
    {
        public CmdTransformersRingChangeReq() {}
        
        /// <summary>
        /// Optional; if it is left unset, the message body is empty and the receiver sees no ring
        /// id.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        
        /// <summary>
        /// Retains unrecognised tags across deserialize and reserialize.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response pairing ringid (tag 1) with skinid (tag 2), both optional and both reading as 0
    /// when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersRingChangeRes")]
    public class CmdTransformersRingChangeRes : global::ProtoBuf.IExtensible
    {
        public CmdTransformersRingChangeRes() {}
        
        /// <summary>
        /// Same presence pattern; ringidSpecified tells whether the id was actually sent.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        
        /// <summary>
        /// Tag 2; skinidSpecified separates "no skin id sent" from a skin id of 0.
        /// </summary>
        private uint? _skinid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"skinid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint skinid
        {
            get { return _skinid ?? default(uint); }
            set { _skinid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool skinidSpecified
        {
            get { return _skinid != null; }
            set { if (value == (_skinid == null)) _skinid = value ? this.skinid : (uint?)null; }
        }
        private bool ShouldSerializeskinid() { return skinidSpecified; }
        private void Resetskinid() { skinidSpecified = false; }
        
        /// <summary>
        /// Extension storage, lazily created through IExtensible when requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request with ringid at tag 1 and skinid at tag 2, the same wire layout as
    /// CmdTransformersRingChangeRes, so bytes of either decode as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTransformersSkinChangeReq")]
    public class CmdTransformersSkinChangeReq : global::ProtoBuf.IExtensible
    {
        public CmdTransformersSkinChangeReq() {}
        
        /// <summary>
        /// Optional ringid; assign it even when it is 0 if the receiver needs it present.
        /// </summary>
        private uint? _ringid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ringid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        
        /// <summary>
        /// Tag 2; set skinid, or skinidSpecified, to have it written, since an untouched field is
        /// omitted.
        /// </summary>
        private uint? _skinid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"skinid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint skinid
        {
            get { return _skinid ?? default(uint); }
            set { _skinid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool skinidSpecified
        {
            get { return _skinid != null; }
            set { if (value == (_skinid == null)) _skinid = value ? this.skinid : (uint?)null; }
        }
        private bool ShouldSerializeskinid() { return skinidSpecified; }
        private void Resetskinid() { skinidSpecified = false; }
    
        /// <summary>
        /// Holds fields with tags not declared in this class so they are written back on
        /// reserialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
