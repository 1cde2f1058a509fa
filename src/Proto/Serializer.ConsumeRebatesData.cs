/*
 * Models a protobuf-net message holding three optional unsigned fields: index, totalConsume and
 * takeTimes, written as tags 1, 2 and 3. Storage is nullable, so the serializer can leave out
 * fields that were never set, while callers reading the properties see 0 for them. The Specified,
 * ShouldSerialize and Reset members all work on that same null-or-value state. The extension
 * object keeps any extra tags from incoming data, so re-serializing does not lose them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"ConsumeRebatesData")]
    public class ConsumeRebatesData : IExtensible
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
      
        private uint? _totalConsume;
        [ProtoMember(2, IsRequired = false, Name=@"totalConsume", DataFormat = DataFormat.TwosComplement)]
        public uint totalConsume
        {
          get { return _totalConsume ?? default(uint); }
          set { _totalConsume = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool totalConsumeSpecified
        {
          get { return _totalConsume != null; }
          // For example, when _totalConsume holds 5, setting true leaves it at 5 and setting false
          // nulls it. When it is null, setting true stores 0.
          set { if (value == (_totalConsume == null)) _totalConsume = value ? totalConsume : (uint?)null; }
        }
        private bool ShouldSerializetotalConsume() { return totalConsumeSpecified; }
        private void ResettotalConsume() { totalConsumeSpecified = false; }
      
        private uint? _takeTimes;
        [ProtoMember(3, IsRequired = false, Name=@"takeTimes", DataFormat = DataFormat.TwosComplement)]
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
      
        IExtension extensionObject;
        /// <summary>
        /// Explicit interface member, so it is reached only through an IExtensible reference, as
        /// protobuf-net does while reading and writing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
