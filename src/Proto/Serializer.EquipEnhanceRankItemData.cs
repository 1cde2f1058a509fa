/*
 * Defines a protobuf-net message with four optional unsigned fields: index, totalStar, takeTimes
 * and rank, on tags 1 to 4. Each field keeps its value in a nullable backing field. The public
 * property reports 0 when nothing is stored, and the Specified property reports or clears
 * presence. ShouldSerialize lets the serializer skip unset fields, and Reset clears a field back
 * to absent through the same flag. Tags the class does not declare are held in the extension
 * object between reading and writing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"EquipEnhanceRankItemData")]
    public class EquipEnhanceRankItemData : IExtensible
    {
        private uint? _index;
        /// <summary>
        /// Tag numbers 1 to 4 must stay unique within the class and unchanged, because readers
        /// match fields by number, not by name.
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
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
      
        private uint? _totalStar;
        [ProtoMember(2, IsRequired = false, Name=@"totalStar", DataFormat = DataFormat.TwosComplement)]
        public uint totalStar
        {
          get { return _totalStar ?? default(uint); }
          set { _totalStar = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool totalStarSpecified
        {
          get { return _totalStar != null; }
          set { if (value == (_totalStar == null)) _totalStar = value ? totalStar : (uint?)null; }
        }
        private bool ShouldSerializetotalStar() { return totalStarSpecified; }
        private void ResettotalStar() { totalStarSpecified = false; }
      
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
      
        private uint? _rank;
        /// <summary>
        /// rank uses tag 4 with varint encoding. An unset rank is neither written nor
        /// distinguishable from 0 through this getter.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public uint rank
        {
          get { return _rank ?? default(uint); }
          set { _rank = value; }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of XML output and Browsable(false) hides it in property
        /// grids, so only the value itself appears there.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool rankSpecified
        {
          get { return _rank != null; }
          set { if (value == (_rank == null)) _rank = value ? rank : (uint?)null; }
        }
        /// <summary>
        /// Returns false while _rank is null, which makes the serializer omit tag 4 entirely.
        /// </summary>
        private bool ShouldSerializerank() { return rankSpecified; }
        private void Resetrank() { rankSpecified = false; }
      
        IExtension extensionObject;
        /// <summary>
        /// Created lazily by the Extensible helper and kept in extensionObject for later calls.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
