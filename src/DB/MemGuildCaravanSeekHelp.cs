/*
 * Records one entry of a protobuf-net list: a tagId and a finished flag, each held in a nullable
 * field. The properties read 0 or false when unset, the Specified flags report presence, and the
 * ShouldSerialize methods let the serializer omit fields that were never assigned.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="MemGuildCaravanSeekHelp")]
    public class MemGuildCaravanSeekHelp : IExtensible
    {
        private int? _tagId;
        private bool? _finished;
        private ProtoBuf.IExtension extensionObject;

        public MemGuildCaravanSeekHelp()
        {
        }

        /// <summary>
        /// A negative tagId is sign-extended and encoded as ten bytes, since TwosComplement is used
        /// rather than ZigZag.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="tagId", DataFormat=DataFormat.TwosComplement)]
        public int tagId
        {
            get
            {
                int? nullable = this._tagId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._tagId = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool tagIdSpecified
        {
            get
            {
                return this._tagId.HasValue;
            }
            set
            {
                // Changes only on a toggle: setting true on an unset tagId stores 0, and setting
                // false on a set one drops the value.
                if (value == !this._tagId.HasValue)
                {
                    this._tagId = value ? new int?(this.tagId) : null;
                }
            }
        }

        private bool ShouldSerializetagId()
        {
            return this.tagIdSpecified;
        }

        private void ResettagId()
        {
            this.tagIdSpecified = false;
        }

        /// <summary>
        /// Since an unset finished reads false, code that must tell an unassigned entry from an
        /// unfinished one has to check finishedSpecified.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="finished", DataFormat=DataFormat.Default)]
        public bool finished
        {
            get
            {
                bool? nullable = this._finished;
                if (!nullable.HasValue)
                {
                    return false;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._finished = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool finishedSpecified
        {
            get
            {
                return this._finished.HasValue;
            }
            set
            {
                // Example: with finished set to true, finishedSpecified = false clears it; setting
                // finishedSpecified = true afterwards restores presence as false, not true.
                if (value == !this._finished.HasValue)
                {
                    this._finished = value ? new bool?(this.finished) : null;
                }
            }
        }

        private bool ShouldSerializefinished()
        {
            return this.finishedSpecified;
        }

        /// <summary>
        /// Clearing through the flag means finished is left out of the next encoded message.
        /// </summary>
        private void Resetfinished()
        {
            this.finishedSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
