/*
 * Holds a skin entry with an unsigned skinId in field 1 and a signed 64-bit endTime in field 2,
 * each optional. Absent values read as 0, and the Specified flags and ShouldSerialize methods let
 * the serializer skip fields that were never set.
 */
using Proto;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"Transformersskin")]
    public class Transformersskin : IExtensible
    {
        public Transformersskin() { }
        
        private uint? _skinId;
        [ProtoMember(1, IsRequired = false, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
        public uint skinId
        {
          get { return _skinId ?? default(uint); }
          set { _skinId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool skinIdSpecified
        {
          get { return _skinId != null; }
          set { if (value == (_skinId== null))_skinId = value ? this.skinId : (uint?)null; }
        }
        private bool ShouldSerializeskinId() { return skinIdSpecified; }
        private void ResetskinId() { skinIdSpecified = false; }
        
        private long? _endTime;
        /// <summary>
        /// A signed long under TwosComplement: a negative endTime takes ten varint bytes, while an
        /// explicitly written 0 takes one and still counts as present.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime
        {
          get { return _endTime ?? default(long); }
          set { _endTime = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool endTimeSpecified
        {
          get { return _endTime != null; }
          set { if (value == (_endTime== null))_endTime = value ? this.endTime : (long?)null; }
        }
        /// <summary>
        /// Returns false until endTime is assigned or read, so until then the field is left out of
        /// the output.
        /// </summary>
        private bool ShouldSerializeendTime() { return endTimeSpecified; }
        private void ResetendTime() { endTimeSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
