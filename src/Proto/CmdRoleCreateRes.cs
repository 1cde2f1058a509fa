/*
 * Wraps one optional nested RoleBase message as length-delimited field 1, keeping unknown fields
 * in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdRoleCreateRes")]
	public class CmdRoleCreateRes : IExtensible
	{
		private RoleBase _role;

		private IExtension extensionObject;

		/// <summary>
		/// A null role is left out of the output, and reading a message without field 1 leaves it
		/// null.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="role", DataFormat=DataFormat.Default), DefaultValue(null)]
		public RoleBase role
		{
			get
			{
				return this._role;
			}
			set
			{
				this._role = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
