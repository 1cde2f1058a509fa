/*
 * Stores two pairs of optional unsigned values as a protobuf-net message with tags 1 to 4: a coin
 * count with its lastCoinTime, and a cyanite count with its lastCyaniteTime. Every value uses a
 * nullable backing field whose presence drives the Specified, ShouldSerialize and Reset members,
 * so unset values read as 0 and are left out of the output. The class keeps no link between a
 * count and its time; callers must update each pair together if they rely on them matching.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name=@"RoleQuickExchange")]
    public class RoleQuickExchange : IExtensible
    {
        /// <summary>
        /// Null means never assigned. A value set to 0 is kept and written, which is how 0 stays
        /// distinct from absent after a round trip.
        /// </summary>
        private uint? _lastCoinTime;
        private uint? _coin;
        private uint? _lastCyaniteTime;
        private uint? _cyanite;
        private IExtension extensionObject;

        public RoleQuickExchange()
        {
        }

        [ProtoMember(1, IsRequired = false, Name=@"lastCoinTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastCoinTime
        {
            get { return this._lastCoinTime ?? default(uint); }
            set { this._lastCoinTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastCoinTimeSpecified
        {
            get { return this._lastCoinTime != null; }
            set
            {
                // Acts only on a change of presence: true on an unset field stores 0, false clears
                // it, and a matching state is left alone.
                if (value == (this._lastCoinTime == null))
                    this._lastCoinTime = value ? this.lastCoinTime : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net finds this method by name and skips tag 1 when it returns false.
        /// </summary>
        private bool ShouldSerializelastCoinTime() { return this.lastCoinTimeSpecified; }
        private void ResetlastCoinTime() { this.lastCoinTimeSpecified = false; }

        /// <summary>
        /// Encoded as a varint, so for instance 300 takes two bytes, while values of 2^28 and above
        /// take five.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
        public uint coin
        {
            get { return this._coin ?? default(uint); }
            set { this._coin = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool coinSpecified
        {
            get { return this._coin != null; }
            set
            {
                if (value == (this._coin == null))
                    this._coin = value ? this.coin : (uint?)null;
            }
        }
        private bool ShouldSerializecoin() { return this.coinSpecified; }
        private void Resetcoin() { this.coinSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name=@"lastCyaniteTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastCyaniteTime
        {
            get { return this._lastCyaniteTime ?? default(uint); }
            set { this._lastCyaniteTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool lastCyaniteTimeSpecified
        {
            get { return this._lastCyaniteTime != null; }
            set
            {
                if (value == (this._lastCyaniteTime == null))
                    this._lastCyaniteTime = value ? this.lastCyaniteTime : (uint?)null;
            }
        }
        private bool ShouldSerializelastCyaniteTime() { return this.lastCyaniteTimeSpecified; }
        private void ResetlastCyaniteTime() { this.lastCyaniteTimeSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name=@"cyanite", DataFormat = DataFormat.TwosComplement)]
        public uint cyanite
        {
            get { return this._cyanite ?? default(uint); }
            set { this._cyanite = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool cyaniteSpecified
        {
            get { return this._cyanite != null; }
            set
            {
                if (value == (this._cyanite == null))
                    this._cyanite = value ? this.cyanite : (uint?)null;
            }
        }
        private bool ShouldSerializecyanite() { return this.cyaniteSpecified; }
        private void Resetcyanite() { this.cyaniteSpecified = false; }
        /// <summary>
        /// Unknown tags found while reading are kept here and written out again later.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
