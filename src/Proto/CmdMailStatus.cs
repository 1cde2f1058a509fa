/*
 * Describes one mail's state as a protobuf-net message: an optional id in field 1 and two optional
 * flags, readed in field 2 and itemGot in field 3. Each member keeps presence in its own nullable
 * backing field, so false and "not sent" differ on the wire even though both read as false. The
 * Specified properties and the ShouldSerialize and Reset methods, which protobuf-net binds by
 * name, all go through that same presence. As a result the three fields are set, cleared and
 * written independently.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdMailStatus")]
    public class CmdMailStatus : IExtensible
    {
        private ulong? _mailId;
        /// <summary>
        /// Null means readed was never assigned or was cleared. readed then reads false, but field
        /// 2 is left out.
        /// </summary>
        private bool? _readed;
        private bool? _itemGot;
        private IExtension extensionObject;

        /// <summary>
        /// Writes field 1 only when an id is present, so an assigned 0 is sent and an unset id is
        /// not.
        /// </summary>
        private bool ShouldSerializemailId()
        {
            return this.mailIdSpecified;
        }

        private void ResetmailId()
        {
            this.mailIdSpecified = false;
        }

        /// <summary>
        /// Writes field 2 only when present, so an explicit false still goes out while an unset
        /// flag does not.
        /// </summary>
        private bool ShouldSerializereaded()
        {
            return this.readedSpecified;
        }

        /// <summary>
        /// Returns readed to absent through the Specified setter, which nulls the backing field.
        /// </summary>
        private void Resetreaded()
        {
            this.readedSpecified = false;
        }

        /// <summary>
        /// Writes field 3 only when itemGot is present.
        /// </summary>
        private bool ShouldSerializeitemGot()
        {
            return this.itemGotSpecified;
        }

        private void ResetitemGot()
        {
            this.itemGotSpecified = false;
        }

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

        [XmlIgnore, Browsable(false)]
        public bool mailIdSpecified
        {
            get
            {
                return this._mailId.HasValue;
            }
            set
            {
                // Fires only when the request flips presence, for example true while unset or
                // false while set.
                bool flag = value == !this._mailId.HasValue;
                if (flag)
                {
                    ulong? nullable;
                    CmdMailStatus local1 = this;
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

        [XmlIgnore, Browsable(false)]
        public bool readedSpecified
        {
            get
            {
                return this._readed.HasValue;
            }
            set
            {
                // Same rule as mailIdSpecified. Setting true on an unset flag stores false, the
                // getter's fallback, which then counts as present and is sent.
                bool flag = value == !this._readed.HasValue;
                if (flag)
                {
                    bool? nullable;
                    CmdMailStatus local1 = this;
                    if (value)
                    {
                        nullable = new bool?(this.readed);
                    }
                    else
                    {
                        bool? nullable2 = null;
                        nullable = nullable2;
                    }
                    local1._readed = nullable;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool itemGotSpecified
        {
            get
            {
                return this._itemGot.HasValue;
            }
            set
            {
                // Setting false drops any stored value, so itemGot = true followed by
                // itemGotSpecified = false leaves nothing to write.
                bool flag = value == !this._itemGot.HasValue;
                if (flag)
                {
                    bool? nullable;
                    CmdMailStatus local1 = this;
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

        [ProtoMember(2, IsRequired=false, Name="readed", DataFormat=DataFormat.Default)]
        public bool readed
        {
            get
            {
                // Reads false both for an explicit false and for absence. Use readedSpecified to
                // tell the two apart.
                bool? nullable = this._readed;
                if (!nullable.HasValue)
                {
                    return false;
                }
                return nullable.Value;
            }
            set
            {
                this._readed = new bool?(value);
            }
        }

        [ProtoMember(3, IsRequired=false, Name="itemGot", DataFormat=DataFormat.Default)]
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
            // Assigning either true or false marks field 3 as present.
            set
            {
                this._itemGot = new bool?(value);
            }
        }

        /// <summary>
        /// Unknown fields met while reading are kept in extensionObject, created only when asked
        /// for, so they can be written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
