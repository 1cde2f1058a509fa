/*
 * Declares protobuf-net message contracts: an item record, a response holding two optional totals
 * plus a repeated list of those records, two requests with no fields, and further responses and
 * notifications with optional scalars. Each optional scalar sits in a nullable backing field, so
 * null means absent on the wire and any assigned value, zero included, means present. The
 * Specified, ShouldSerialize and Reset members all read or flip that same null state. Every class
 * keeps an extension object where protobuf-net stores fields whose tags it does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Proto {
    /// <summary>
    /// Only the tag numbers 1 to 3 below reach the wire, so renumbering a member changes how
    /// existing bytes decode; the Name strings do not affect the encoding.
    /// </summary>
    [ProtoContract(Name=@"OffPrizeItem")]
    [Serializable]
    public class OffPrizeItem : IExtensible {
        /// <summary>
        /// Null means the field was never set or never read from the wire; the getter hides this by
        /// returning 0, so callers that must tell absent from zero check itemIdSpecified.
        /// </summary>
        private int? _itemId;
        /// <summary>
        /// TwosComplement writes a plain varint without zigzag, so a negative itemId is
        /// sign-extended and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId {
            get {
                return _itemId ?? default(int);
            }
            // Assigning any value, even 0, makes the field present so it is written; only the
            // Specified setter or Reset makes it absent again.
            set { _itemId = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool itemIdSpecified {
            get { return _itemId != null; }
            // Acts only when the requested state differs from the current one: with _itemId null,
            // setting true stores this.itemId, which is 0; with _itemId holding 5, setting false
            // clears it to null; setting true while 5 is held leaves 5 unchanged.
            set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
        }
        /// <summary>
        /// protobuf-net and component-model tooling find these private methods by the
        /// ShouldSerialize and Reset naming patterns, so renaming the property without them changes
        /// when the field is emitted.
        /// </summary>
        private bool ShouldSerializeitemId() { return itemIdSpecified; }
        private void ResetitemId() { itemIdSpecified = false; }

        private uint? _num;
        [ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        public uint num {
            get {
                return _num ?? default(uint);
            }
            set { _num = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool numSpecified {
            get { return _num != null; }
            // Same presence rule as itemIdSpecified: switching on an absent num stores 0,
            // switching off a present one discards its value.
            set { if (value == (_num == null)) _num = value ? this.num : (uint?)null; }
        }
        private bool ShouldSerializenum() { return numSpecified; }
        private void Resetnum() { numSpecified = false; }

        /// <summary>
        /// For bool the Default format is a one-byte varint of 0 or 1; an explicitly assigned false
        /// is still sent, because presence comes from the nullable, not the value.
        /// </summary>
        private bool? _bind;
        [ProtoMember(3, IsRequired = false, Name=@"bind", DataFormat = DataFormat.Default)]
        public bool bind {
            get {
                return _bind ?? default(bool);
            }
            set { _bind = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool bindSpecified {
            get { return _bind != null; }
            set { if (value == (_bind == null)) _bind = value ? this.bind : (bool?)null; }
        }
        private bool ShouldSerializebind() { return bindSpecified; }
        private void Resetbind() { bindSpecified = false; }
        /// <summary>
        /// Created lazily through Extensible.GetExtensionObject when createIfMissing is true; it
        /// stays null for a message that carried no unknown tags.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Each element of the repeated list under tag 3 is encoded as its own length-delimited
    /// OffPrizeItem sub-message.
    /// </summary>
    [ProtoContract(Name=@"CmdExpPoolGainOffPrizeRes")]
    [Serializable]
    public class CmdExpPoolGainOffPrizeRes : IExtensible {
        /// <summary>
        /// Unsigned 64-bit varint taking up to ten bytes; an absent gainExp reads as 0 through the
        /// getter.
        /// </summary>
        private ulong? _gainExp;
        [ProtoMember(1, IsRequired = false, Name=@"gainExp", DataFormat = DataFormat.TwosComplement)]
        public ulong gainExp {
            get {
                return _gainExp ?? default(ulong);
            }
            set { _gainExp = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool gainExpSpecified {
            get { return _gainExp != null; }
            set { if (value == (_gainExp == null)) _gainExp = value ? this.gainExp : (ulong?)null; }
        }
        private bool ShouldSerializegainExp() { return gainExpSpecified; }
        private void ResetgainExp() { gainExpSpecified = false; }

        private uint? _gainMoney;
        [ProtoMember(2, IsRequired = false, Name=@"gainMoney", DataFormat = DataFormat.TwosComplement)]
        public uint gainMoney {
            get {
                return _gainMoney ?? default(uint);
            }
            set { _gainMoney = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool gainMoneySpecified {
            get { return _gainMoney != null; }
            set { if (value == (_gainMoney == null)) _gainMoney = value ? this.gainMoney : (uint?)null; }
        }
        private bool ShouldSerializegainMoney() { return gainMoneySpecified; }
        private void ResetgainMoney() { gainMoneySpecified = false; }

        /// <summary>
        /// Readonly and created with the object, so gainItems never returns null and decoded
        /// elements are added to this same list; an empty list writes nothing and has no Specified
        /// flag, so absent and empty look the same.
        /// </summary>
        private readonly List<OffPrizeItem> _gainItems = new List<OffPrizeItem>();
        [ProtoMember(3, Name=@"gainItems", DataFormat = DataFormat.Default)]
        public List<OffPrizeItem> gainItems {
            get { return _gainItems; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no members of its own, so an instance serializes to zero bytes unless extension data was
    /// captured.
    /// </summary>
    [ProtoContract(Name=@"CmdExpPoolGetPrizeExpWholeReq")]
    [Serializable]
    public class CmdExpPoolGetPrizeExpWholeReq : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// addExp and spendTicket are independent optional fields; a reader sees 0 for either one
    /// whenever its Specified flag is false.
    /// </summary>
    [ProtoContract(Name=@"CmdExpPoolGetPrizeExpWholeRes")]
    [Serializable]
    public class CmdExpPoolGetPrizeExpWholeRes : IExtensible {
        private ulong? _addExp;
        [ProtoMember(1, IsRequired = false, Name=@"addExp", DataFormat = DataFormat.TwosComplement)]
        public ulong addExp {
            get {
                return _addExp ?? default(ulong);
            }
            set { _addExp = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool addExpSpecified {
            get { return _addExp != null; }
            set { if (value == (_addExp == null)) _addExp = value ? this.addExp : (ulong?)null; }
        }
        private bool ShouldSerializeaddExp() { return addExpSpecified; }
        private void ResetaddExp() { addExpSpecified = false; }

        private uint? _spendTicket;
        [ProtoMember(2, IsRequired = false, Name=@"spendTicket", DataFormat = DataFormat.TwosComplement)]
        public uint spendTicket {
            get {
                return _spendTicket ?? default(uint);
            }
            set { _spendTicket = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool spendTicketSpecified {
            get { return _spendTicket != null; }
            set { if (value == (_spendTicket == null)) _spendTicket = value ? this.spendTicket : (uint?)null; }
        }
        private bool ShouldSerializespendTicket() { return spendTicketSpecified; }
        private void ResetspendTicket() { spendTicketSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name=@"CmdExpPoolAddOffTimeReq")]
    [Serializable]
    public class CmdExpPoolAddOffTimeReq : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The two float fields use FixedSize, so each takes exactly four bytes whatever its value,
    /// while offPracId between them is a varint.
    /// </summary>
    [ProtoContract(Name=@"CmdExpPoolExpEfficiencyNtf")]
    [Serializable]
    public class CmdExpPoolExpEfficiencyNtf : IExtensible {
        private float? _killMonEfficiency;
        [ProtoMember(1, IsRequired = false, Name=@"killMonEfficiency", DataFormat = DataFormat.FixedSize)]
        public float killMonEfficiency {
            get {
                return _killMonEfficiency ?? default(float);
            }
            set { _killMonEfficiency = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool killMonEfficiencySpecified {
            get { return _killMonEfficiency != null; }
            // Switching the flag on for an absent float stores 0.0f, which is then written as four
            // zero bytes.
            set { if (value == (_killMonEfficiency == null)) _killMonEfficiency = value ? this.killMonEfficiency : (float?)null; }
        }
        private bool ShouldSerializekillMonEfficiency() { return killMonEfficiencySpecified; }
        private void ResetkillMonEfficiency() { killMonEfficiencySpecified = false; }

        private int? _offPracId;
        [ProtoMember(2, IsRequired = false, Name=@"offPracId", DataFormat = DataFormat.TwosComplement)]
        public int offPracId {
            get {
                return _offPracId ?? default(int);
            }
            set { _offPracId = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool offPracIdSpecified {
            get { return _offPracId != null; }
            set { if (value == (_offPracId == null)) _offPracId = value ? this.offPracId : (int?)null; }
        }
        private bool ShouldSerializeoffPracId() { return offPracIdSpecified; }
        private void ResetoffPracId() { offPracIdSpecified = false; }

        private float? _expEfficiency;
        [ProtoMember(3, IsRequired = false, Name=@"expEfficiency", DataFormat = DataFormat.FixedSize)]
        public float expEfficiency {
            get {
                return _expEfficiency ?? default(float);
            }
            set { _expEfficiency = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool expEfficiencySpecified {
            get { return _expEfficiency != null; }
            set { if (value == (_expEfficiency == null)) _expEfficiency = value ? this.expEfficiency : (float?)null; }
        }
        private bool ShouldSerializeexpEfficiency() { return expEfficiencySpecified; }
        private void ResetexpEfficiency() { expEfficiencySpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A notification with no maxOffTime and one with maxOffTime explicitly 0 read the same through
    /// the getter and differ only in maxOffTimeSpecified.
    /// </summary>
    [ProtoContract(Name=@"CmdExpPoolMaxOffTimeNtf")]
    [Serializable]
    public class CmdExpPoolMaxOffTimeNtf : IExtensible {
        private uint? _maxOffTime;
        [ProtoMember(1, IsRequired = false, Name=@"maxOffTime", DataFormat = DataFormat.TwosComplement)]
        public uint maxOffTime {
            get {
                return _maxOffTime ?? default(uint);
            }
            set { _maxOffTime = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool maxOffTimeSpecified {
            get { return _maxOffTime != null; }
            set { if (value == (_maxOffTime == null)) _maxOffTime = value ? this.maxOffTime : (uint?)null; }
        }
        private bool ShouldSerializemaxOffTime() { return maxOffTimeSpecified; }
        private void ResetmaxOffTime() { maxOffTimeSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
