/*
 * Reply contract with a nested ArenaInstance message at tag 1 and an optional unsigned createTime
 * at tag 2. The nested member is a plain reference where null stands for absent. createTime uses a
 * nullable backing value with Specified, ShouldSerialize and Reset members, so protobuf-net writes
 * it only when it has been set.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceEnterRes")]
    public class CmdArenaInstanceEnterRes : IExtensible
    {
        /// <summary>
        /// Null means tag 1 is absent: protobuf-net writes nothing for a null reference and leaves
        /// it null on decode when the tag is missing.
        /// </summary>
        private ArenaInstance _arena;
        private uint? _createTime;

        [ProtoMember(1, IsRequired=false, Name="arena", DataFormat=DataFormat.Default), DefaultValue(null)]
        public ArenaInstance arena
        {
            get
            {
                return this._arena;
            }
            set
            {
                this._arena = value;
            }
        }
        [ProtoMember(2, IsRequired=false, Name="createTime", DataFormat=DataFormat.TwosComplement)]
        public uint createTime
        {
            set
            {
                this._createTime = new uint?(value);
            }
            get
            {
                return this._createTime != null ? this._createTime.Value : 0u;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool createTimeSpecified
        {
            get
            {
                return this._createTime != null;
            }
            set
            {
                if (value == (null == this._createTime))
                {
                    // Turning presence on while the field is absent stores 0 as an explicit,
                    // encoded value.
                    this._createTime = (value ? new uint?(this.createTime) : null);
                }
            }
        }
        private bool ShouldSerializecreateTime()
        {
            return this.createTimeSpecified;
        }
        private void ResetcreateTime()
        {
            this.createTimeSpecified = false;
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
