/*
 * A protobuf-net message contract with seven optional fields, tags 1 to 7: a 64-bit unsigned value
 * at tag 1 and six 32-bit unsigned values. Each field keeps its value in a nullable backing field.
 * The value property reads that field with a fallback of 0, and the Specified property, the
 * private ShouldSerialize hook and the Reset hook all test or clear the same field. A receiver can
 * therefore see which fields were present, and a sender writes only the fields it assigned,
 * including assigned zeros.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Proto {
    [Serializable, ProtoContract(Name = @"CmdExpPoolPrizeExpNtf")]
    public class CmdExpPoolPrizeExpNtf : IExtensible
    {
        private ulong? _curPrizeExp;

        [ProtoMember(1, IsRequired = false, Name = @"curPrizeExp", DataFormat = DataFormat.TwosComplement)]
        public ulong curPrizeExp
        {
            // A missing tag 1 reads as 0 here; curPrizeExpSpecified is the only way to tell it
            // apart from a sent 0.
            get { return _curPrizeExp ?? default(ulong); }
            set { _curPrizeExp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curPrizeExpSpecified
        {
            get { return _curPrizeExp != null; }
            set
            {
                // Example: on a fresh message, curPrizeExpSpecified = true makes the condition
                // true == true, stores 0, and the field is then written. A second true is ignored,
                // and false returns the field to null.
                if (value == (_curPrizeExp == null))
                    _curPrizeExp = value ? this.curPrizeExp : (ulong?)null;
            }
        }

        private bool ShouldSerializecurPrizeExp() { return curPrizeExpSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetcurPrizeExp() { curPrizeExpSpecified = false; }

        private uint? _curTotalPrizeTime;

        /// <summary>
        /// Written as a plain unsigned varint: one byte for values below 128 and at most five
        /// bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"curTotalPrizeTime", DataFormat = DataFormat.TwosComplement)]
        public uint curTotalPrizeTime
        {
            get { return _curTotalPrizeTime ?? default(uint); }
            set { _curTotalPrizeTime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curTotalPrizeTimeSpecified
        {
            get { return _curTotalPrizeTime != null; }
            set
            {
                if (value == (_curTotalPrizeTime == null))
                    _curTotalPrizeTime = value ? this.curTotalPrizeTime : (uint?)null;
            }
        }

        /// <summary>
        /// Keeps tag 2 out of the output until curTotalPrizeTime or its Specified flag has been
        /// set.
        /// </summary>
        private bool ShouldSerializecurTotalPrizeTime() { return curTotalPrizeTimeSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetcurTotalPrizeTime() { curTotalPrizeTimeSpecified = false; }

        private uint? _curPrizeEndTime;

        [ProtoMember(3, IsRequired = false, Name = @"curPrizeEndTime", DataFormat = DataFormat.TwosComplement)]
        public uint curPrizeEndTime
        {
            // Assigning any value, 0 included, makes curPrizeEndTimeSpecified true.
            get { return _curPrizeEndTime ?? default(uint); }
            set { _curPrizeEndTime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curPrizeEndTimeSpecified
        {
            get { return _curPrizeEndTime != null; }
            set
            {
                // Setting curPrizeEndTimeSpecified = false on a set field clears it, so a later
                // read of curPrizeEndTime gives 0.
                if (value == (_curPrizeEndTime == null))
                    _curPrizeEndTime = value ? this.curPrizeEndTime : (uint?)null;
            }
        }

        private bool ShouldSerializecurPrizeEndTime() { return curPrizeEndTimeSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetcurPrizeEndTime() { curPrizeEndTimeSpecified = false; }

        private uint? _curItemUseCount;

        [ProtoMember(4, IsRequired = false, Name = @"curItemUseCount", DataFormat = DataFormat.TwosComplement)]
        public uint curItemUseCount
        {
            get { return _curItemUseCount ?? default(uint); }
            set { _curItemUseCount = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curItemUseCountSpecified
        {
            get { return _curItemUseCount != null; }
            set
            {
                // Acts only when the flag differs from the current null state, so switching to the
                // state already held never overwrites a stored count.
                if (value == (_curItemUseCount == null))
                    _curItemUseCount = value ? this.curItemUseCount : (uint?)null;
            }
        }

        /// <summary>
        /// protobuf-net finds this by its ShouldSerialize name pattern and uses it to decide
        /// whether tag 4 is written.
        /// </summary>
        private bool ShouldSerializecurItemUseCount() { return curItemUseCountSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetcurItemUseCount() { curItemUseCountSpecified = false; }

        private uint? _lastPrizeExpRefreshTime;

        [ProtoMember(5, IsRequired = false, Name = @"lastPrizeExpRefreshTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastPrizeExpRefreshTime
        {
            get { return _lastPrizeExpRefreshTime ?? default(uint); }
            // Setting this field marks only tag 5 as present; tags 6 and 7 stay unset until they
            // are assigned themselves.
            set { _lastPrizeExpRefreshTime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool lastPrizeExpRefreshTimeSpecified
        {
            get { return _lastPrizeExpRefreshTime != null; }
            set
            {
                if (value == (_lastPrizeExpRefreshTime == null))
                    _lastPrizeExpRefreshTime = value ? this.lastPrizeExpRefreshTime : (uint?)null;
            }
        }

        private bool ShouldSerializelastPrizeExpRefreshTime() { return lastPrizeExpRefreshTimeSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetlastPrizeExpRefreshTime() { lastPrizeExpRefreshTimeSpecified = false; }

        private uint? _lastPrizeExpUseItemMaxTime;

        [ProtoMember(6, IsRequired = false, Name = @"lastPrizeExpUseItemMaxTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastPrizeExpUseItemMaxTime
        {
            get { return _lastPrizeExpUseItemMaxTime ?? default(uint); }
            set { _lastPrizeExpUseItemMaxTime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool lastPrizeExpUseItemMaxTimeSpecified
        {
            get { return _lastPrizeExpUseItemMaxTime != null; }
            set
            {
                // Setting false clears the stored value, after which lastPrizeExpUseItemMaxTime
                // reads 0 and tag 6 is no longer serialized.
                if (value == (_lastPrizeExpUseItemMaxTime == null))
                    _lastPrizeExpUseItemMaxTime = value ? this.lastPrizeExpUseItemMaxTime : (uint?)null;
            }
        }

        private bool ShouldSerializelastPrizeExpUseItemMaxTime() { return lastPrizeExpUseItemMaxTimeSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetlastPrizeExpUseItemMaxTime() { lastPrizeExpUseItemMaxTimeSpecified = false; }

        private uint? _curPrizeExpUseItemMax;

        [ProtoMember(7, IsRequired = false, Name = @"curPrizeExpUseItemMax", DataFormat = DataFormat.TwosComplement)]
        public uint curPrizeExpUseItemMax
        {
            // Returns the stored value, or 0 when tag 7 has not been set or read.
            get { return _curPrizeExpUseItemMax ?? default(uint); }
            set { _curPrizeExpUseItemMax = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool curPrizeExpUseItemMaxSpecified
        {
            get { return _curPrizeExpUseItemMax != null; }
            set
            {
                if (value == (_curPrizeExpUseItemMax == null))
                    _curPrizeExpUseItemMax = value ? this.curPrizeExpUseItemMax : (uint?)null;
            }
        }

        /// <summary>
        /// Returning the Specified flag keeps an unassigned tag 7 out of the output.
        /// </summary>
        private bool ShouldSerializecurPrizeExpUseItemMax() { return curPrizeExpUseItemMaxSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetcurPrizeExpUseItemMax() { curPrizeExpUseItemMaxSpecified = false; }

        /// <summary>
        /// Stays null until an extension object is requested through the IExtensible method below,
        /// which creates it when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>Gets the extension object, or creates one if missing</summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
