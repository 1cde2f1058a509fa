/*
 * Wraps one optional nested message, buildTask of type Proto.GuildBuildTask, held by reference and
 * serialized as a length-delimited sub-message when it is not null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace DB
{
    [Serializable, ProtoContract(Name="RoleGuildTask")]
    public class RoleGuildTask : IExtensible
    {
        private global::Proto.GuildBuildTask _buildTask;
        private IExtension extensionObject;
        /// <summary>
        /// A null buildTask is left out of the output. When a message lacking field 1 is read,
        /// buildTask stays null.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="buildTask", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public global::Proto.GuildBuildTask buildTask
        {
            get
            {
                return this._buildTask;
            }
            set
            {
                this._buildTask = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
