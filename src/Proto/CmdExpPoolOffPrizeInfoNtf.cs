/*
 * A protobuf-net message contract with five optional unsigned fields, tags 1 to 5: four 32-bit
 * values and one 64-bit value at tag 3. Every field follows the same scheme of a nullable backing
 * field, a value property defaulting to 0, a Specified flag, and private ShouldSerialize and Reset
 * hooks, so a sender controls field by field what goes on the wire. Fields that are not set stay
 * null and are left out, and extra fields from a peer are held in the extension object.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Proto {
    [Serializable, ProtoContract(Name = @"CmdExpPoolOffPrizeInfoNtf")]
    public class CmdExpPoolOffPrizeInfoNtf : IExtensible
    {
        private uint? _totalTime;

        [ProtoMember(1, IsRequired = false, Name = @"totalTime", DataFormat = DataFormat.TwosComplement)]
        public uint totalTime
        {
            // Returns 0 when tag 1 was absent, which a reader cannot tell from a sent 0 without
            // checking totalTimeSpecified.
            get { return _totalTime ?? default(uint); }
            set { _totalTime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool totalTimeSpecified
        {
            get { return _totalTime != null; }
            set
            {
                // The comparison holds only when the flag would change. True on null stores 0 and
                // marks the field for writing; false on a held value clears it.
                if (value == (_totalTime == null))
                    _totalTime = value ? this.totalTime : (uint?)null;
            }
        }

        private bool ShouldSerializetotalTime() { return totalTimeSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResettotalTime() { totalTimeSpecified = false; }

        private uint? _totalKillMon;

        [ProtoMember(2, IsRequired = false, Name = @"totalKillMon", DataFormat = DataFormat.TwosComplement)]
        public uint totalKillMon
        {
            get { return _totalKillMon ?? default(uint); }
            set { _totalKillMon = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool totalKillMonSpecified
        {
            get { return _totalKillMon != null; }
            set
            {
                if (value == (_totalKillMon == null))
                    _totalKillMon = value ? this.totalKillMon : (uint?)null;
            }
        }

        private bool ShouldSerializetotalKillMon() { return totalKillMonSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResettotalKillMon() { totalKillMonSpecified = false; }

        private ulong? _totalGainExp;

        /// <summary>
        /// This is the one 64-bit field in the message, so it can need up to ten varint bytes where
        /// the uint fields need at most five.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"totalGainExp", DataFormat = DataFormat.TwosComplement)]
        public ulong totalGainExp
        {
            get { return _totalGainExp ?? default(ulong); }
            set { _totalGainExp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool totalGainExpSpecified
        {
            get { return _totalGainExp != null; }
            set
            {
                if (value == (_totalGainExp == null))
                    _totalGainExp = value ? this.totalGainExp : (ulong?)null;
            }
        }

        private bool ShouldSerializetotalGainExp() { return totalGainExpSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResettotalGainExp() { totalGainExpSpecified = false; }

        private uint? _totalGainMoney;

        [ProtoMember(4, IsRequired = false, Name = @"totalGainMoney", DataFormat = DataFormat.TwosComplement)]
        public uint totalGainMoney
        {
            get { return _totalGainMoney ?? default(uint); }
            set { _totalGainMoney = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool totalGainMoneySpecified
        {
            get { return _totalGainMoney != null; }
            set
            {
                if (value == (_totalGainMoney == null))
                    _totalGainMoney = value ? this.totalGainMoney : (uint?)null;
            }
        }

        private bool ShouldSerializetotalGainMoney() { return totalGainMoneySpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResettotalGainMoney() { totalGainMoneySpecified = false; }

        private uint? _maxOffTime;

        /// <summary>
        /// Tag 5 is read and written independently of the other four; setting any one field leaves
        /// the rest unset.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"maxOffTime", DataFormat = DataFormat.TwosComplement)]
        public uint maxOffTime
        {
            get { return _maxOffTime ?? default(uint); }
            set { _maxOffTime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool maxOffTimeSpecified
        {
            get { return _maxOffTime != null; }
            set
            {
                if (value == (_maxOffTime == null))
                    _maxOffTime = value ? this.maxOffTime : (uint?)null;
            }
        }

        /// <summary>
        /// Returns the Specified flag, so an unassigned maxOffTime is skipped and an assigned 0 is
        /// still written.
        /// </summary>
        private bool ShouldSerializemaxOffTime() { return maxOffTimeSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetmaxOffTime() { maxOffTimeSpecified = false; }

        /// <summary>
        /// Starts null and is created on demand through the IExtensible method below.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>Gets the extension object, or creates one if missing</summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
