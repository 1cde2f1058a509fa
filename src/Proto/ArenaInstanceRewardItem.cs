/*
 * Protocol-buffer contract for one reward entry, with two optional scalar fields: a signed infoId
 * at tag 1 and an unsigned count at tag 2. Each field keeps a nullable backing value so that
 * presence is tracked apart from the value. The public property reads 0 when the field is unset,
 * and the Specified property reports and toggles presence. protobuf-net calls the private
 * ShouldSerialize method to skip absent fields, and the Reset method clears a field back to
 * absent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="ArenaInstanceRewardItem")]
    public class ArenaInstanceRewardItem : IExtensible
    {

        /// <summary>
        /// Null means the field was neither received nor set. Any assignment through infoId, even
        /// 0, makes the field present and written.
        /// </summary>
        private int? _infoId;
        [XmlIgnore, Browsable(false)]
        public bool infoIdSpecified
        {
            get
            {
                return this._infoId != null;
            }
            set
            {
                // Acts only when the request changes presence. Example: with _infoId null, setting
                // true stores the getter's 0, so tag 1 is then written as 0. With _infoId 5,
                // setting true leaves 5, and setting false clears it to null.
                if (value == (null == this._infoId))
                {
                    this._infoId = (value ? new int?(this.infoId) : null);
                }
            }
        }
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            set
            {
                this._infoId = new int?(value);
            }
            get
            {
                return this._infoId != null ? this._infoId.Value : 0;
            }
        }
        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }
        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }
        private uint? _count;
        [ProtoMember(2, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
        public uint count
        {
            set
            {
                this._count = new uint?(value);
            }
            get
            {
                return this._count != null ? this._count.Value : 0u;
            }
        }
        [Browsable(false), XmlIgnore]
        public bool countSpecified
        {
            get
            {
                return this._count != null;
            }
            set
            {
                if (value == (null == this._count))
                {
                    this._count = (value ? new uint?(this.count) : null);
                }
            }
        }
        private bool ShouldSerializecount()
        {
            return this.countSpecified;
        }
        private void Resetcount()
        {
            this.countSpecified = false;
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
