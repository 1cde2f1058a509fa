/*
 * Holds a protobuf-net message of three optional unsigned fields: index, takeTimes and progress,
 * on tags 1 to 3. Presence is tracked by nullable backing fields rather than by the value, so a
 * stored 0 is still written while an unset field is skipped. The Specified properties read and
 * toggle that presence, and the ShouldSerialize and Reset methods route the serializer's questions
 * through them. The extension object buffers unrecognised tags met during deserialization.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"BuyBuffData")]
    public class BuyBuffData : IExtensible
    {
        private uint? _index;
        /// <summary>
        /// Tag 1 and the varint encoding selected by TwosComplement are part of the wire format, so
        /// changing either one stops already encoded messages from reading back correctly.
        /// </summary>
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
        /// <summary>
        /// protobuf-net finds this method by its name. It returns false while _index is null, so an
        /// unset index is left out of the output instead of being sent as 0.
        /// </summary>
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
      
        private uint? _progress;
        [ProtoMember(3, IsRequired = false, Name=@"progress", DataFormat = DataFormat.TwosComplement)]
        public uint progress
        {
          get { return _progress ?? default(uint); }
          set { _progress = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool progressSpecified
        {
          get { return _progress != null; }
          set { if (value == (_progress == null)) _progress = value ? progress : (uint?)null; }
        }
        private bool ShouldSerializeprogress() { return progressSpecified; }
        private void Resetprogress() { progressSpecified = false; }
      
        /// <summary>
        /// Starts as null and is only filled by the Extensible helper on demand.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
