/*
 * Response message pairing a repeated list of KeyMonRealTimeData entries with one optional
 * integer, myScore. The list is created with the object and exposed without a setter, so
 * protobuf-net fills it in place while reading. myScore follows the nullable-with-Specified
 * pattern, and unknown fields go to the extension object.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdGuildManorBattleRealTimeRes")]
    public class CmdGuildManorBattleRealTimeRes : IExtensible
    {
        /// <summary>
        /// Readonly and non-null from construction, so callers add to it rather than replace it.
        /// Reading a second message into the same object appends entries to those already present.
        /// </summary>
        private readonly List<Proto.KeyMonRealTimeData> _keyMons = new List<Proto.KeyMonRealTimeData>();
        private int? _myScore;
        private IExtension extensionObject;

        /// <summary>
        /// No IsRequired flag: an empty list writes nothing and reads back as empty, never null.
        /// </summary>
        [ProtoMember(1, Name="keyMons", DataFormat=DataFormat.Default)]
        public List<Proto.KeyMonRealTimeData> keyMons
        {
            get
            {
                return this._keyMons;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="myScore", DataFormat=DataFormat.TwosComplement)]
        public int myScore
        {
            get
            {
                return (this._myScore.HasValue ? this._myScore.GetValueOrDefault() : 0);
            }
            set
            {
                this._myScore = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool myScoreSpecified
        {
            get
            {
                return this._myScore.HasValue;
            }
            set
            {
                if (value == !this._myScore.HasValue)
                {
                    this._myScore = value ? new int?(this.myScore) : null;
                }
            }
        }

        private bool ShouldSerializemyScore()
        {
            return this.myScoreSpecified;
        }

        private void ResetmyScore()
        {
            this.myScoreSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
