/*
 * Pairs an optional unsigned pos (field 1) with a repeated list of TurntableItem entries (field 3)
 * in one protobuf message, using the same nullable-backing and Specified-flag scheme for pos.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    [ProtoContract(Name="TurntableItemList")]
    [Serializable]
    public class TurntableItemList : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _pos = null;
        /// <summary>
        /// Field numbers jump from 1 to 3, so a field 2 arriving on the wire has no member here and
        /// is held in the extension object.
        /// </summary>
        private readonly List<TurntableItem> _item = new List<TurntableItem>();
        /// <summary>
        /// 抽中的排位
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
        public uint pos
        {
            get
            {
                return (uint)(this._pos ?? 0);
            }
            set
            {
                this._pos = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool posSpecified
        {
            get
            {
                return (null != this._pos);
            }
            set
            {
                // Toggles presence only on a change: true on a null pos stores 0, and false
                // discards the stored position.
                if (value == (null == this._pos))
                {
                    this._pos = value ? new uint?(this.pos) : null;
                }
            }
        }

        /// <summary>
        /// 物品
        /// </summary>
        [ProtoMember(3, Name="item", DataFormat=DataFormat.Default)]
        public List<TurntableItem> item
        {
            // Returns the same list every time and has no setter, so items are added or removed on
            // this list directly.
            get
            {
                return this._item;
            }
        }

        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private bool ShouldSerializepos()
        {
            return this.posSpecified;
        }

        private void Resetpos()
        {
            this.posSpecified = false;
        }
    }
}
