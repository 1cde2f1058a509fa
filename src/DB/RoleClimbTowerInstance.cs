/*
 * Holds one role's climb-tower state as a protobuf-net message: the current, last and last-passed
 * mode, the current and last toll gate, the next daily prize time, and sweep data (count, next
 * time, award items, money, exp). Each optional scalar is kept in a nullable uint, so "never set"
 * stays distinct from zero. The public getter turns an absent value into 0, while the paired
 * Specified property and the ShouldSerialize/Reset methods let serializers skip unset fields.
 * Fields the contract does not know about are kept in the extension object, so they survive a read
 * and a rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using ProtoBuf;
namespace DB
{
    /// <summary>
    /// The wire identity of each field is its ProtoMember number, not its property name, so
    /// renumbering a member breaks data already stored or sent.
    /// </summary>
    [Serializable(), ProtoContract(Name=@"RoleClimbTowerInstance")]
    public class RoleClimbTowerInstance : IExtensible
    {
        /// <summary>
        /// A null value means the field was never set or was read as absent; only non-null fields
        /// are written.
        /// </summary>
        private uint? _curMode;
        private uint? _curTollGate;
        private uint? _lastPassedMode;
        private uint? _nextDailyPrizeTime;
        private uint? _curSweepCount;

        /// <summary>
        /// Created once and readonly, so the list is never null; with no setter, the deserializer
        /// adds items into this same instance.
        /// </summary>
        private readonly List<SweepAwardItem> _sweepItems = new List<SweepAwardItem>();
        private uint? _nextSweepTime;
        private uint? _sweepMoney;
        private uint? _sweepExp;
        private uint? _lastMode;
        private uint? _lastTollGate;
        /// <summary>
        /// Starts null and is created only when protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        public RoleClimbTowerInstance() {}

        /// <summary>
        /// TwosComplement on a uint writes a plain varint, so small values take few bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"curMode", DataFormat = DataFormat.TwosComplement)]
        public uint curMode
        {
            // Returns 0 when unset, so a caller cannot tell a stored 0 from a missing value
            // without checking curModeSpecified.
            get { return _curMode ?? default(uint); }
            set { _curMode = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool curModeSpecified
        {
            get { return this._curMode != null; }
            set
            {
                // Acts only when the requested state differs from the current one. Setting true on
                // an unset field stores the getter's 0; setting false on a set field clears it;
                // setting true on a field that already holds 5 leaves the 5.
                if (value == (this._curMode == null))
                    this._curMode = value ? (System.Nullable<uint>)this.curMode : null;
            }
        }
        /// <summary>
        /// Found by name through reflection, so it can stay private; protobuf-net and XmlSerializer
        /// call it to decide whether to write curMode.
        /// </summary>
        private bool ShouldSerializecurMode() { return curModeSpecified; }
        /// <summary>
        /// Returns the field to unset, which also makes the getter answer 0 again.
        /// </summary>
        private void ResetcurMode() { curModeSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name=@"curTollGate", DataFormat = DataFormat.TwosComplement)]
        public uint curTollGate
        {
            // As with curMode, an absent toll gate reads as 0, so this alone does not show whether
            // one was stored.
            get { return _curTollGate ?? default(uint); }
            set { _curTollGate = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool curTollGateSpecified
        {
            get { return this._curTollGate != null; }
            set
            {
                if (value == (this._curTollGate == null))
                    this._curTollGate = value ? (System.Nullable<uint>)this.curTollGate : null;
            }
        }
        private bool ShouldSerializecurTollGate() { return curTollGateSpecified; }
        private void ResetcurTollGate() { curTollGateSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name=@"lastPassedMode", DataFormat = DataFormat.TwosComplement)]
        public uint lastPassedMode
        {
            get { return _lastPassedMode ?? default(uint); }
            set { _lastPassedMode = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastPassedModeSpecified
        {
            get { return this._lastPassedMode != null; }
            set
            {
                // A value assigned through lastPassedMode becomes Specified even when it is 0, so
                // it is written on the next serialize.
                if (value == (this._lastPassedMode == null))
                    this._lastPassedMode = value ? (System.Nullable<uint>)this.lastPassedMode : null;
            }
        }
        private bool ShouldSerializelastPassedMode() { return lastPassedModeSpecified; }
        private void ResetlastPassedMode() { lastPassedModeSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name=@"nextDailyPrizeTime", DataFormat = DataFormat.TwosComplement)]
        public uint nextDailyPrizeTime
        {
            get { return _nextDailyPrizeTime ?? default(uint); }
            set { _nextDailyPrizeTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nextDailyPrizeTimeSpecified
        {
            get { return this._nextDailyPrizeTime != null; }
            set
            {
                if (value == (this._nextDailyPrizeTime == null))
                    this._nextDailyPrizeTime = value ? (System.Nullable<uint>)this.nextDailyPrizeTime : null;
            }
        }
        private bool ShouldSerializenextDailyPrizeTime() { return nextDailyPrizeTimeSpecified; }
        private void ResetnextDailyPrizeTime() { nextDailyPrizeTimeSpecified = false; }

        /// <summary>
        /// Each optional scalar below repeats the curMode pattern: a nullable field, a getter that
        /// defaults to 0, a Specified toggle, and ShouldSerialize/Reset hooks.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"curSweepCount", DataFormat = DataFormat.TwosComplement)]
        public uint curSweepCount
        {
            get { return _curSweepCount ?? default(uint); }
            set { _curSweepCount = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool curSweepCountSpecified
        {
            get { return this._curSweepCount != null; }
            set
            {
                if (value == (this._curSweepCount == null))
                    this._curSweepCount = value ? (System.Nullable<uint>)this.curSweepCount : null;
            }
        }
        private bool ShouldSerializecurSweepCount() { return curSweepCountSpecified; }
        private void ResetcurSweepCount() { curSweepCountSpecified = false; }

        [ProtoMember(6, IsRequired = false, Name=@"nextSweepTime", DataFormat = DataFormat.TwosComplement)]
        public uint nextSweepTime
        {
            get { return _nextSweepTime ?? default(uint); }
            set { _nextSweepTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nextSweepTimeSpecified
        {
            get { return this._nextSweepTime != null; }
            set
            {
                if (value == (this._nextSweepTime == null))
                    this._nextSweepTime =  value ? (System.Nullable<uint>)this.nextSweepTime : null;
            }
        }
        private bool ShouldSerializenextSweepTime() { return nextSweepTimeSpecified; }
        private void ResetnextSweepTime() { nextSweepTimeSpecified = false; }

        /// <summary>
        /// A repeated field of nested SweepAwardItem messages; an empty list writes nothing, so it
        /// needs no Specified pair.
        /// </summary>
        [ProtoMember(7, Name=@"sweepItems", DataFormat = DataFormat.Default)]
        public List<SweepAwardItem> sweepItems
        {
            // Callers change the contents in place; the list itself cannot be swapped or set to
            // null.
            get { return _sweepItems; }
        }

        [ProtoMember(8, IsRequired = false, Name=@"sweepMoney", DataFormat = DataFormat.TwosComplement)]
        public uint sweepMoney
        {
            get { return _sweepMoney ?? default(uint); }
            set { _sweepMoney = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool sweepMoneySpecified
        {
            get { return this._sweepMoney != null; }
            set
            {
                // Turning sweepMoneySpecified on for an unset field stores 0, so the field is then
                // written as an explicit zero.
                if (value == (this._sweepMoney == null))
                    this._sweepMoney = value ? (System.Nullable<uint>)this.sweepMoney : null;
            }
        }
        private bool ShouldSerializesweepMoney() { return sweepMoneySpecified; }
        private void ResetsweepMoney() { sweepMoneySpecified = false; }

        [ProtoMember(9, IsRequired = false, Name=@"sweepExp", DataFormat = DataFormat.TwosComplement)]
        public uint sweepExp
        {
            get { return _sweepExp ?? default(uint); }
            set { _sweepExp = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool sweepExpSpecified
        {
            get { return this._sweepExp != null; }
            set
            {
                // Clearing sweepExpSpecified discards any stored value; setting it again later
                // restores 0, not the old amount.
                if (value == (this._sweepExp == null))
                    this._sweepExp =  value ? (System.Nullable<uint>)this.sweepExp : null;
            }
        }
        private bool ShouldSerializesweepExp() { return sweepExpSpecified; }
        private void ResetsweepExp() { sweepExpSpecified = false; }

        [ProtoMember(10, IsRequired = false, Name=@"lastMode", DataFormat = DataFormat.TwosComplement)]
        public uint lastMode
        {
            get { return _lastMode ?? default(uint); }
            set { _lastMode = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastModeSpecified
        {
            get { return this._lastMode != null; }
            set
            {
                if (value == (this._lastMode == null))
                    this._lastMode = value ? (System.Nullable<uint>)this.lastMode : null;
            }
        }
        /// <summary>
        /// lastMode and lastTollGate carry their own presence flags, so either can be written
        /// without the other.
        /// </summary>
        private bool ShouldSerializelastMode() { return lastModeSpecified; }
        private void ResetlastMode() { lastModeSpecified = false; }

        [ProtoMember(11, IsRequired = false, Name=@"lastTollGate", DataFormat = DataFormat.TwosComplement)]
        public uint lastTollGate
        {
            get { return _lastTollGate ?? default(uint); }
            set { _lastTollGate = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastTollGateSpecified
        {
            get { return this._lastTollGate != null; }
            set
            {
                if (value == (this._lastTollGate == null))
                    this._lastTollGate =  value ? (System.Nullable<uint>)this.lastTollGate : null;
            }
        }
        private bool ShouldSerializelastTollGate() { return lastTollGateSpecified; }
        private void ResetlastTollGate() { lastTollGateSpecified = false; }

        /// <summary>
        /// Implemented explicitly, so it is reached only through the IExtensible interface. Passing
        /// the field by ref lets Extensible store a newly created extension in it, and later calls
        /// reuse that one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
