/*
 * Holds the result of one activity instance as a protobuf-net message: a set of signed and
 * unsigned counters, two flags and a repeated list of ItemBase entries. Each scalar sits in a
 * nullable backing field so the object can tell "never assigned" apart from "assigned 0 or false".
 * The public getter turns null into the type default, and any assignment marks the field present.
 * Each field also has a Specified property and a private ShouldSerialize/Reset pair that report or
 * clear that presence, so serializers following these conventions write only fields that were
 * assigned. Tags this contract does not declare are kept in the extension object across a round
 * trip.
 */
namespace DB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    /// <summary>
    /// The ProtoMember tag numbers fix the wire layout, not the order of declarations here, so a
    /// tag must not be renumbered or reused once data is stored. A changed tag makes old payloads
    /// decode into the wrong member or land in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="ActivityInstance")]
    public class ActivityInstance : IExtensible
    {
        /// <summary>
        /// Null means unassigned or cleared through the matching Specified setter. Because the
        /// getters report null as 0 or false, callers must check Specified to tell the two cases
        /// apart.
        /// </summary>
        private int? _infoId;
        private int? _score;
        private bool? _reward;
        private uint? _dmg;
        private uint? _dmgRank;
        private int? _wave;
        private int? _totalExp;
        private int? _evaluation;
        private bool? _vipDouble;
        private uint? _maxlayer;
        private uint? _curlayer;
        /// <summary>
        /// Extensible.GetExtensionObject creates this only when protobuf-net meets an undeclared
        /// tag. It stays null for payloads that use known tags only.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The list is readonly and exposed without a setter, so protobuf-net fills this existing
        /// instance instead of replacing it. It is never null, and deserializing into an instance
        /// that already holds items appends to them.
        /// </summary>
        private readonly List<ItemBase> _item = new List<ItemBase>();

        /// <summary>
        /// Each ItemBase is written as its own length-delimited entry under tag 14. An empty list
        /// writes nothing.
        /// </summary>
        [ProtoMember(14, Name="item", DataFormat=DataFormat.Default)]
        public List<ItemBase> item
        {
            get
            {
                return this._item;
            }
        }

        /// <summary>
        /// TwosComplement writes a plain varint: small non-negative ids stay short, but a negative
        /// value takes ten bytes because it is not zigzag-encoded.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int infoId
        {
            get
            {
                return (this._infoId ?? 0);
            }
            set
            {
                // Any assignment, including 0, marks the field present, so an infoId explicitly
                // set to 0 is written, while an untouched infoId is not.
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
                // Acts only when the requested state differs from the current one. Example: with
                // infoId unset, setting true stores the getter's default 0 and makes the field
                // present. With infoId 7, setting false drops it to null and the getter returns 0
                // again. Setting true while it is already present keeps 7.
                if (value == !this._infoId.HasValue)
                {
                    this._infoId = value ? new int?(this.infoId) : null;
                }
            }
        }

        /// <summary>
        /// It is private but found by name through reflection. protobuf-net's
        /// ShouldSerialize{Member} convention asks this before writing tag 1.
        /// </summary>
        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }

        /// <summary>
        /// Follows the ComponentModel Reset{Member} naming pattern. It goes through the Specified
        /// setter, so the value becomes null rather than 0.
        /// </summary>
        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }

        /// <summary>
        /// An unsigned layer count cannot hold a negative value, and its varint never exceeds five
        /// bytes. It uses the same presence pattern as infoId.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="curlayer", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public uint curlayer
        {
            get
            {
                return (this._curlayer ?? 0);
            }
            set
            {
                this._curlayer = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool curlayerSpecified
        {
            get
            {
                return this._curlayer.HasValue;
            }
            set
            {
                // Same state-change check as infoIdSpecified. Turning it on keeps the current
                // value (0 if it was unset), and turning it off clears it to null.
                if (value == !this._curlayer.HasValue)
                {
                    this._curlayer = value ? new uint?(this.curlayer) : null;
                }
            }
        }

        private bool ShouldSerializecurlayer()
        {
            return this.curlayerSpecified;
        }

        private void Resetcurlayer()
        {
            this.curlayerSpecified = false;
        }

        /// <summary>
        /// protobuf-net calls this explicit interface implementation to store and fetch undeclared
        /// fields. With createIfMissing false it returns whatever is stored, which is null if
        /// nothing arrived.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [Browsable(false), XmlIgnore]
        public bool dmgRankSpecified
        {
            get
            {
                return this._dmgRank.HasValue;
            }
            set
            {
                if (value == !this._dmgRank.HasValue)
                {
                    this._dmgRank = value ? new uint?(this.dmgRank) : null;
                }
            }
        }

        /// <summary>
        /// dmgRank (tag 7) and dmg (tag 6) are independent uints. Nothing here keeps a rank
        /// consistent with the damage value; each is written only when its own flag is set.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="dmgRank", DataFormat=DataFormat.TwosComplement)]
        public uint dmgRank
        {
            get
            {
                return (this._dmgRank ?? 0);
            }
            set
            {
                this._dmgRank = new uint?(value);
            }
        }

        private bool ShouldSerializedmgRank()
        {
            return this.dmgRankSpecified;
        }

        private void ResetdmgRank()
        {
            this.dmgRankSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool dmgSpecified
        {
            get
            {
                return this._dmg.HasValue;
            }
            set
            {
                if (value == !this._dmg.HasValue)
                {
                    this._dmg = value ? new uint?(this.dmg) : null;
                }
            }
        }

        /// <summary>
        /// Unsigned, so a damage total cannot go negative here. Arithmetic in calling code that
        /// drops below 0 would wrap to a large uint before it is stored.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="dmg", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public uint dmg
        {
            get
            {
                return (this._dmg ?? 0);
            }
            set
            {
                this._dmg = new uint?(value);
            }
        }

        private bool ShouldSerializedmg()
        {
            return this.dmgSpecified;
        }

        private void Resetdmg()
        {
            this.dmgSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool evaluationSpecified
        {
            get
            {
                return this._evaluation.HasValue;
            }
            set
            {
                if (value == !this._evaluation.HasValue)
                {
                    this._evaluation = value ? new int?(this.evaluation) : null;
                }
            }
        }

        private bool ShouldSerializeevaluation()
        {
            return this.evaluationSpecified;
        }

        private void Resetevaluation()
        {
            this.evaluationSpecified = false;
        }

        /// <summary>
        /// A signed evaluation accepts negatives, which cost ten bytes on the wire under
        /// TwosComplement.
        /// </summary>
        [DefaultValue(0), ProtoMember(10, IsRequired=false, Name="evaluation", DataFormat=DataFormat.TwosComplement)]
        public int evaluation
        {
            get
            {
                return (this._evaluation ?? 0);
            }
            set
            {
                this._evaluation = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool maxlayerSpecified
        {
            get
            {
                return this._maxlayer.HasValue;
            }
            set
            {
                if (value == !this._maxlayer.HasValue)
                {
                    this._maxlayer = value ? new uint?(this.maxlayer) : null;
                }
            }
        }

        private bool ShouldSerializemaxlayer()
        {
            return this.maxlayerSpecified;
        }

        private void Resetmaxlayer()
        {
            this.maxlayerSpecified = false;
        }

        /// <summary>
        /// maxlayer (tag 12) and curlayer (tag 13) are stored separately. The class does not stop
        /// curlayer from exceeding maxlayer.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="maxlayer", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public uint maxlayer
        {
            get
            {
                return (this._maxlayer ?? 0);
            }
            set
            {
                this._maxlayer = new uint?(value);
            }
        }

        /// <summary>
        /// A wave count of 0 read from the getter may mean "not assigned"; waveSpecified tells
        /// which.
        /// </summary>
        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="wave", DataFormat=DataFormat.TwosComplement)]
        public int wave
        {
            get
            {
                return (this._wave ?? 0);
            }
            set
            {
                this._wave = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool waveSpecified
        {
            get
            {
                return this._wave.HasValue;
            }
            set
            {
                if (value == !this._wave.HasValue)
                {
                    this._wave = value ? new int?(this.wave) : null;
                }
            }
        }

        private bool ShouldSerializewave()
        {
            return this.waveSpecified;
        }

        private void Resetwave()
        {
            this.waveSpecified = false;
        }

        /// <summary>
        /// Bools use DataFormat.Default and go out as a one-byte varint, 0 or 1, whenever
        /// vipDoubleSpecified is true, so an explicit false is still written.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="vipDouble", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool vipDouble
        {
            get
            {
                return (this._vipDouble ?? false);
            }
            set
            {
                this._vipDouble = new bool?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool vipDoubleSpecified
        {
            get
            {
                return this._vipDouble.HasValue;
            }
            set
            {
                if (value == !this._vipDouble.HasValue)
                {
                    this._vipDouble = value ? new bool?(this.vipDouble) : null;
                }
            }
        }

        private bool ShouldSerializevipDouble()
        {
            return this.vipDoubleSpecified;
        }

        private void ResetvipDouble()
        {
            this.vipDoubleSpecified = false;
        }

        /// <summary>
        /// Signed score. A negative value is accepted and, under TwosComplement, takes ten bytes to
        /// encode.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
        public int score
        {
            get
            {
                return (this._score ?? 0);
            }
            set
            {
                this._score = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool scoreSpecified
        {
            get
            {
                return this._score.HasValue;
            }
            set
            {
                if (value == !this._score.HasValue)
                {
                    this._score = value ? new int?(this.score) : null;
                }
            }
        }

        private bool ShouldSerializescore()
        {
            return this.scoreSpecified;
        }

        private void Resetscore()
        {
            this.scoreSpecified = false;
        }

        /// <summary>
        /// An explicit false is recorded as present and written, while an unset reward is omitted,
        /// though both read back as false.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="reward", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool reward
        {
            get
            {
                return (this._reward ?? false);
            }
            set
            {
                this._reward = new bool?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool rewardSpecified
        {
            get
            {
                return this._reward.HasValue;
            }
            set
            {
                if (value == !this._reward.HasValue)
                {
                    this._reward = value ? new bool?(this.reward) : null;
                }
            }
        }

        private bool ShouldSerializereward()
        {
            return this.rewardSpecified;
        }

        private void Resetreward()
        {
            this.rewardSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool totalExpSpecified
        {
            get
            {
                return this._totalExp.HasValue;
            }
            set
            {
                // Example: with totalExp at 120, setting false clears it and the getter returns 0.
                // Setting true afterwards stores 0, not 120, because the earlier value is gone.
                if (value == !this._totalExp.HasValue)
                {
                    this._totalExp = value ? new int?(this.totalExp) : null;
                }
            }
        }

        /// <summary>
        /// Tag 9, signed. Like the other int fields here, it is written only when totalExpSpecified
        /// is true.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="totalExp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int totalExp
        {
            get
            {
                return (this._totalExp ?? 0);
            }
            set
            {
                this._totalExp = new int?(value);
            }
        }

        private bool ShouldSerializetotalExp()
        {
            return this.totalExpSpecified;
        }

        /// <summary>
        /// Clears presence, so totalExp is left out of the next serialization until it is assigned
        /// again.
        /// </summary>
        private void ResettotalExp()
        {
            this.totalExpSpecified = false;
        }
    }
}
