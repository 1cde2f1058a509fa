/*
 * Carries a protobuf-net message with three optional unsigned fields: index, totalCharge and
 * takeTimes, tagged 1 to 3. Each field pairs a nullable store with a plain uint property that
 * falls back to 0. A Specified flag reports whether the store is set or clears it. The
 * ShouldSerialize and Reset methods lean on that flag, so only fields that were actually assigned
 * or read are emitted. Unknown tags are retained through the IExtensible extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"ChargeRankItemData")]
    public class ChargeRankItemData : IExtensible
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
      
        private uint? _totalCharge;
        [ProtoMember(2, IsRequired = false, Name=@"totalCharge", DataFormat = DataFormat.TwosComplement)]
        public uint totalCharge
        {
          // With _totalCharge null this returns 0, the same as a stored 0. Only
          // totalChargeSpecified tells the two apart.
          get { return _totalCharge ?? default(uint); }
          set { _totalCharge = value; }
        }
        [System.Xml.Serialization.XmlIgnore, Browsable(false)]
        public bool totalChargeSpecified
        {
          get { return _totalCharge != null; }
          set { if (value == (_totalCharge == null)) _totalCharge = value ? totalCharge : (uint?)null; }
        }
        private bool ShouldSerializetotalCharge() { return totalChargeSpecified; }
        /// <summary>
        /// Goes through the Specified setter, so calling it on a field that is already unset
        /// changes nothing.
        /// </summary>
        private void ResettotalCharge() { totalChargeSpecified = false; }
      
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
        /// When createIfMissing is false and no unknown fields were read, the helper returns null.
        /// Otherwise it creates an extension, stores it in extensionObject through the ref
        /// parameter, and returns it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
