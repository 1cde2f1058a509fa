/*
 * Holds a protobuf-net message with two optional unsigned fields, index and takeTimes, on tags 1
 * and 2. Nullable backing fields separate unset values, which are omitted and read as 0, from
 * stored ones, including 0. The Specified, ShouldSerialize and Reset members expose that state to
 * the serializer. The extension object keeps unrecognised tags so they round-trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"RefluxData")]
    public class RefluxData : IExtensible
    {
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
          set { if (value == (_index == null)) _index = value ? index : (uint?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
      
        /// <summary>
        /// Null until assigned or read. Once takeTimes is set, it stays present until
        /// takeTimesSpecified is set false or ResettakeTimes runs.
        /// </summary>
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
      
        /// <summary>
        /// Backing slot for extension data, filled on demand by Extensible.GetExtensionObject.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
