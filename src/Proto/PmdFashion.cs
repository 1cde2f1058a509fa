/*
 * Declares protobuf-net contracts for a record with four optional numeric fields, for a request
 * and response that each carry one optional unsigned id, for a request with no fields, and for a
 * response with one optional unsigned value. Every optional value lives in a nullable backing
 * field; the getter returns 0 when it is null, while the Specified, ShouldSerialize and Reset
 * members read or clear that null state to decide whether the field is written. An extension
 * object in each class holds fields with tags the class does not declare.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Proto {
    [ProtoContract(Name=@"FashionItem")]
    [Serializable]
    public class FashionItem : IExtensible {
        /// <summary>
        /// Each of the four fields keeps its own null state, so a record may carry any subset of
        /// them.
        /// </summary>
        private uint? _fashionid;

        [ProtoMember(1, IsRequired = false, Name=@"fashionid", DataFormat = DataFormat.TwosComplement)]
        public uint fashionid {
            get {
                return _fashionid ?? default(uint);
            }
            set { _fashionid = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool fashionidSpecified {
            get { return _fashionid != null; }
            // Only a change of state acts: turning the flag on for a null field stores 0, turning
            // it off drops the stored value, and repeating the current state does nothing.
            set { if (value == (_fashionid == null)) _fashionid = value ? this.fashionid : (uint?)null; }
        }
        private bool ShouldSerializefashionid() { return fashionidSpecified; }
        private void Resetfashionid() { fashionidSpecified = false; }

        private uint? _cfgId;
        [ProtoMember(2, IsRequired = false, Name=@"cfgId", DataFormat = DataFormat.TwosComplement)]
        public uint cfgId {
            get {
                return _cfgId ?? default(uint);
            }
            set { _cfgId = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool cfgIdSpecified {
            get { return _cfgId != null; }
            set { if (value == (_cfgId == null)) _cfgId = value ? this.cfgId : (uint?)null; }
        }
        private bool ShouldSerializecfgId() { return cfgIdSpecified; }
        private void ResetcfgId() { cfgIdSpecified = false; }

        private uint? _expireTime;
        [ProtoMember(3, IsRequired = false, Name=@"expireTime", DataFormat = DataFormat.TwosComplement)]
        public uint expireTime {
            get {
                return _expireTime ?? default(uint);
            }
            set { _expireTime = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool expireTimeSpecified {
            get { return _expireTime != null; }
            set { if (value == (_expireTime == null)) _expireTime = value ? this.expireTime : (uint?)null; }
        }
        private bool ShouldSerializeexpireTime() { return expireTimeSpecified; }
        private void ResetexpireTime() { expireTimeSpecified = false; }
        /// <summary>
        /// Unlike expireTime, createTime is a signed int; under TwosComplement a negative value is
        /// sign-extended to 64 bits and costs ten bytes on the wire.
        /// </summary>
        private int? _createTime;
        [ProtoMember(4, IsRequired = false, Name=@"createTime", DataFormat = DataFormat.TwosComplement)]
        public int createTime {
            get {
                return _createTime ?? default(int);
            }
            set { _createTime = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool createTimeSpecified {
            get { return _createTime != null; }
            set { if (value == (_createTime == null)) _createTime = value ? this.createTime : (int?)null; }
        }
        private bool ShouldSerializecreateTime() { return createTimeSpecified; }
        private void ResetcreateTime() { createTimeSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This request and the response below share one shape, a single optional id under tag 1, yet
    /// remain separate types, so a change to one does not alter the other.
    /// </summary>
    [ProtoContract(Name=@"CmdFashionActiveReq")]
    [Serializable]
    public class CmdFashionActiveReq : IExtensible {
        private uint? _id;
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public uint id {
            get {
                return _id ?? default(uint);
            }
            set { _id = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool idSpecified {
            get { return _id != null; }
            // Setting idSpecified true on a fresh request stores id 0, which is then sent, unlike
            // a request whose id was never touched.
            set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name=@"CmdFashionActiveRes")]
    [Serializable]
    public class CmdFashionActiveRes : IExtensible {
        private uint? _id;
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public uint id {
            get {
                return _id ?? default(uint);
            }
            set { _id = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool idSpecified {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No fields: an instance serializes to nothing beyond any captured extension data.
    /// </summary>
    [ProtoContract(Name=@"CmdFashionCharmLvlUpReq")]
    [Serializable]
    public class CmdFashionCharmLvlUpReq : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// nowCharmId reads as 0 both when absent and when sent as 0; nowCharmIdSpecified is the only
    /// way to tell them apart.
    /// </summary>
    [ProtoContract(Name = @"CmdFashionCharmLvlUpRes")]
    [Serializable]
    public class CmdFashionCharmLvlUpRes : IExtensible {
        private uint? _nowCharmId;
        [ProtoMember(1, IsRequired = false, Name = @"nowCharmId", DataFormat = DataFormat.TwosComplement)]
        public uint nowCharmId {
            get {
                return _nowCharmId ?? default(uint);
            }
            set { _nowCharmId = value; }
        }
        /// <summary>
        /// Splitting XmlIgnore and Browsable into two attribute lists is equivalent to the combined
        /// form used elsewhere; both keep the flag out of XML output and property grids.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public bool nowCharmIdSpecified {
            get { return _nowCharmId != null; }
            set { if (value == (_nowCharmId == null)) _nowCharmId = value ? this.nowCharmId : (uint?)null; }
        }
        private bool ShouldSerializenowCharmId() { return nowCharmIdSpecified; }
        private void ResetnowCharmId() { nowCharmIdSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
