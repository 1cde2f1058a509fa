/*
 * Defines a protobuf-net message with three optional unsigned fields, index, takeTimes and
 * consume, carried as wire tags 1 to 3. Each value is kept in a nullable backing field so that
 * "never set" stays distinct from zero. The public property reads 0 when the field is unset. The
 * paired Specified, ShouldSerialize and Reset members expose and clear that presence state for the
 * serializer. Fields this class does not know are kept in an extension object while reading, so
 * they survive a round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"BackTicketData")]
    public class BackTicketData : IExtensible
    {
        /// <summary>
        /// Null means absent. Any assignment through index, even 0, makes the field present, and it
        /// will be written.
        /// </summary>
        private uint? _index;
        [ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
          get { return _index ?? default(uint); }
          set { _index = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool indexSpecified
        {
          get { return _index != null; }
          // Acts only when the requested state differs from the current one. Setting true on an
          // unset field stores 0 from the getter, setting false drops the value, and setting true
          // on a field that is already set keeps it.
          set { if (value == (_index == null)) _index = value ? index : (uint?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
      
        private uint? _takeTimes;
        [ProtoMember(2, IsRequired = false, Name=@"takeTimes", DataFormat = DataFormat.TwosComplement)]
        public uint takeTimes
        {
          get { return _takeTimes ?? default(uint); }
          set { _takeTimes = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool takeTimesSpecified
        {
          get { return _takeTimes != null; }
          set { if (value == (_takeTimes == null)) _takeTimes = value ? takeTimes : (uint?)null; }
        }
        private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
        private void ResettakeTimes() { takeTimesSpecified = false; }
      
        private uint? _consume;
        [ProtoMember(3, IsRequired = false, Name=@"consume", DataFormat = DataFormat.TwosComplement)]
        public uint consume
        {
          get { return _consume ?? default(uint); }
          set { _consume = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool consumeSpecified
        {
          get { return _consume != null; }
          set { if (value == (_consume == null)) _consume = value ? consume : (uint?)null; }
        }
        private bool ShouldSerializeconsume() { return consumeSpecified; }
        private void Resetconsume() { consumeSpecified = false; }
      
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
