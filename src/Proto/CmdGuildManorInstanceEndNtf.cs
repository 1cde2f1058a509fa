/*
 * Notification message for protobuf-net holding seven fields: four optional integers (infoId,
 * result, myKillCount, myScore), an optional byte-array winnerGuildName, and repeated lists of
 * GuildManorKeyMon and ManorPrizeItem. Scalars use nullable backing fields so absence survives a
 * round trip, and the Specified, ShouldSerialize and Reset members all work on that one nullable.
 * The lists are created with the object and filled in place by the library. Fields not in the
 * contract are kept in the extension object.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdGuildManorInstanceEndNtf")]
    public class CmdGuildManorInstanceEndNtf : IExtensible
    {
        private int? _infoId;
        /// <summary>
        /// Held as a raw integer, and this class gives no meaning to its values. Absence reads as
        /// 0, so check resultSpecified before relying on it.
        /// </summary>
        private int? _result;
        private byte[] _winnerGuildName;
        /// <summary>
        /// Both lists are readonly and never null; protobuf-net adds each repeated element to them
        /// as it reads.
        /// </summary>
        private readonly List<Proto.GuildManorKeyMon> _keyMons = new List<Proto.GuildManorKeyMon>();
        private int? _myKillCount;
        private int? _myScore;
        private readonly List<Proto.ManorPrizeItem> _prizeItems = new List<Proto.ManorPrizeItem>();
        private IExtension extensionObject;

        /// <summary>
        /// Tags 1 to 7 are all used here and, with DataFormat, fix the wire layout. TwosComplement
        /// writes a plain varint, so 1 is one byte and -1 is ten.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            get
            {
                // Absent maps to 0, the same value a sent zero gives.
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
                // Setting true while absent stores 0 and makes it present; false clears it; asking
                // for the current state does nothing.
                if (value == !this._infoId.HasValue)
                {
                    this._infoId = value ? new int?(this.infoId) : null;
                }
            }
        }

        /// <summary>
        /// protobuf-net calls this by name before writing and skips the field when it returns
        /// false.
        /// </summary>
        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }

        /// <summary>
        /// Called by name to clear the field, which goes through the Specified setter and nulls the
        /// backing value.
        /// </summary>
        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }

        [ProtoMember(2, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                return (this._result.HasValue ? this._result.GetValueOrDefault() : 0);
            }
            set
            {
                this._result = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get
            {
                return this._result.HasValue;
            }
            set
            {
                if (value == !this._result.HasValue)
                {
                    this._result = value ? new int?(this.result) : null;
                }
            }
        }

        private bool ShouldSerializeresult()
        {
            return this.resultSpecified;
        }

        private void Resetresult()
        {
            this.resultSpecified = false;
        }

        [ProtoMember(3, IsRequired=false, Name="winnerGuildName", DataFormat=DataFormat.Default)]
        public byte[] winnerGuildName
        {
            get
            {
                // Returns the stored array itself, or null when absent; no copy is made.
                return (this._winnerGuildName ?? ((byte[]) null));
            }
            set
            {
                this._winnerGuildName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool winnerGuildNameSpecified
        {
            get
            {
                return (this._winnerGuildName != null);
            }
            set
            {
                // Presence is a non-null array. False drops it, while true on an absent field
                // reassigns the null it already holds, so only assigning winnerGuildName an array
                // makes it present.
                if (value == (this._winnerGuildName == null))
                {
                    this._winnerGuildName = value ? this.winnerGuildName : null;
                }
            }
        }

        private bool ShouldSerializewinnerGuildName()
        {
            return this.winnerGuildNameSpecified;
        }

        private void ResetwinnerGuildName()
        {
            this.winnerGuildNameSpecified = false;
        }

        /// <summary>
        /// Repeated field with no setter; to clear or replace it, call methods on the returned
        /// list.
        /// </summary>
        [ProtoMember(4, Name="keyMons", DataFormat=DataFormat.Default)]
        public List<Proto.GuildManorKeyMon> keyMons
        {
            get
            {
                return this._keyMons;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="myKillCount", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(6, IsRequired=false, Name="myScore", DataFormat=DataFormat.TwosComplement)]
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
        /// Tag 7 repeated list; an empty list writes no bytes and comes back empty.
        /// </summary>
        [ProtoMember(7, Name="prizeItems", DataFormat=DataFormat.Default)]
        public List<Proto.ManorPrizeItem> prizeItems
        {
            get
            {
                return this._prizeItems;
            }
        }

        /// <summary>
        /// Hands protobuf-net the unknown-field store through the ref field, creating it only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
