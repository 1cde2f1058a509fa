/*
 * Notification contract with six optional scalar fields and one repeated field of reward items.
 * Tags 1 to 6 carry infoId, exp, money, result, rank and updateHistory. Each is stored as a
 * nullable, so an unset field reads as 0 or false yet stays distinguishable through its Specified
 * flag. protobuf-net consults the private ShouldSerialize methods to leave absent fields out of
 * the output, and the Reset methods clear a field by turning its presence off. Tag 7 holds
 * ArenaInstanceRewardItem entries, and each of them encodes its own optional fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceEndNtf")]
    public class CmdArenaInstanceEndNtf : IExtensible
    {

        /// <summary>
        /// infoId is the only signed field here. With TwosComplement, a negative value is written
        /// as a ten-byte varint, while the uint fields never carry a sign.
        /// </summary>
        private int? _infoId;
        [XmlIgnore, Browsable(false)]
        public bool infoIdSpecified
        {
            get
            {
                return this._infoId != null;
            }
            set
            {
                // Example: with _infoId null, setting infoIdSpecified to true makes _infoId 0, so
                // tag 1 is written with value 0. Setting it to false afterwards returns it to
                // null, and tag 1 is skipped.
                if (value == (null == this._infoId))
                {
                    this._infoId = (value ? new int?(this.infoId) : null);
                }
            }
        }
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            set
            {
                this._infoId = new int?(value);
            }
            get
            {
                return this._infoId != null ? this._infoId.Value : 0;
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
        /// <summary>
        /// As with the other uint members, reading exp when unset gives 0u. A caller that must tell
        /// an unsent value from a sent 0 has to check expSpecified.
        /// </summary>
        private uint? _exp;
        [ProtoMember(2, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public uint exp
        {
            set
            {
                this._exp = new uint?(value);
            }
            get
            {
                return this._exp != null ? this._exp.Value : 0u;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool expSpecified
        {
            get
            {
                return this._exp != null;
            }
            set
            {
                if (value == (null == this._exp))
                {
                    this._exp = (value ? new uint?(this.exp) : null);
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
        private uint? _money;
        [ProtoMember(3, IsRequired=false, Name="money", DataFormat=DataFormat.TwosComplement)]
        public uint money
        {
            set
            {
                this._money = new uint?(value);
            }
            get
            {
                return this._money != null ? this._money.Value : 0u;
            }
        }
        [Browsable(false), XmlIgnore]
        public bool moneySpecified
        {
            get
            {
                return this._money != null;
            }
            set
            {
                if (value == (null == this._money))
                {
                    this._money = (value ? new uint?(this.money) : null);
                }
            }
        }
        private bool ShouldSerializemoney()
        {
            return this.moneySpecified;
        }
        private void Resetmoney()
        {
            this.moneySpecified = false;
        }
        /// <summary>
        /// A bool needs the nullable wrapper too: without it, a sent false could not be told apart
        /// from an absent field, since result reads false either way.
        /// </summary>
        private bool? _result;
        /// <summary>
        /// DataFormat.Default for a bool encodes it as a varint of 0 or 1.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public bool result
        {
            set
            {
                this._result = new bool?(value);
            }
            get
            {
                return this._result != null ? this._result.Value : false;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get
            {
                return this._result != null;
            }
            set
            {
                // Setting resultSpecified to true while the field is absent stores false
                // explicitly, so tag 4 is then emitted as false rather than omitted.
                if (value == (null == this._result))
                {
                    this._result = (value ? new bool?(this.result) : null);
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
        private uint? _rank;
        [ProtoMember(5, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
        public uint rank
        {
            set
            {
                this._rank = new uint?(value);
            }
            get
            {
                return this._rank != null ? this._rank.Value : 0u;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool rankSpecified
        {
            get
            {
                return this._rank != null;
            }
            set
            {
                if (value == (null == this._rank))
                {
                    this._rank = (value ? new uint?(this.rank) : null);
                }
            }
        }
        private bool ShouldSerializerank()
        {
            return this.rankSpecified;
        }
        private void Resetrank()
        {
            this.rankSpecified = false;
        }
        /// <summary>
        /// Uses the same presence pattern as result; updateHistory reads false both when it was
        /// sent as false and when it is absent.
        /// </summary>
        private bool? _updateHistory;
        [ProtoMember(6, IsRequired=false, Name="updateHistory", DataFormat=DataFormat.Default)]
        public bool updateHistory
        {
            set
            {
                this._updateHistory = new bool?(value);
            }
            get
            {
                return this._updateHistory != null ? this._updateHistory.Value : false;
            }
        }
        [Browsable(false), XmlIgnore]
        public bool updateHistorySpecified
        {
            get
            {
                return this._updateHistory != null;
            }
            set
            {
                if (value == (null == this._updateHistory))
                {
                    this._updateHistory = (value ? new bool?(this.updateHistory) : null);
                }
            }
        }
        private bool ShouldSerializeupdateHistory()
        {
            return this.updateHistorySpecified;
        }
        private void ResetupdateHistory()
        {
            this.updateHistorySpecified = false;
        }

        /// <summary>
        /// Readonly and initialised here, so the list is never null. The property has no setter, so
        /// protobuf-net fills this same instance on decode, appending one item per tag 7 entry.
        /// </summary>
        private readonly List<ArenaInstanceRewardItem> _items = new List<ArenaInstanceRewardItem>();
        /// <summary>
        /// There is no ShouldSerialize or Specified pair for items: an empty list writes nothing,
        /// and its count stands in for presence.
        /// </summary>
        [ProtoMember(7, Name="items", DataFormat=DataFormat.Default)]
        public List<ArenaInstanceRewardItem> items
        {
            get
            {
                return this._items;
            }
        }
        /// <summary>
        /// Unknown tags received with this message are held here and written back out if the
        /// message is re-serialized.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
