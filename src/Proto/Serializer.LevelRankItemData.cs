/*
 * Describes a protobuf-net message with four optional unsigned fields: index, roleLevel, takeTimes
 * and rank, numbered 1 to 4 on the wire. Nullable backing fields record whether each value was
 * set. The properties read 0 for unset fields, and the Specified flags make the difference visible
 * and settable. ShouldSerialize consults those flags, so absent fields are not emitted, and Reset
 * returns a field to absent. Unknown incoming tags are preserved through the IExtensible extension
 * object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"LevelRankItemData")]
    public class LevelRankItemData : IExtensible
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
        /// Null means roleLevel was never assigned or read. The getter then yields 0, and
        /// roleLevelSpecified yields false.
        /// </summary>
        private uint? _roleLevel;
        [ProtoMember(2, IsRequired = false, Name=@"roleLevel", DataFormat = DataFormat.TwosComplement)]
        public uint roleLevel
        {
          get { return _roleLevel ?? default(uint); }
          set { _roleLevel = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool roleLevelSpecified
        {
          get { return _roleLevel != null; }
          // The guard compares the requested flag with the current null state, so only a real
          // change takes effect. Turning it on for an unset field stores roleLevel, which is 0 at
          // that point.
          set { if (value == (_roleLevel == null)) _roleLevel = value ? roleLevel : (uint?)null; }
        }
        private bool ShouldSerializeroleLevel() { return roleLevelSpecified; }
        private void ResetroleLevel() { roleLevelSpecified = false; }
      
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
      
        /// <summary>
        /// Field 4 follows the same optional pattern as the others. Any assignment, including 0,
        /// causes it to be written.
        /// </summary>
        private uint? _rank;
        [ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public uint rank
        {
          get { return _rank ?? default(uint); }
          set { _rank = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool rankSpecified
        {
          get { return _rank != null; }
          set { if (value == (_rank == null)) _rank = value ? rank : (uint?)null; }
        }
        private bool ShouldSerializerank() { return rankSpecified; }
        /// <summary>
        /// Clearing through rankSpecified nulls _rank, so afterwards rank reads 0 and is skipped on
        /// output.
        /// </summary>
        private void Resetrank() { rankSpecified = false; }
      
        IExtension extensionObject;
        /// <summary>
        /// Passing createIfMissing true guarantees a non-null extension. With false, the result can
        /// be null when nothing unknown was read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
