/*
 * Pairs an infoId with a lastCreateTime as a protobuf-net message held in MiscUniqueTeamIns. Both
 * values are nullable fields behind properties that read 0 when unset. Their Specified flags
 * expose presence, and the ShouldSerialize methods hand it to the serializer so unassigned values
 * are not written.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [Serializable, ProtoContract(Name="MiscUniqueTeamInsData")]
    public class MiscUniqueTeamInsData : IExtensible
    {
        private int? _infoId;
        private uint? _lastCreateTime;
        private ProtoBuf.IExtension extensionObject;

        public MiscUniqueTeamInsData()
        {
        }

        /// <summary>
        /// Signed id encoded as a plain varint: 7 takes one byte, while -7 takes ten because it is
        /// sign-extended.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            get
            {
                int? nullable = this._infoId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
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
                // Trace: with infoId unset, infoIdSpecified = true stores 0 as present; with
                // infoId 12, infoIdSpecified = false resets it to null; any other call leaves the
                // field as it is.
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

        /// <summary>
        /// Unsigned 32-bit value; the largest, 4294967295, needs five varint bytes.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="lastCreateTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastCreateTime
        {
            get
            {
                uint? nullable = this._lastCreateTime;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._lastCreateTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastCreateTimeSpecified
        {
            get
            {
                return this._lastCreateTime.HasValue;
            }
            set
            {
                // Setting false clears a stored time, after which lastCreateTime reads 0 and
                // ShouldSerializelastCreateTime returns false.
                if (value == !this._lastCreateTime.HasValue)
                {
                    this._lastCreateTime = value ? new uint?(this.lastCreateTime) : null;
                }
            }
        }

        private bool ShouldSerializelastCreateTime()
        {
            return this.lastCreateTimeSpecified;
        }

        /// <summary>
        /// Call this to remove lastCreateTime from the message; assigning lastCreateTime afterwards
        /// makes it present again.
        /// </summary>
        private void ResetlastCreateTime()
        {
            this.lastCreateTimeSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
