/*
 * Stores two optional unsigned values, lastTime and time, as a protobuf-net message with tags 1
 * and 2. Each value lives in a nullable field: the getter turns null into 0, and any assignment
 * marks it present. ShouldSerialize consults that presence, so protobuf-net writes only values
 * that were set, even if they equal 0.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name=@"RoleBattleInstance")]
    public class RoleBattleInstance : IExtensible
    {
        /// <summary>
        /// Null means absent; a stored 0 is still written, unlike an unset field.
        /// </summary>
        private uint? _lastTime;
        private uint? _time;
        private IExtension extensionObject;

        public RoleBattleInstance()
        {
        }

        [ProtoMember(1, IsRequired = false, Name=@"lastTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastTime
        {
            get { return this._lastTime ?? default(uint); }
            set { this._lastTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastTimeSpecified
        {
            get { return this._lastTime != null; }
            set
            {
                // Changes nothing if presence already matches value, so setting true never
                // overwrites an existing number.
                if (value == (this._lastTime == null))
                    this._lastTime = value ? this.lastTime : (uint?)null;
            }
        }
        private bool ShouldSerializelastTime() { return this.lastTimeSpecified; }
        private void ResetlastTime() { this.lastTimeSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public uint time
        {
            get { return this._time ?? default(uint); }
            set { this._time = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool timeSpecified
        {
            get { return this._time != null; }
            set
            {
                if (value == (this._time == null))
                    this._time = value ? this.time : (uint?)null;
            }
        }
        private bool ShouldSerializetime() { return this.timeSpecified; }
        private void Resettime() { this.timeSpecified = false; }
        /// <summary>
        /// Returns the holder for unrecognized tags, creating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
