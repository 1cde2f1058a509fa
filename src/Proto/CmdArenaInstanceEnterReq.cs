/*
 * Request contract carrying three optional fields: a signed infoId at tag 1, an unsigned
 * opponentRank at tag 2 and an unsigned 64-bit opponentId at tag 3. Each field follows one
 * pattern: a nullable backing store, a property that reads zero when unset, and a Specified flag
 * that reports and switches presence. Each field also has private ShouldSerialize and Reset hooks
 * that omit or clear it. A sender sets only the fields it needs, and the rest stay out of the
 * encoded message.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceEnterReq")]
    public class CmdArenaInstanceEnterReq : IExtensible
    {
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
        /// Declared before its field, but it works like the other hooks: tag 2 is written only
        /// while _opponentRank holds a value.
        /// </summary>
        private bool ShouldSerializeopponentRank()
        {
            return this.opponentRankSpecified;
        }

        private uint? _opponentRank;

        [ProtoMember(2, IsRequired = false, Name = "opponentRank", DataFormat = DataFormat.TwosComplement)]
        public uint opponentRank
        {
            set { this._opponentRank = new uint?(value); }
            get { return (this._opponentRank != null ? this._opponentRank.Value : ((uint)0)); }
        }
        [XmlIgnore, Browsable(false)]
        public bool opponentRankSpecified
        {
            get { return (this._opponentRank != null); }
            set
            {
                // The condition is true only when the requested presence differs from the current
                // one. Requesting the state already held leaves the value alone, so a present rank
                // such as 12 survives opponentRankSpecified = true.
                if (value == (null == this._opponentRank))
                {
                    this._opponentRank = (value ? new uint?(this.opponentRank) : null);
                }
            }
        }

        private void ResetopponentRank()
        {
            this.opponentRankSpecified = false;
        }
        /// <summary>
        /// A ulong lets the identifier use all 64 bits. Written as a varint, 0 takes one byte and
        /// the largest values take ten.
        /// </summary>
        private ulong? _opponentId;
        [ProtoMember(3, IsRequired=false, Name="opponentId", DataFormat=DataFormat.TwosComplement)]
        public ulong opponentId
        {
            set
            {
                this._opponentId = new ulong?(value);
            }
            get
            {
                return this._opponentId != null ? this._opponentId.Value : 0uL;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool opponentIdSpecified
        {
            get
            {
                return this._opponentId != null;
            }
            set
            {
                if (value == (null == this._opponentId))
                {
                    this._opponentId = (value ? new ulong?(this.opponentId) : null);
                }
            }
        }
        private bool ShouldSerializeopponentId()
        {
            return this.opponentIdSpecified;
        }
        private void ResetopponentId()
        {
            this.opponentIdSpecified = false;
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
