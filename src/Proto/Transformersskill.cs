/*
 * Holds a skill entry as two optional unsigned numbers, skillid in field 1 and skilllvl in field
 * 2. Each reads as 0 when absent and is written only once set or read from the wire. So a message
 * carrying only skillid leaves skilllvl unspecified rather than 0.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"Transformersskill")]
    public class Transformersskill : IExtensible
    {
        public Transformersskill() { }
        
        private uint? _skillid;
        [ProtoMember(1, IsRequired = false, Name = @"skillid", DataFormat = DataFormat.TwosComplement)]
        public uint skillid
        {
          get { return _skillid ?? default(uint); }
          set { _skillid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool skillidSpecified
        {
          get { return _skillid != null; }
          // Assigning true to an unset skillid stores 0 and marks it present, and assigning false
          // to a set one clears it; the other cases change nothing.
          set { if (value == (_skillid== null))_skillid = value ? this.skillid : (uint?)null; }
        }
        private bool ShouldSerializeskillid() { return skillidSpecified; }
        private void Resetskillid() { skillidSpecified = false; }
        
        private uint? _skilllvl;
        [ProtoMember(2, IsRequired = false, Name = @"skilllvl", DataFormat = DataFormat.TwosComplement)]
        public uint skilllvl
        {
          get { return _skilllvl ?? default(uint); }
          set { _skilllvl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool skilllvlSpecified
        {
          get { return _skilllvl != null; }
          set { if (value == (_skilllvl== null))_skilllvl = value ? this.skilllvl : (uint?)null; }
        }
        private bool ShouldSerializeskilllvl() { return skilllvlSpecified; }
        private void Resetskilllvl() { skilllvlSpecified = false; }
        
        /// <summary>
        /// Unknown fields read into this entry live here and are written back with it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
