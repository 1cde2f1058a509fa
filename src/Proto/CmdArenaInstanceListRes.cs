/*
 * Reply contract combining an optional unsigned rank at tag 1, a nested ArenaInstance at tag 2,
 * and two repeated fields: ArenaRole entries at tag 3 and DB.ArenaRecord entries at tag 4. rank
 * uses a nullable store with Specified, ShouldSerialize and Reset members, so it is written only
 * when set. instance counts as absent when null. Each list is created with the object and exposed
 * without a setter, so decoding adds into it, and an empty list is not written at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceListRes")]
    public class CmdArenaInstanceListRes : IExtensible
    {
        private uint? _rank;
        private ArenaInstance _instance;
        private readonly List<ArenaRole> _roleList = new List<ArenaRole>();

        /// <summary>
        /// The element type is resolved from the global DB namespace rather than Proto, and it must
        /// itself be serializable by protobuf-net for tag 4 to encode.
        /// </summary>
        private readonly List<global::DB.ArenaRecord> _record = new List<global::DB.ArenaRecord>();
        [ProtoMember(1, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
        public uint rank
        {
            set
            {
                this._rank = new uint?(value);
            }
            get
            {
                return this._rank != null ? this._rank.Value : 0u;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool rankSpecified
        {
            get
            {
                return this._rank != null;
            }
            set
            {
                // Enabling presence while rank is absent stores 0; disabling it drops any stored
                // rank.
                if (value == (null == this._rank))
                {
                    this._rank = (value ? new uint?(this.rank) : null);
                }
            }
        }
        private bool ShouldSerializerank()
        {
            return this.rankSpecified;
        }
        private void Resetrank()
        {
            this.rankSpecified = false;
        }

        [ProtoMember(2, IsRequired=false, Name="instance", DataFormat=DataFormat.Default), DefaultValue(null)]
        public ArenaInstance instance
        {
            get
            {
                return this._instance;
            }
            set
            {
                this._instance = value;
            }
        }

        [ProtoMember(3, Name="roleList", DataFormat=DataFormat.Default)]
        public List<ArenaRole> roleList
        {
            get
            {
                return this._roleList;
            }
        }

        [ProtoMember(4, Name="record", DataFormat=DataFormat.Default)]
        public List<global::DB.ArenaRecord> record
        {
            get
            {
                return this._record;
            }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
