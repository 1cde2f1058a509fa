/*
 * Carries four optional unsigned totals as a protobuf-net message with tags 1 to 4. Each total has
 * a nullable backing field, a getter returning 0 when unset, a setter that marks presence, and
 * Specified, ShouldSerialize and Reset members built on that presence. The class does no
 * arithmetic, so callers read, add and write back, and only totals that were assigned reach the
 * wire.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name=@"RoleCurrencyStat")]
    public class RoleCurrencyStat : IExtensible
    {
        /// <summary>
        /// Null marks a total that was never assigned; it reads as 0 but is not serialized.
        /// </summary>
        private uint? _ticketConsumeAll;
        private uint? _cyaniteConsumeAll;
        private uint? _auctionObtainCyaniteAll;
        private uint? _auctionConsumeCyaniteAll;
        private IExtension extensionObject;

        public RoleCurrencyStat()
        {
        }

        [ProtoMember(1, IsRequired = false, Name=@"ticketConsumeAll", DataFormat = DataFormat.TwosComplement)]
        public uint ticketConsumeAll
        {
            // Callers adding to the total get 0 as the base when unset; in unchecked code, sums
            // past uint.MaxValue wrap, e.g. 4294967295 + 1 gives 0.
            get { return this._ticketConsumeAll ?? default(uint); }
            set { this._ticketConsumeAll = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool ticketConsumeAllSpecified
        {
            get { return this._ticketConsumeAll != null; }
            set
            {
                // Acts only on a change of presence: true on an unset total stores 0, false on a
                // set one discards the value, and repeating the current state does nothing.
                if (value == (this._ticketConsumeAll == null))
                    this._ticketConsumeAll = value ? this.ticketConsumeAll : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention to decide whether to emit tag 1.
        /// </summary>
        private bool ShouldSerializeticketConsumeAll() { return this.ticketConsumeAllSpecified; }
        /// <summary>
        /// Used by component-model tooling to restore the unset state.
        /// </summary>
        private void ResetticketConsumeAll() { this.ticketConsumeAllSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name=@"cyaniteConsumeAll", DataFormat = DataFormat.TwosComplement)]
        public uint cyaniteConsumeAll
        {
            get { return this._cyaniteConsumeAll ?? default(uint); }
            set { this._cyaniteConsumeAll = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool cyaniteConsumeAllSpecified
        {
            get { return this._cyaniteConsumeAll != null; }
            set
            {
                if (value == (this._cyaniteConsumeAll == null))
                    this._cyaniteConsumeAll = value ? this.cyaniteConsumeAll : (uint?)null;
            }
        }
        private bool ShouldSerializecyaniteConsumeAll() { return this.cyaniteConsumeAllSpecified; }
        private void ResetcyaniteConsumeAll() { this.cyaniteConsumeAllSpecified = false; }

        /// <summary>
        /// Tags 3 and 4 share the pattern above; each presence flag is independent, so one auction
        /// total can be set while the other stays absent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"auctionObtainCyaniteAll", DataFormat = DataFormat.TwosComplement)]
        public uint auctionObtainCyaniteAll
        {
            get { return this._auctionObtainCyaniteAll ?? default(uint); }
            set { this._auctionObtainCyaniteAll = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool auctionObtainCyaniteAllSpecified
        {
            get { return this._auctionObtainCyaniteAll != null; }
            set
            {
                if (value == (this._auctionObtainCyaniteAll == null))
                    this._auctionObtainCyaniteAll = value ? this.auctionObtainCyaniteAll : (uint?)null;
            }
        }
        private bool ShouldSerializeauctionObtainCyaniteAll() { return this.auctionObtainCyaniteAllSpecified; }
        private void ResetauctionObtainCyaniteAll() { this.auctionObtainCyaniteAllSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name=@"auctionConsumeCyaniteAll", DataFormat = DataFormat.TwosComplement)]
        public uint auctionConsumeCyaniteAll
        {
            get { return this._auctionConsumeCyaniteAll ?? default(uint); }
            set { this._auctionConsumeCyaniteAll = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool auctionConsumeCyaniteAllSpecified
        {
            get { return this._auctionConsumeCyaniteAll != null; }
            set
            {
                if (value == (this._auctionConsumeCyaniteAll == null))
                    this._auctionConsumeCyaniteAll = value ? this.auctionConsumeCyaniteAll : (uint?)null;
            }
        }
        private bool ShouldSerializeauctionConsumeCyaniteAll() { return this.auctionConsumeCyaniteAllSpecified; }
        private void ResetauctionConsumeCyaniteAll() { this.auctionConsumeCyaniteAllSpecified = false; }
        /// <summary>
        /// Unmapped tags met while reading are held here, so they are written back out on
        /// re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
