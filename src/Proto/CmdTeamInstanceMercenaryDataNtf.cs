/*
 * Notifies two optional unsigned values, helptimes in field 1 and helpfreshtime in field 2, with
 * presence tracked per field. An absent field reads as 0 and is skipped on write. Assigning either
 * property, even 0, makes it present and sent.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdTeamInstanceMercenaryDataNtf")]
    public class CmdTeamInstanceMercenaryDataNtf : IExtensible
    {
        public CmdTeamInstanceMercenaryDataNtf() { }
        
        private uint? _helptimes;
        /// <summary>
        /// For an unsigned type, TwosComplement is a plain varint, so 300 takes two bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"helptimes", DataFormat = DataFormat.TwosComplement)]
        public uint helptimes
        {
          get { return _helptimes ?? default(uint); }
          set { _helptimes = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool helptimesSpecified
        {
          get { return _helptimes != null; }
          // Only a mismatch acts: true on an absent value stores 0, and false on a present one
          // sets it back to null.
          set { if (value == (_helptimes== null))_helptimes = value ? this.helptimes : (uint?)null; }
        }
        private bool ShouldSerializehelptimes() { return helptimesSpecified; }
        private void Resethelptimes() { helptimesSpecified = false; }
        
        private uint? _helpfreshtime;
        [ProtoMember(2, IsRequired = false, Name = @"helpfreshtime", DataFormat = DataFormat.TwosComplement)]
        public uint helpfreshtime
        {
          get { return _helpfreshtime ?? default(uint); }
          set { _helpfreshtime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool helpfreshtimeSpecified
        {
          get { return _helpfreshtime != null; }
          set { if (value == (_helpfreshtime== null))_helpfreshtime = value ? this.helpfreshtime : (uint?)null; }
        }
        private bool ShouldSerializehelpfreshtime() { return helpfreshtimeSpecified; }
        private void Resethelpfreshtime() { helpfreshtimeSpecified = false; }
        
        /// <summary>
        /// Keeps unknown fields read from the wire so they can be written out again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
