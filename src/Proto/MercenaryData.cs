/*
 * Describes one entry of the mercenary list in fields 1 to 6: a 64-bit roleid, an unsigned
 * behelptime, a name held as raw bytes, and signed level, occupation and power. The five numeric
 * fields track presence with nullable values and read as 0 when absent. The name works
 * differently: its presence is simply whether the array is non-null. Assigning null clears it, and
 * reading an absent name gives null rather than an empty array.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"MercenaryData")]
    public class MercenaryData : IExtensible
    {
        public MercenaryData() { }
        
        private ulong? _roleid;
        /// <summary>
        /// As a ulong varint, values up to 127 take one byte and the largest take ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"roleid", DataFormat = DataFormat.TwosComplement)]
        public ulong roleid
        {
          get { return _roleid ?? default(ulong); }
          set { _roleid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool roleidSpecified
        {
          get { return _roleid != null; }
          set { if (value == (_roleid== null))_roleid = value ? this.roleid : (ulong?)null; }
        }
        private bool ShouldSerializeroleid() { return roleidSpecified; }
        private void Resetroleid() { roleidSpecified = false; }
        
        private uint? _behelptime;
        [ProtoMember(2, IsRequired = false, Name = @"behelptime", DataFormat = DataFormat.TwosComplement)]
        public uint behelptime
        {
          get { return _behelptime ?? default(uint); }
          set { _behelptime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool behelptimeSpecified
        {
          get { return _behelptime != null; }
          set { if (value == (_behelptime== null))_behelptime = value ? this.behelptime : (uint?)null; }
        }
        private bool ShouldSerializebehelptime() { return behelptimeSpecified; }
        private void Resetbehelptime() { behelptimeSpecified = false; }
        
        /// <summary>
        /// Raw bytes, not a string; the class applies no text encoding, so callers decide how to
        /// turn it into text.
        /// </summary>
        private byte[] _name;
        /// <summary>
        /// A byte array is written length-delimited: a 3-byte name takes one tag byte, one length
        /// byte and the 3 bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public byte[] name
        {
          get { return _name ?? null; }
          // Stores the array reference as given, null included. Unlike the numeric setters,
          // assigning null here removes the field.
          set { _name = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nameSpecified
        {
          get { return _name != null; }
          // Setting true while name is null leaves it null, because the getter returns null rather
          // than an empty array. Only assigning an array marks the name present, and setting false
          // drops the array.
          set { if (value == (_name== null))_name = value ? this.name : default(byte[]); }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }
        
        private int? _level;
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
          get { return _level ?? default(int); }
          set { _level = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool levelSpecified
        {
          get { return _level != null; }
          set { if (value == (_level== null))_level = value ? this.level : (int?)null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }
        
        private int? _occupation;
        [ProtoMember(5, IsRequired = false, Name = @"occupation", DataFormat = DataFormat.TwosComplement)]
        public int occupation
        {
          get { return _occupation ?? default(int); }
          set { _occupation = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool occupationSpecified
        {
          get { return _occupation != null; }
          set { if (value == (_occupation== null))_occupation = value ? this.occupation : (int?)null; }
        }
        private bool ShouldSerializeoccupation() { return occupationSpecified; }
        private void Resetoccupation() { occupationSpecified = false; }
        
        private int? _power;
        /// <summary>
        /// A negative power is written as a ten-byte varint under TwosComplement, so -1 costs ten
        /// bytes while 1 costs one.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        public int power
        {
          get { return _power ?? default(int); }
          set { _power = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool powerSpecified
        {
          get { return _power != null; }
          set { if (value == (_power== null))_power = value ? this.power : (int?)null; }
        }
        private bool ShouldSerializepower() { return powerSpecified; }
        private void Resetpower() { powerSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
