/*
 * Groups two lists, unit and castellan, with a single lastrankday number into one protobuf-net
 * message. The lists are readonly and never null, and decoding adds to them. lastrankday uses the
 * nullable pattern: it reads 0 when unset, lastrankdaySpecified reports presence, and
 * ShouldSerializelastrankday keeps it out of the output until it is assigned.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [Serializable, ProtoContract(Name="MiscLuoLanCityWarData")]
    public class MiscLuoLanCityWarData : IExtensible
    {
        private uint? _lastrankday;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1 holds unit entries and tag 3 holds castellan entries; the scalar sits between them
        /// at tag 2. Those numbers, not field order, govern the encoding.
        /// </summary>
        private readonly List<MiscLuoLanCityWarUnit> _unit = new List<MiscLuoLanCityWarUnit>();
        private readonly List<MiscLuoLanCastellan> _castellan = new List<MiscLuoLanCastellan>();

        public MiscLuoLanCityWarData()
        {
        }

        [ProtoMember(1, Name="unit", DataFormat=DataFormat.Default)]
        public List<MiscLuoLanCityWarUnit> unit
        {
            get
            {
                return this._unit;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="lastrankday", DataFormat=DataFormat.TwosComplement)]
        public uint lastrankday
        {
            get
            {
                uint? nullable = this._lastrankday;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._lastrankday = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool lastrankdaySpecified
        {
            get
            {
                return this._lastrankday.HasValue;
            }
            set
            {
                // Switches presence only on a change: true on an unset value stores 0, and false
                // on a set one clears it.
                if (value == !this._lastrankday.HasValue)
                {
                    this._lastrankday = value ? new uint?(this.lastrankday) : null;
                }
            }
        }

        private bool ShouldSerializelastrankday()
        {
            return this.lastrankdaySpecified;
        }

        private void Resetlastrankday()
        {
            this.lastrankdaySpecified = false;
        }

        /// <summary>
        /// Declared after lastrankday but with its own tag, so the position of members in the class
        /// does not affect decoding.
        /// </summary>
        [ProtoMember(3, Name="castellan", DataFormat=DataFormat.Default)]
        public List<MiscLuoLanCastellan> castellan
        {
            get
            {
                return this._castellan;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
