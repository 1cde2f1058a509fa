/*
 * Holds one cost entry as four optional unsigned protobuf fields, whose tags, names and varint
 * encoding are fixed by the ProtoMember attributes. Each value sits in a nullable backing field,
 * and the public property reads 0 while that field is null. The matching Specified flag,
 * ShouldSerialize method and Reset method all read or clear the same null state, so a field is
 * written only after it has been assigned or flagged. Fields read from the wire but not declared
 * here are kept in the IExtensible extension object.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="TurntableDrawCost")]
    public class TurntableDrawCost : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Null means the field is absent. An assigned 0 is non-null, so it still counts as present
        /// and is written out.
        /// </summary>
        private uint? _costid = null;
        private uint? _costnum = null;
        /// <summary>
        /// beginlvl and endlvl are stored independently, and nothing here checks that the begin
        /// level is at or below the end level.
        /// </summary>
        private uint? _beginlvl = null;
        private uint? _endlvl = null;
        /// <summary>
        /// 消耗道具
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="costid", DataFormat=DataFormat.TwosComplement)]
        public uint costid
        {
            get
            {
                // An absent value and an explicit 0 both read back as 0 here; only costidSpecified
                // tells them apart.
                return (uint)(this._costid ?? 0);
            }
            set
            {
                this._costid = new uint?(value);
            }
        }
        /// <summary>
        /// 消耗数量
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="costnum", DataFormat=DataFormat.TwosComplement)]
        public uint costnum
        {
            get
            {
                return (uint)(this._costnum ?? 0);
            }
            set
            {
                this._costnum = new uint?(value);
            }
        }
        /// <summary>
        /// 开始等级
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="beginlvl", DataFormat=DataFormat.TwosComplement)]
        public uint beginlvl
        {
            get
            {
                return (uint)(this._beginlvl ?? 0);
            }
            set
            {
                this._beginlvl = new uint?(value);
            }
        }
        /// <summary>
        /// 结束等级
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="endlvl", DataFormat=DataFormat.TwosComplement)]
        public uint endlvl
        {
            get
            {
                return (uint)(this._endlvl ?? 0);
            }
            set
            {
                this._endlvl = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool costidSpecified
        {
            get
            {
                return (null != this._costid);
            }
            set
            {
                // Acts only when the request differs from the current state. True while null
                // stores the current getter value, which is 0; false while set drops the value to
                // null. For example, with nothing assigned, costidSpecified = true leaves costid
                // at 0 but now serialised, and assigning true again changes nothing.
                if (value == (null == this._costid))
                {
                    this._costid = value ? new uint?(this.costid) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool costnumSpecified
        {
            get
            {
                return (null != this._costnum);
            }
            set
            {
                if (value == (null == this._costnum))
                {
                    this._costnum = value ? new uint?(this.costnum) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool beginlvlSpecified
        {
            get
            {
                return (null != this._beginlvl);
            }
            set
            {
                if (value == (null == this._beginlvl))
                {
                    this._beginlvl = value ? new uint?(this.beginlvl) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool endlvlSpecified
        {
            get
            {
                return (null != this._endlvl);
            }
            set
            {
                if (value == (null == this._endlvl))
                {
                    this._endlvl = value ? new uint?(this.endlvl) : null;
                }
            }
        }

        /// <summary>
        /// Hands protobuf-net the per-instance storage for fields not declared here, creating it on
        /// first use only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Private methods named ShouldSerialize or Reset plus the property name follow the pattern
        /// protobuf-net looks for. Each ShouldSerialize method defers to its Specified flag, so a
        /// field is emitted only when its backing value is non-null.
        /// </summary>
        private bool ShouldSerializecostid()
        {
            return this.costidSpecified;
        }

        private bool ShouldSerializecostnum()
        {
            return this.costnumSpecified;
        }

        private bool ShouldSerializebeginlvl()
        {
            return this.beginlvlSpecified;
        }

        private bool ShouldSerializeendlvl()
        {
            return this.endlvlSpecified;
        }

        /// <summary>
        /// Clearing goes through the Specified setter, which sets the backing field back to null,
        /// so reading costid afterwards gives 0.
        /// </summary>
        private void Resetcostid()
        {
            this.costidSpecified = false;
        }

        private void Resetcostnum()
        {
            this.costnumSpecified = false;
        }

        private void Resetbeginlvl()
        {
            this.beginlvlSpecified = false;
        }

        private void Resetendlvl()
        {
            this.endlvlSpecified = false;
        }
    }
}
