/*
 * One entry of the keyMons list in CmdGuildManorInstanceEndNtf, with three optional fields:
 * infoId, guildUid and guildName. The scalars sit in nullables and the name in a byte array, so
 * null means absent. Each public getter maps absence to 0 or null, and the Specified property
 * reads or toggles presence. protobuf-net calls ShouldSerialize and Reset by name to decide what
 * to write and to clear a field.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="GuildManorKeyMon")]
    public class GuildManorKeyMon : IExtensible
    {
        private int? _infoId;
        private ulong? _guildUid;
        /// <summary>
        /// Raw bytes with no decoding in this class; null is the absent state.
        /// </summary>
        private byte[] _guildName;
        private IExtension extensionObject;

        /// <summary>
        /// Written as a plain varint: 7 takes one byte, and a negative value takes ten.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            get
            {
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
                if (value == !this._infoId.HasValue)
                {
                    this._infoId = value ? new int?(this.infoId) : null;
                }
            }
        }

        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }

        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }

        [ProtoMember(2, IsRequired=false, Name="guildUid", DataFormat=DataFormat.TwosComplement)]
        public ulong guildUid
        {
            get
            {
                // Absent reads as ulong 0, the same as a sent zero; check guildUidSpecified to
                // tell them apart.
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
                    // On a mismatch, true stores the getter's 0 as an explicit value and false
                    // clears it.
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

        [ProtoMember(3, IsRequired=false, Name="guildName", DataFormat=DataFormat.Default)]
        public byte[] guildName
        {
            get
            {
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
                // Presence is a non-null array. Setting true on an absent field keeps the null it
                // holds, so only assigning guildName an array makes it present.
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
        /// Gives protobuf-net the store for unknown fields, created on first need when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
