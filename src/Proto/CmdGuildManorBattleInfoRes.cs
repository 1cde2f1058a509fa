/*
 * Response message for protobuf-net with six optional fields: infoId, firstGuildUid,
 * firstGuildName, destroyCount, myKillCount and myScore. Each scalar lives in a nullable backing
 * field and the name in a byte array, so absence is null. Each public getter maps absence to zero
 * or null, and the Specified property reports and toggles presence. The library calls
 * ShouldSerialize and Reset by name to decide what to write and to clear a field. Unknown fields
 * met while reading are kept in the extension object and written back.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdGuildManorBattleInfoRes")]
    public class CmdGuildManorBattleInfoRes : IExtensible
    {
        private int? _infoId;
        private ulong? _firstGuildUid;
        /// <summary>
        /// Raw bytes as read from the wire, with no text decoding in this class. Null means the
        /// field is absent and nothing is written.
        /// </summary>
        private byte[] _firstGuildName;
        private int? _destroyCount;
        private int? _myKillCount;
        private int? _myScore;
        private IExtension extensionObject;

        /// <summary>
        /// The field number together with DataFormat fixes the wire layout, so changing one stops
        /// data written under the old number from being read into this property. TwosComplement
        /// writes a plain varint, so 5 takes one byte, 300 takes two and any negative value takes
        /// ten.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            get
            {
                // Absent reads as 0, so a caller cannot tell an unset field from a sent 0 without
                // infoIdSpecified.
                return (this._infoId.HasValue ? this._infoId.GetValueOrDefault() : 0);
            }
            set
            {
                // Any assignment, including 0, makes the field present, and ShouldSerializeinfoId
                // then lets it be written.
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
                // Changes state only on a mismatch. Setting true while absent stores the getter's
                // 0, so the field is written as an explicit zero; setting false clears it;
                // repeating the current state does nothing.
                if (value == !this._infoId.HasValue)
                {
                    this._infoId = value ? new int?(this.infoId) : null;
                }
            }
        }

        /// <summary>
        /// Found by name by protobuf-net; returning false skips the field on write.
        /// </summary>
        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }

        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }

        /// <summary>
        /// Tags in this contract run 1, 2, 3, 5, 6, 7, so 4 is not assigned here. A tag 4 sent by a
        /// peer is kept in the extension object rather than dropped.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="firstGuildUid", DataFormat=DataFormat.TwosComplement)]
        public ulong firstGuildUid
        {
            get
            {
                // The 0L literal becomes ulong 0 for an absent field.
                return (this._firstGuildUid.HasValue ? this._firstGuildUid.GetValueOrDefault() : 0L);
            }
            set
            {
                this._firstGuildUid = new ulong?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool firstGuildUidSpecified
        {
            get
            {
                return this._firstGuildUid.HasValue;
            }
            set
            {
                if (value == !this._firstGuildUid.HasValue)
                {
                    this._firstGuildUid = value ? new ulong?(this.firstGuildUid) : null;
                }
            }
        }

        private bool ShouldSerializefirstGuildUid()
        {
            return this.firstGuildUidSpecified;
        }

        private void ResetfirstGuildUid()
        {
            this.firstGuildUidSpecified = false;
        }

        [ProtoMember(3, IsRequired=false, Name="firstGuildName", DataFormat=DataFormat.Default)]
        public byte[] firstGuildName
        {
            get
            {
                // The null-coalescing returns the stored array either way, so the getter hands out
                // the same array instance and not a copy. Changing its bytes changes what is
                // serialized.
                return (this._firstGuildName ?? ((byte[]) null));
            }
            set
            {
                this._firstGuildName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool firstGuildNameSpecified
        {
            get
            {
                return (this._firstGuildName != null);
            }
            set
            {
                // Presence is the array being non-null. Setting false drops the array. Setting
                // true on an absent field assigns the current value, which is still null, so only
                // assigning an array through firstGuildName makes it present.
                if (value == (this._firstGuildName == null))
                {
                    this._firstGuildName = value ? this.firstGuildName : null;
                }
            }
        }

        private bool ShouldSerializefirstGuildName()
        {
            return this.firstGuildNameSpecified;
        }

        private void ResetfirstGuildName()
        {
            this.firstGuildNameSpecified = false;
        }

        [ProtoMember(5, IsRequired=false, Name="destroyCount", DataFormat=DataFormat.TwosComplement)]
        public int destroyCount
        {
            get
            {
                return (this._destroyCount.HasValue ? this._destroyCount.GetValueOrDefault() : 0);
            }
            set
            {
                this._destroyCount = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool destroyCountSpecified
        {
            get
            {
                return this._destroyCount.HasValue;
            }
            set
            {
                if (value == !this._destroyCount.HasValue)
                {
                    this._destroyCount = value ? new int?(this.destroyCount) : null;
                }
            }
        }

        private bool ShouldSerializedestroyCount()
        {
            return this.destroyCountSpecified;
        }

        private void ResetdestroyCount()
        {
            this.destroyCountSpecified = false;
        }

        [ProtoMember(6, IsRequired=false, Name="myKillCount", DataFormat=DataFormat.TwosComplement)]
        public int myKillCount
        {
            get
            {
                return (this._myKillCount.HasValue ? this._myKillCount.GetValueOrDefault() : 0);
            }
            set
            {
                this._myKillCount = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool myKillCountSpecified
        {
            get
            {
                return this._myKillCount.HasValue;
            }
            set
            {
                if (value == !this._myKillCount.HasValue)
                {
                    this._myKillCount = value ? new int?(this.myKillCount) : null;
                }
            }
        }

        private bool ShouldSerializemyKillCount()
        {
            return this.myKillCountSpecified;
        }

        private void ResetmyKillCount()
        {
            this.myKillCountSpecified = false;
        }

        [ProtoMember(7, IsRequired=false, Name="myScore", DataFormat=DataFormat.TwosComplement)]
        public int myScore
        {
            get
            {
                return (this._myScore.HasValue ? this._myScore.GetValueOrDefault() : 0);
            }
            set
            {
                this._myScore = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool myScoreSpecified
        {
            get
            {
                return this._myScore.HasValue;
            }
            set
            {
                if (value == !this._myScore.HasValue)
                {
                    this._myScore = value ? new int?(this.myScore) : null;
                }
            }
        }

        private bool ShouldSerializemyScore()
        {
            return this.myScoreSpecified;
        }

        private void ResetmyScore()
        {
            this.myScoreSpecified = false;
        }

        /// <summary>
        /// Lets protobuf-net reach the store for unknown fields. With createIfMissing false and
        /// nothing stored it can get null; otherwise the store is created once and reused through
        /// the ref field.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
