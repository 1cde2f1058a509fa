/*
 * Per-entry data for the keyMons list in CmdGuildManorBattleRealTimeRes, carrying five optional
 * fields: infoId, curHp, maxHp, guildUid and guildName. Every scalar is a nullable so the field
 * can be absent, and guildName is a byte array where null is absent. The getter, Specified,
 * ShouldSerialize and Reset members for a field all act on that one backing value. protobuf-net
 * reads the attributes to map tags 1 to 5, and any other tags go to the extension object.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="KeyMonRealTimeData")]
    public class KeyMonRealTimeData : IExtensible
    {
        private int? _infoId;
        /// <summary>
        /// Each of these is absent or present on its own, so a message may carry curHp without
        /// maxHp; a missing one then reads as 0.
        /// </summary>
        private int? _curHp;
        private int? _maxHp;
        private ulong? _guildUid;
        /// <summary>
        /// Raw name bytes with no decoding in this class; null stands for absent.
        /// </summary>
        private byte[] _guildName;
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes a plain varint: 100 takes one byte, 1000 two, and any negative
        /// value ten.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            get
            {
                // An absent field reads as 0, so a caller that must tell missing from zero checks
                // infoIdSpecified.
                return (this._infoId.HasValue ? this._infoId.GetValueOrDefault() : 0);
            }
            set
            {
                this._infoId = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool infoIdSpecified
        {
            get
            {
                return this._infoId.HasValue;
            }
            set
            {
                // Only a change of state acts: true while absent stores 0 as an explicit value,
                // false clears it, and repeating the current state is a no-op.
                if (value == !this._infoId.HasValue)
                {
                    this._infoId = value ? new int?(this.infoId) : null;
                }
            }
        }

        /// <summary>
        /// protobuf-net finds this by name and writes the field only when it returns true.
        /// </summary>
        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }

        /// <summary>
        /// Called by name to clear the field via the Specified setter.
        /// </summary>
        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }

        [ProtoMember(2, IsRequired=false, Name="curHp", DataFormat=DataFormat.TwosComplement)]
        public int curHp
        {
            get
            {
                return (this._curHp.HasValue ? this._curHp.GetValueOrDefault() : 0);
            }
            set
            {
                this._curHp = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool curHpSpecified
        {
            get
            {
                return this._curHp.HasValue;
            }
            set
            {
                if (value == !this._curHp.HasValue)
                {
                    this._curHp = value ? new int?(this.curHp) : null;
                }
            }
        }

        private bool ShouldSerializecurHp()
        {
            return this.curHpSpecified;
        }

        private void ResetcurHp()
        {
            this.curHpSpecified = false;
        }

        /// <summary>
        /// An absent maxHp reads as 0 just like curHp, so a ratio computed from these getters has a
        /// zero divisor whenever maxHp was not sent.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="maxHp", DataFormat=DataFormat.TwosComplement)]
        public int maxHp
        {
            get
            {
                return (this._maxHp.HasValue ? this._maxHp.GetValueOrDefault() : 0);
            }
            set
            {
                this._maxHp = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool maxHpSpecified
        {
            get
            {
                return this._maxHp.HasValue;
            }
            set
            {
                if (value == !this._maxHp.HasValue)
                {
                    this._maxHp = value ? new int?(this.maxHp) : null;
                }
            }
        }

        private bool ShouldSerializemaxHp()
        {
            return this.maxHpSpecified;
        }

        private void ResetmaxHp()
        {
            this.maxHpSpecified = false;
        }

        /// <summary>
        /// Unsigned 64-bit but encoded as a varint, so small values stay short on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="guildUid", DataFormat=DataFormat.TwosComplement)]
        public ulong guildUid
        {
            get
            {
                return (this._guildUid.HasValue ? this._guildUid.GetValueOrDefault() : 0L);
            }
            set
            {
                this._guildUid = new ulong?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool guildUidSpecified
        {
            get
            {
                return this._guildUid.HasValue;
            }
            set
            {
                if (value == !this._guildUid.HasValue)
                {
                    this._guildUid = value ? new ulong?(this.guildUid) : null;
                }
            }
        }

        private bool ShouldSerializeguildUid()
        {
            return this.guildUidSpecified;
        }

        private void ResetguildUid()
        {
            this.guildUidSpecified = false;
        }

        [ProtoMember(5, IsRequired=false, Name="guildName", DataFormat=DataFormat.Default)]
        public byte[] guildName
        {
            get
            {
                // Returns the stored array, not a copy, or null when absent.
                return (this._guildName ?? ((byte[]) null));
            }
            set
            {
                this._guildName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool guildNameSpecified
        {
            get
            {
                return (this._guildName != null);
            }
            set
            {
                // Presence is a non-null array. Setting true on an absent field reassigns the null
                // already there, so only assigning guildName an array makes it present.
                if (value == (this._guildName == null))
                {
                    this._guildName = value ? this.guildName : null;
                }
            }
        }

        private bool ShouldSerializeguildName()
        {
            return this.guildNameSpecified;
        }

        private void ResetguildName()
        {
            this.guildNameSpecified = false;
        }

        /// <summary>
        /// Passes the ref field to protobuf-net, which creates the unknown-field store only when
        /// createIfMissing is true and reuses it after.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
