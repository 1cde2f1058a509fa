/*
 * Describes one transformer ring as a protobuf-net message. It has optional id, level, star,
 * current skin, bless and fail values, plus repeated lists of skins and of active and passive
 * skills built from the skin and skill messages. Wire tags do not follow declaration order: the
 * scalars hold tags 1 to 6 and the lists 7 to 9. Only the tag numbers fix the encoding, so members
 * can be reordered but their tags must stay. Each optional scalar remembers whether it was set,
 * and unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{

    [Serializable, ProtoContract(Name=@"RoleTransformerRing")]
    public class RoleTransformerRing : ProtoBuf.IExtensible
    {
        public RoleTransformerRing() {}

        private uint? _ringid;
        [ProtoMember(1, IsRequired = false, Name=@"ringid", DataFormat = DataFormat.TwosComplement)]
        public uint ringid
        {
            // Returns 0 when the ring id was never set, so this getter cannot tell a missing id
            // from an id of 0; ringidSpecified can.
            get { return _ringid ?? default(uint); }
            set { _ringid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            // Acts only on a change of state. Turning presence on keeps the stored value, or
            // stores 0 if there was none, and turning it off sets the field to null.
            set { if (value == (_ringid == null)) _ringid = value ? this.ringid : (uint?)null; }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }

        private uint? _ringlvl;
        [ProtoMember(2, IsRequired = false, Name=@"ringlvl", DataFormat = DataFormat.TwosComplement)]
        public uint ringlvl
        {
            get { return _ringlvl ?? default(uint); }
            set { _ringlvl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool ringlvlSpecified
        {
            get { return _ringlvl != null; }
            set { if (value == (_ringlvl == null)) _ringlvl = value ? this.ringlvl : (uint?)null; }
        }
        private bool ShouldSerializeringlvl() { return ringlvlSpecified; }
        private void Resetringlvl() { ringlvlSpecified = false; }

        private uint? _ringstar;
        [ProtoMember(3, IsRequired = false, Name=@"ringstar", DataFormat = DataFormat.TwosComplement)]
        public uint ringstar
        {
            get { return _ringstar ?? default(uint); }
            set { _ringstar = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool ringstarSpecified
        {
            get { return _ringstar != null; }
            set { if (value == (_ringstar == null)) _ringstar = value ? this.ringstar : (uint?)null; }
        }
        private bool ShouldSerializeringstar() { return ringstarSpecified; }
        private void Resetringstar() { ringstarSpecified = false; }

        /// <summary>
        /// This list uses tag 7 even though it is declared before curskin at tag 4. Each element is
        /// a nested message, written length-prefixed under its own tag.
        /// </summary>
        private readonly List<RoleTransformersskin> _skin = new List<RoleTransformersskin>();
        [ProtoMember(7, Name=@"skin", DataFormat = DataFormat.Default)]
        public List<RoleTransformersskin> skin
        {
            // The list object is fixed for the life of the ring, so code holding a reference sees
            // later additions, including those appended by deserialization.
            get { return _skin; }
        }

        private uint? _curskin;
        [ProtoMember(4, IsRequired = false, Name=@"curskin", DataFormat = DataFormat.TwosComplement)]
        public uint curskin
        {
            get { return _curskin ?? default(uint); }
            set { _curskin = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool curskinSpecified
        {
            get { return _curskin != null; }
            set { if (value == (_curskin == null)) _curskin = value ? this.curskin : (uint?)null; }
        }
        private bool ShouldSerializecurskin() { return curskinSpecified; }
        private void Resetcurskin() { curskinSpecified = false; }

        /// <summary>
        /// Active and passive skills share one element type and differ only by tag, 8 versus 9.
        /// Moving an element between them means removing it from one list and adding it to the
        /// other.
        /// </summary>
        private readonly List<RoleTransformersskill> _activeskill = new List<RoleTransformersskill>();
        [ProtoMember(8, Name=@"activeskill", DataFormat = DataFormat.Default)]
        public List<RoleTransformersskill> activeskill
        {
            get { return _activeskill; }
        }

        private readonly List<RoleTransformersskill> _passiveskill = new List<RoleTransformersskill>();
        [ProtoMember(9, Name=@"passiveskill", DataFormat = DataFormat.Default)]
        public List<RoleTransformersskill> passiveskill
        {
            get { return _passiveskill; }
        }

        private uint? _blessvalue;
        [ProtoMember(5, IsRequired = false, Name=@"blessvalue", DataFormat = DataFormat.TwosComplement)]
        public uint blessvalue
        {
            get { return _blessvalue ?? default(uint); }
            set { _blessvalue = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool blessvalueSpecified
        {
            get { return _blessvalue != null; }
            set { if (value == (_blessvalue == null)) _blessvalue = value ? this.blessvalue : (uint?)null; }
        }
        /// <summary>
        /// Returns false for an unset bless value, so protobuf-net skips tag 5 on write and a
        /// reader gets 0 from the getter.
        /// </summary>
        private bool ShouldSerializeblessvalue() { return blessvalueSpecified; }
        private void Resetblessvalue() { blessvalueSpecified = false; }

        private uint? _failvalue;
        [ProtoMember(6, IsRequired = false, Name=@"failvalue", DataFormat = DataFormat.TwosComplement)]
        public uint failvalue
        {
            get { return _failvalue ?? default(uint); }
            set { _failvalue = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool failvalueSpecified
        {
            get { return _failvalue != null; }
            set { if (value == (_failvalue == null)) _failvalue = value ? this.failvalue : (uint?)null; }
        }
        private bool ShouldSerializefailvalue() { return failvalueSpecified; }
        private void Resetfailvalue() { failvalueSpecified = false; }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
