/*
 * Defines protobuf-net contracts for a turntable activity: an item description, a draw-history
 * entry, an empty record request, a record response that lists history entries, and a draw request
 * with two optional numbers. Each optional field sits in a nullable backing field, or a byte array
 * for RoleName, and null means the field is left out of the encoded message. The public value
 * property, its Specified flag, and the ShouldSerialize and Reset methods all act on that one
 * field. Repeated fields are read-only lists that protobuf-net fills in place.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Five optional uints with tags 1 to 5: itemId, itemNum, bind, pos and isshow. The flags are
    /// declared before the values and in a different order from the tags; only the tag numbers
    /// decide the wire layout.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ActivityTurntableItem")]
    public class ActivityTurntableItem : IExtensible
    {
        private uint? _itemId;
        private uint? _itemNum;
        private uint? _bind;
        private uint? _pos;
        private uint? _isshow;
        private IExtension extensionObject;

        /// <summary>
        /// Hidden from XML output and designer grids; for protobuf-net it only reports or switches
        /// the presence of _bind.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool bindSpecified
        {
            get
            {
                return this._bind.HasValue;
            }
            set
            {
                // The branch runs only for a change of state: true on an absent bind stores 0,
                // false clears it, and true on a present bind keeps its value.
                if (value == (this._bind == null))
                {
                    this._bind = value ? new uint?(this.bind) : null;
                }
            }
        }

        /// <summary>
        /// protobuf-net checks this method before writing tag 3, so bind is sent only when a value,
        /// 0 included, was assigned.
        /// </summary>
        private bool ShouldSerializebind()
        {
            return this.bindSpecified;
        }

        private void Resetbind()
        {
            // Going through the flag clears the backing field, which also makes the getter report
            // 0 again.
            this.bindSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool isshowSpecified
        {
            get
            {
                return this._isshow.HasValue;
            }
            set
            {
                if (value == (this._isshow == null))
                {
                    this._isshow = value ? new uint?(this.isshow) : null;
                }
            }
        }

        private bool ShouldSerializeisshow()
        {
            return this.isshowSpecified;
        }

        private void Resetisshow()
        {
            this.isshowSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool itemIdSpecified
        {
            get
            {
                return this._itemId.HasValue;
            }
            set
            {
                if (value == (this._itemId == null))
                {
                    this._itemId = value ? new uint?(this.itemId) : null;
                }
            }
        }

        private bool ShouldSerializeitemId()
        {
            return this.itemIdSpecified;
        }

        private void ResetitemId()
        {
            this.itemIdSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool itemNumSpecified
        {
            get
            {
                return this._itemNum.HasValue;
            }
            set
            {
                if (value == (this._itemNum == null))
                {
                    this._itemNum = value ? new uint?(this.itemNum) : null;
                }
            }
        }

        private bool ShouldSerializeitemNum()
        {
            return this.itemNumSpecified;
        }

        private void ResetitemNum()
        {
            this.itemNumSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool posSpecified
        {
            get
            {
                return this._pos.HasValue;
            }
            set
            {
                if (value == (this._pos == null))
                {
                    this._pos = value ? new uint?(this.pos) : null;
                }
            }
        }

        private bool ShouldSerializepos()
        {
            return this.posSpecified;
        }

        private void Resetpos()
        {
            this.posSpecified = false;
        }

        /// <summary>
        /// Assigning any value, even 0, marks bind present, so the only way to drop it from the
        /// message is bindSpecified = false or Resetbind.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="bind", DataFormat=DataFormat.TwosComplement)]
        public uint bind
        {
            get
            {
                uint? nullable = this._bind;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._bind = new uint?(value);
            }
        }

        /// <summary>
        /// A plain varint under tag 5; isshow = 1 encodes as key byte 0x28 followed by 0x01.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="isshow", DataFormat=DataFormat.TwosComplement)]
        public uint isshow
        {
            get
            {
                uint? nullable = this._isshow;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._isshow = new uint?(value);
            }
        }

        /// <summary>
        /// Tag 1, the lowest in this message, so protobuf-net writes itemId first when it is
        /// present.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
        public uint itemId
        {
            get
            {
                uint? nullable = this._itemId;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._itemId = new uint?(value);
            }
        }

        [ProtoMember(2, IsRequired=false, Name="itemNum", DataFormat=DataFormat.TwosComplement)]
        public uint itemNum
        {
            get
            {
                uint? nullable = this._itemNum;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._itemNum = new uint?(value);
            }
        }

        [ProtoMember(4, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
        public uint pos
        {
            get
            {
                uint? nullable = this._pos;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._pos = new uint?(value);
            }
        }

        /// <summary>
        /// Stores undeclared fields read from the wire so that re-serializing this item writes them
        /// back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One history entry: RoleName as raw bytes (tag 1), ItemId (tag 2), ItemNum (tag 3) and time
    /// (tag 4). The name stays a byte array, so nothing in this type converts it to text.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ActivityDrawHistroyData")]
    public class ActivityDrawHistroyData : IExtensible
    {
        /// <summary>
        /// Holds whatever array was assigned or read; null marks the name absent.
        /// </summary>
        private byte[] _RoleName;
        private uint? _ItemId;
        private uint? _ItemNum;
        private uint? _time;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="RoleName", DataFormat=DataFormat.Default)]
        public byte[] RoleName
        {
            get
            {
                // Returns the stored array itself, so changing its contents also changes what this
                // message will serialize.
                byte[] buffer = this._RoleName;
                return buffer;
            }
            set
            {
                this._RoleName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool RoleNameSpecified
        {
            get
            {
                // Presence depends only on the reference: a zero-length array still counts as
                // specified.
                return (this._RoleName != null);
            }
            set
            {
                if (value == (this._RoleName == null))
                {
                    // Turning the flag on for a null name reads the same null back from the
                    // getter, so it stays absent; only assigning an array makes it present, while
                    // false clears it.
                    this._RoleName = value ? this.RoleName : null;
                }
            }
        }

        /// <summary>
        /// protobuf-net writes tag 1 as a length-delimited byte field only when this returns true.
        /// </summary>
        private bool ShouldSerializeRoleName()
        {
            return this.RoleNameSpecified;
        }

        private void ResetRoleName()
        {
            this.RoleNameSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool ItemIdSpecified
        {
            get
            {
                return this._ItemId.HasValue;
            }
            set
            {
                if (value == (this._ItemId == null))
                {
                    // As with the other uint flags, switching this on for an absent ItemId stores
                    // and then sends 0.
                    this._ItemId = value ? new uint?(this.ItemId) : null;
                }
            }
        }

        private bool ShouldSerializeItemId()
        {
            return this.ItemIdSpecified;
        }

        private void ResetItemId()
        {
            this.ItemIdSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool ItemNumSpecified
        {
            get
            {
                return this._ItemNum.HasValue;
            }
            set
            {
                if (value == (this._ItemNum == null))
                {
                    this._ItemNum = value ? new uint?(this.ItemNum) : null;
                }
            }
        }

        private bool ShouldSerializeItemNum()
        {
            return this.ItemNumSpecified;
        }

        private void ResetItemNum()
        {
            this.ItemNumSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool timeSpecified
        {
            get
            {
                return this._time.HasValue;
            }
            set
            {
                if (value == (this._time == null))
                {
                    this._time = value ? new uint?(this.time) : null;
                }
            }
        }

        private bool ShouldSerializetime()
        {
            return this.timeSpecified;
        }

        private void Resettime()
        {
            this.timeSpecified = false;
        }

        /// <summary>
        /// An absent ItemId reads as 0; callers that need to tell unset from zero check
        /// ItemIdSpecified.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="ItemId", DataFormat=DataFormat.TwosComplement)]
        public uint ItemId
        {
            get
            {
                uint? nullable = this._ItemId;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._ItemId = new uint?(value);
            }
        }

        [ProtoMember(3, IsRequired=false, Name="ItemNum", DataFormat=DataFormat.TwosComplement)]
        public uint ItemNum
        {
            get
            {
                uint? nullable = this._ItemNum;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._ItemNum = new uint?(value);
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Stored and sent as a plain varint under tag 4; this type applies no time conversion to
        /// the number.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="time", DataFormat=DataFormat.TwosComplement)]
        public uint time
        {
            get
            {
                uint? nullable = this._time;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._time = new uint?(value);
            }
        }
    }

    /// <summary>
    /// A request with no declared fields; without extension data it encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdActivityTurntableRecordReq")]
    public class CmdActivityTurntableRecordReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response carrying times (tag 1), a list of ActivityDrawHistroyData entries (tag 2) and
    /// freetimes (tag 3).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdActivityTurntableRecordRes")]
    public class CmdActivityTurntableRecordRes : IExtensible
    {
        private uint? _times;
        private uint? _freetimes;
        private IExtension extensionObject;
        /// <summary>
        /// Read-only and created with the object, so data is never null even when the response
        /// holds no entries.
        /// </summary>
        private readonly List<ActivityDrawHistroyData> _data = new List<ActivityDrawHistroyData>();

        [Browsable(false), XmlIgnore]
        public bool freetimesSpecified
        {
            get
            {
                return this._freetimes.HasValue;
            }
            set
            {
                if (value == (this._freetimes == null))
                {
                    // Turning freetimes on while it is absent gives it a stored 0, which is then
                    // written under tag 3.
                    this._freetimes = value ? new uint?(this.freetimes) : null;
                }
            }
        }

        private bool ShouldSerializefreetimes()
        {
            return this.freetimesSpecified;
        }

        private void Resetfreetimes()
        {
            this.freetimesSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool timesSpecified
        {
            get
            {
                return this._times.HasValue;
            }
            set
            {
                if (value == (this._times == null))
                {
                    this._times = value ? new uint?(this.times) : null;
                }
            }
        }

        private bool ShouldSerializetimes()
        {
            return this.timesSpecified;
        }

        private void Resettimes()
        {
            this.timesSpecified = false;
        }

        /// <summary>
        /// Each entry is written as its own length-delimited sub-message under tag 2, in list
        /// order; an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name="data", DataFormat=DataFormat.Default)]
        public List<ActivityDrawHistroyData> data
        {
            get
            {
                return this._data;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="freetimes", DataFormat=DataFormat.TwosComplement)]
        public uint freetimes
        {
            get
            {
                uint? nullable = this._freetimes;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._freetimes = new uint?(value);
            }
        }

        /// <summary>
        /// Keeps fields this contract does not declare, so forwarding the response re-emits them
        /// unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// With times = 0 assigned explicitly, key byte 0x08 and value 0x00 are written; left
        /// unset, tag 1 is omitted entirely.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="times", DataFormat=DataFormat.TwosComplement)]
        public uint times
        {
            get
            {
                uint? nullable = this._times;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._times = new uint?(value);
            }
        }
    }

    /// <summary>
    /// Request with two optional uints: times (tag 1) and serverlvl (tag 2).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdActivityTurntableDrawReq")]
    public class CmdActivityTurntableDrawReq : IExtensible
    {
        private uint? _times;
        private uint? _serverlvl;
        private IExtension extensionObject;

        [Browsable(false), XmlIgnore]
        public bool serverlvlSpecified
        {
            get
            {
                return this._serverlvl.HasValue;
            }
            set
            {
                if (value == (this._serverlvl == null))
                {
                    // As elsewhere, enabling the flag for an absent serverlvl stores 0, and
                    // disabling it removes the value.
                    this._serverlvl = value ? new uint?(this.serverlvl) : null;
                }
            }
        }

        private bool ShouldSerializeserverlvl()
        {
            return this.serverlvlSpecified;
        }

        private void Resetserverlvl()
        {
            this.serverlvlSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool timesSpecified
        {
            get
            {
                return this._times.HasValue;
            }
            set
            {
                if (value == (this._times == null))
                {
                    this._times = value ? new uint?(this.times) : null;
                }
            }
        }

        /// <summary>
        /// protobuf-net writes times only when this returns true, that is, once a value has been
        /// assigned.
        /// </summary>
        private bool ShouldSerializetimes()
        {
            return this.timesSpecified;
        }

        private void Resettimes()
        {
            this.timesSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Encoded as a varint; for example times = 10 becomes key byte 0x08 followed by 0x0A.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="times", DataFormat=DataFormat.TwosComplement)]
        public uint times
        {
            get
            {
                uint? nullable = this._times;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._times = new uint?(value);
            }
        }

        /// <summary>
        /// Values of 128 and above take more than one varint byte; for example serverlvl = 300 is
        /// written as 0x10 0xAC 0x02.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="serverlvl", DataFormat=DataFormat.TwosComplement)]
        public uint serverlvl
        {
            get
            {
                uint? nullable = this._serverlvl;
                return (!nullable.HasValue ? 0 : nullable.GetValueOrDefault());
            }
            set
            {
                this._serverlvl = new uint?(value);
            }
        }
    }
}
