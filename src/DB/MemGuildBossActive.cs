/*
 * Stores actId together with coin, exp and contri values as a protobuf-net message that
 * MemGuildBossActiveWhole collects in a list. Each value sits in a nullable field; the property
 * reads 0 when unset, and its Specified flag reports whether a value is present. ShouldSerialize
 * passes that flag to the serializer, so unset values are left out of the encoded message.
 * Assigning any value, 0 included, makes it present.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Tags 1 to 4 identify the fields in stored data; renumbering them makes previously saved
    /// entries decode incorrectly.
    /// </summary>
    [Serializable, ProtoContract(Name="MemGuildBossActive")]
    public class MemGuildBossActive : IExtensible
    {
        /// <summary>
        /// Nullable backing values: null means absent, and it is what the Specified flags and
        /// ShouldSerialize methods test.
        /// </summary>
        private int? _actId;
        private uint? _coin;
        private uint? _exp;
        private uint? _contri;
        private ProtoBuf.IExtension extensionObject;

        public MemGuildBossActive()
        {
        }

        /// <summary>
        /// Encoded as a plain varint, so a negative actId is sign-extended and costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="actId", DataFormat=DataFormat.TwosComplement)]
        public int actId
        {
            get
            {
                int? nullable = this._actId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._actId = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool actIdSpecified
        {
            get
            {
                return this._actId.HasValue;
            }
            set
            {
                // Acts only on a change of state: true on an unset actId stores 0, false on a set
                // one clears it, and repeating the current state does nothing.
                if (value == !this._actId.HasValue)
                {
                    this._actId = value ? new int?(this.actId) : null;
                }
            }
        }

        /// <summary>
        /// Returning false while actId is unset keeps tag 1 out of the output.
        /// </summary>
        private bool ShouldSerializeactId()
        {
            return this.actIdSpecified;
        }

        /// <summary>
        /// Clears actId to null by way of actIdSpecified, so a later read returns 0 and the field
        /// is no longer serialized.
        /// </summary>
        private void ResetactId()
        {
            this.actIdSpecified = false;
        }

        /// <summary>
        /// A coin of 0 set through the setter is still written, since presence rather than value
        /// decides.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="coin", DataFormat=DataFormat.TwosComplement)]
        public uint coin
        {
            get
            {
                uint? nullable = this._coin;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._coin = new uint?(value);
            }
        }

        /// <summary>
        /// XmlIgnore and Browsable(false) keep the flag out of XML output and property grids; it
        /// only mirrors _coin.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool coinSpecified
        {
            get
            {
                return this._coin.HasValue;
            }
            set
            {
                if (value == !this._coin.HasValue)
                {
                    this._coin = value ? new uint?(this.coin) : null;
                }
            }
        }

        private bool ShouldSerializecoin()
        {
            return this.coinSpecified;
        }

        private void Resetcoin()
        {
            this.coinSpecified = false;
        }

        /// <summary>
        /// An unset exp and an explicit exp of 0 read the same here.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public uint exp
        {
            get
            {
                uint? nullable = this._exp;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._exp = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool expSpecified
        {
            get
            {
                return this._exp.HasValue;
            }
            set
            {
                if (value == !this._exp.HasValue)
                {
                    this._exp = value ? new uint?(this.exp) : null;
                }
            }
        }

        private bool ShouldSerializeexp()
        {
            return this.expSpecified;
        }

        private void Resetexp()
        {
            this.expSpecified = false;
        }

        /// <summary>
        /// contri under tag 4 is independent of the other three values; nothing here sums or bounds
        /// them.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="contri", DataFormat=DataFormat.TwosComplement)]
        public uint contri
        {
            get
            {
                uint? nullable = this._contri;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._contri = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool contriSpecified
        {
            get
            {
                return this._contri.HasValue;
            }
            set
            {
                if (value == !this._contri.HasValue)
                {
                    this._contri = value ? new uint?(this.contri) : null;
                }
            }
        }

        private bool ShouldSerializecontri()
        {
            return this.contriSpecified;
        }

        private void Resetcontri()
        {
            this.contriSpecified = false;
        }

        /// <summary>
        /// Gives the serializer a place for fields with unknown tags, created only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
