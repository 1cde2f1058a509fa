/*
 * Describes one mail as a protobuf-net message: id, read and item-taken flags, title and content
 * as raw bytes, attached MailItem entries, a creation time, and topFlag and officialFlag. The
 * scalar members keep presence in nullable fields, and the byte arrays keep it as null versus
 * non-null. Each optional field is written only when present, driven by the Specified properties
 * and by the ShouldSerialize and Reset methods that protobuf-net finds by name. Wire numbers come
 * from the ProtoMember tags, not the order of declaration, which runs 6, 2, 7, 8, 9, 1, 5, 3, 4.
 */
namespace Proto
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="MailData")]
    public class MailData : IExtensible
    {
        /// <summary>
        /// Repeated field 5, created once and never replaced, so it is never null. An empty list
        /// writes nothing, and reading appends MailItem entries to it.
        /// </summary>
        private readonly List<MailItem> _item = new List<MailItem>();
        private ulong? _mailId;
        private uint? _createTime;
        private bool? _read;
        private bool? _itemGot;
        private bool? _topFlag;
        private bool? _officialFlag;
        /// <summary>
        /// Null means the field is absent. Unlike the scalars there is no separate flag, so title
        /// presence is simply whether this array exists.
        /// </summary>
        private byte[] _title;
        private byte[] _content;
        private IExtension extensionObject;

        /// <summary>
        /// Tag 6 even though it is declared first. TwosComplement keeps the uint a plain varint, so
        /// a value such as 300 takes two bytes.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="createTime", DataFormat=DataFormat.TwosComplement)]
        public uint createTime
        {
            get
            {
                uint? nullable = this._createTime;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.Value;
            }
            set
            {
                this._createTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool createTimeSpecified
        {
            get
            {
                return this._createTime.HasValue;
            }
            set
            {
                // Only a change of presence does anything. Setting true on an unset time stores 0
                // from the getter, and setting false on a set time drops it.
                bool flag = value == !this._createTime.HasValue;
                if (flag)
                {
                    uint? nullable;
                    MailData local1 = this;
                    if (value)
                    {
                        nullable = new uint?(this.createTime);
                    }
                    else
                    {
                        uint? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._createTime = nullable;
                }
            }
        }

        /// <summary>
        /// Returns false for both an explicit false and a missing field. readSpecified separates
        /// the two.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="read", DataFormat=DataFormat.Default)]
        public bool read
        {
            get
            {
                bool? nullable = this._read;
                if (!nullable.HasValue)
                {
                    return false;
                }
                return nullable.Value;
            }
            set
            {
                this._read = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool readSpecified
        {
            get
            {
                return this._read.HasValue;
            }
            set
            {
                // Toggles presence only when it differs from the current state. Turning it on for
                // an unset flag stores false.
                bool flag = value == !this._read.HasValue;
                if (flag)
                {
                    bool? nullable;
                    MailData local1 = this;
                    if (value)
                    {
                        nullable = new bool?(this.read);
                    }
                    else
                    {
                        bool? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._read = nullable;
                }
            }
        }

        /// <summary>
        /// Field 7 is independent of read in field 2, so a mail can carry one flag present and the
        /// other absent.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="itemGot", DataFormat=DataFormat.Default)]
        public bool itemGot
        {
            get
            {
                bool? nullable = this._itemGot;
                if (!nullable.HasValue)
                {
                    return false;
                }
                return nullable.Value;
            }
            set
            {
                this._itemGot = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool itemGotSpecified
        {
            get
            {
                return this._itemGot.HasValue;
            }
            set
            {
                // Acts only on a change of presence. Turning it off discards a stored true, and
                // turning it on when unset stores false.
                bool flag = value == !this._itemGot.HasValue;
                if (flag)
                {
                    bool? nullable;
                    MailData local1 = this;
                    if (value)
                    {
                        nullable = new bool?(this.itemGot);
                    }
                    else
                    {
                        bool? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._itemGot = nullable;
                }
            }
        }

        /// <summary>
        /// Field 8. Assigning true or false makes it present, while leaving it unset omits it and
        /// reads as false.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="topFlag", DataFormat=DataFormat.Default)]
        public bool topFlag
        {
            get
            {
                bool? nullable = this._topFlag;
                if (!nullable.HasValue)
                {
                    return false;
                }
                return nullable.Value;
            }
            set
            {
                this._topFlag = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool topFlagSpecified
        {
            get
            {
                return this._topFlag.HasValue;
            }
            set
            {
                // Same presence rule as the other flags: a no-op unless it flips, and storing
                // false when turned on for an unset flag.
                bool flag = value == !this._topFlag.HasValue;
                if (flag)
                {
                    bool? nullable;
                    MailData local1 = this;
                    if (value)
                    {
                        nullable = new bool?(this.topFlag);
                    }
                    else
                    {
                        bool? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._topFlag = nullable;
                }
            }
        }

        /// <summary>
        /// Field 9, with the same presence handling as topFlag.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="officialFlag", DataFormat=DataFormat.Default)]
        public bool officialFlag
        {
            get
            {
                bool? nullable = this._officialFlag;
                if (!nullable.HasValue)
                {
                    return false;
                }
                return nullable.Value;
            }
            set
            {
                this._officialFlag = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool officialFlagSpecified
        {
            get
            {
                return this._officialFlag.HasValue;
            }
            set
            {
                // Changes nothing unless presence flips. Clearing nulls the backing field, and
                // enabling an unset flag stores false.
                bool flag = value == !this._officialFlag.HasValue;
                if (flag)
                {
                    bool? nullable;
                    MailData local1 = this;
                    if (value)
                    {
                        nullable = new bool?(this.officialFlag);
                    }
                    else
                    {
                        bool? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._officialFlag = nullable;
                }
            }
        }

        /// <summary>
        /// Writes field 1 only when an id is present, so an id assigned as 0 is still sent while an
        /// unset one is omitted.
        /// </summary>
        private bool ShouldSerializemailId()
        {
            return this.mailIdSpecified;
        }

        /// <summary>
        /// Returns mailId to absent by way of the Specified setter, which sets the backing field to
        /// null.
        /// </summary>
        private void ResetmailId()
        {
            this.mailIdSpecified = false;
        }

        /// <summary>
        /// Gates field 2 on readSpecified, so an explicit false is written while an unset read is
        /// not.
        /// </summary>
        private bool ShouldSerializeread()
        {
            return this.readSpecified;
        }

        private void Resetread()
        {
            this.readSpecified = false;
        }

        /// <summary>
        /// Gates field 6 on createTimeSpecified, so an unset time is omitted rather than sent as 0.
        /// </summary>
        private bool ShouldSerializecreateTime()
        {
            return this.createTimeSpecified;
        }

        private void ResetcreateTime()
        {
            this.createTimeSpecified = false;
        }

        /// <summary>
        /// Writes field 7 only when itemGot was assigned.
        /// </summary>
        private bool ShouldSerializeitemGot()
        {
            return this.itemGotSpecified;
        }

        private void ResetitemGot()
        {
            this.itemGotSpecified = false;
        }

        /// <summary>
        /// Writes field 8 only when topFlag was assigned.
        /// </summary>
        private bool ShouldSerializetopFlag()
        {
            return this.topFlagSpecified;
        }

        private void ResettopFlag()
        {
            this.topFlagSpecified = false;
        }

        /// <summary>
        /// Writes field 9 only when officialFlag was assigned.
        /// </summary>
        private bool ShouldSerializeofficialFlag()
        {
            return this.officialFlagSpecified;
        }

        private void ResetofficialFlag()
        {
            this.officialFlagSpecified = false;
        }

        /// <summary>
        /// Reads 0 when absent. mailIdSpecified tells whether an id was actually sent.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="mailId", DataFormat=DataFormat.TwosComplement)]
        public ulong mailId
        {
            get
            {
                ulong? nullable = this._mailId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.Value;
            }
            set
            {
                this._mailId = new ulong?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool mailIdSpecified
        {
            get
            {
                return this._mailId.HasValue;
            }
            set
            {
                // Fires only when presence flips. For example, true on an unset id stores 0, and
                // false on an id of 9 drops it.
                bool flag = value == !this._mailId.HasValue;
                if (flag)
                {
                    ulong? nullable;
                    MailData local1 = this;
                    if (value)
                    {
                        nullable = new ulong?(this.mailId);
                    }
                    else
                    {
                        ulong? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._mailId = nullable;
                }
            }
        }

        /// <summary>
        /// Exposed without a setter, so callers add or remove entries on this list instead of
        /// assigning a new one.
        /// </summary>
        [ProtoMember(5, Name="item", DataFormat=DataFormat.Default)]
        public List<MailItem> item
        {
            get
            {
                return this._item;
            }
        }

        /// <summary>
        /// Raw bytes with no text encoding applied here. An empty but non-null array still counts
        /// as present and goes out as a zero-length field 3.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="title", DataFormat=DataFormat.Default)]
        public byte[] title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool titleSpecified
        {
            get
            {
                return (this._title != null);
            }
            set
            {
                // Acts only when presence changes. Setting false nulls the array, while setting
                // true while it is null reassigns the null title. Presence therefore comes only
                // from assigning an array to title.
                bool flag = value == (this._title == null);
                if (flag)
                {
                    this._title = value ? this.title : null;
                }
            }
        }

        /// <summary>
        /// Field 3 is written exactly when title is non-null.
        /// </summary>
        private bool ShouldSerializetitle()
        {
            return this.titleSpecified;
        }

        private void Resettitle()
        {
            this.titleSpecified = false;
        }

        /// <summary>
        /// Field 4, raw bytes handled like title: null is absent, and any non-null array, even an
        /// empty one, is present.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="content", DataFormat=DataFormat.Default)]
        public byte[] content
        {
            get
            {
                return this._content;
            }
            set
            {
                this._content = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool contentSpecified
        {
            get
            {
                return (this._content != null);
            }
            set
            {
                // Same rule as titleSpecified. False nulls the content, and true cannot create an
                // array where none exists.
                bool flag = value == (this._content == null);
                if (flag)
                {
                    this._content = value ? this.content : null;
                }
            }
        }

        private bool ShouldSerializecontent()
        {
            return this.contentSpecified;
        }

        /// <summary>
        /// Clears content by setting it to null through the Specified setter.
        /// </summary>
        private void Resetcontent()
        {
            this.contentSpecified = false;
        }

        /// <summary>
        /// Keeps fields not mapped above in extensionObject, created only on request, so they
        /// survive being read and written again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
