/*
 * Guild data messages serialized with protobuf-net: a base-info notice, search and paged list
 * results, and member add and member list notices. Nested messages are reference fields with
 * DefaultValue(null), so a null one is skipped. Lists are read-only and filled in place, and page
 * numbers use nullable backing fields paired with Specified flags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdGuildBaseInfoNtf")]
	public class CmdGuildBaseInfoNtf : IExtensible
	{
		/// <summary>
		/// Null means no base info was sent; DefaultValue(null) keeps protobuf-net from writing a
		/// null field.
		/// </summary>
		private GuildBaseInfo _baseInfo;
		[ProtoMember(1, IsRequired=false, Name="baseInfo", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GuildBaseInfo baseInfo
		{
			get
			{
				return this._baseInfo;
			}
			set
			{
				this._baseInfo = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGuildFindRes")]
	public class CmdGuildFindRes : IExtensible
	{
		/// <summary>
		/// Created once and never replaced; search results are added to it on read, and an empty
		/// list writes no bytes.
		/// </summary>
		private readonly List<GuildSmpInfo> _foundList = new List<GuildSmpInfo>();
		[ProtoMember(1, Name="foundList", DataFormat=DataFormat.Default)]
		public List<GuildSmpInfo> foundList
		{
			get
			{
				return this._foundList;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries two optional page numbers and a guild list, under tags 1 to 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildListRes")]
	public class CmdGuildListRes : IExtensible
	{
		private int? _maxPage;
		[ProtoMember(1, IsRequired=false, Name="maxPage", DataFormat=DataFormat.TwosComplement)]
		public int maxPage
		{
			get
			{
				int? nullable = this._maxPage;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._maxPage = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool maxPageSpecified
		{
			get
			{
				return this._maxPage.HasValue;
			}
			set
			{
				// Changes _maxPage only when the requested presence differs; turning it on while
				// unset records the default 0 as explicitly sent.
				bool flag = value == !this._maxPage.HasValue;
				if (flag)
				{
					this._maxPage = (value ? new int?(this.maxPage) : null);
				}
			}
		}
		private bool ShouldSerializemaxPage()
		{
			return this.maxPageSpecified;
		}
		private void ResetmaxPage()
		{
			this.maxPageSpecified = false;
		}
		private int? _page;
		[ProtoMember(2, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public int page
		{
			get
			{
				int? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pageSpecified
		{
			get
			{
				return this._page.HasValue;
			}
			set
			{
				bool flag = value == !this._page.HasValue;
				if (flag)
				{
					this._page = (value ? new int?(this.page) : null);
				}
			}
		}
		private bool ShouldSerializepage()
		{
			return this.pageSpecified;
		}
		private void Resetpage()
		{
			this.pageSpecified = false;
		}
		/// <summary>
		/// Tag 3, written after the page fields. Entries read from the wire are appended here, so
		/// an empty list and a missing field decode the same way.
		/// </summary>
		private readonly List<GuildSmpInfo> _guildList = new List<GuildSmpInfo>();
		[ProtoMember(3, Name="guildList", DataFormat=DataFormat.Default)]
		public List<GuildSmpInfo> guildList
		{
			get
			{
				return this._guildList;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGuildMemberAddNtf")]
	public class CmdGuildMemberAddNtf : IExtensible
	{
		/// <summary>
		/// Null when the notice carried no member; the receiver must check for null before reading
		/// it.
		/// </summary>
		private GuildMemberInfo _memInfo;
		[ProtoMember(1, IsRequired=false, Name="memInfo", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GuildMemberInfo memInfo
		{
			get
			{
				return this._memInfo;
			}
			set
			{
				this._memInfo = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdGuildMemberListNtf")]
	public class CmdGuildMemberListNtf : IExtensible
	{
		/// <summary>
		/// Readonly and never null; deserializing adds each member to this list in wire order.
		/// </summary>
		private readonly List<GuildMemberInfo> _memList = new List<GuildMemberInfo>();
		[ProtoMember(1, Name="memList", DataFormat=DataFormat.Default)]
		public List<GuildMemberInfo> memList
		{
			get
			{
				return this._memList;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
