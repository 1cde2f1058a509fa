/*
 * Defines protobuf-net message classes whose fields are page numbers, point counts, talent ids and
 * levels, and signed 64-bit experience values. Each scalar field pairs a nullable backing value
 * with a getter that reads 0 when absent, a Specified property that reports and toggles presence,
 * and ShouldSerialize and Reset methods that the serializer uses to skip absent fields. TalentUnit
 * is the one nested message; CmdTalentOperateRes carries it as a reference that is null when
 * absent. Each class also keeps unknown wire fields through IExtensible.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// The only field is tag 1. An unset point is omitted from the output, so a receiver cannot
	/// tell it from a point that was never sent, while a point explicitly assigned 0 is written as
	/// a zero varint.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentBuyTalentPointReq")]
	public class CmdTalentBuyTalentPointReq : IExtensible
	{
		/// <summary>
		/// Nullable so that assigning 0 still marks the field present.
		/// </summary>
		private uint? _point;
		[ProtoMember(1, IsRequired=false, Name="point", DataFormat=DataFormat.TwosComplement)]
		public uint point
		{
			get
			{
				uint? nullable = this._point;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._point = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pointSpecified
		{
			get
			{
				return this._point.HasValue;
			}
			set
			{
				// Trace on a fresh instance: pointSpecified = true gives true == !false, which is
				// true, and stores the getter value 0. Setting it true again gives true == !true,
				// which is false, so nothing happens. pointSpecified = false then gives false ==
				// false and clears the value to null.
				bool flag = value == !this._point.HasValue;
				if (flag)
				{
					this._point = (value ? new uint?(this.point) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net consults this by naming convention before writing tag 1.
		/// </summary>
		private bool ShouldSerializepoint()
		{
			return this.pointSpecified;
		}
		/// <summary>
		/// Clears presence, after which point reads 0 and is left out of the next serialization.
		/// </summary>
		private void Resetpoint()
		{
			this.pointSpecified = false;
		}
		private IExtension extensionObject;
		/// <summary>
		/// Backs the unknown-field storage lazily; with createIfMissing false and nothing stored
		/// yet, no store is created.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// CmdTalentChangePageReq, CmdTalentChangePageRes, CmdTalentOpenPageReq and
	/// CmdTalentOpenPageRes have identical fields (page, at tag 1), so their bytes are
	/// interchangeable on the wire. Which one applies is decided by the code that picks the type,
	/// not by the payload.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentChangePageReq")]
	public class CmdTalentChangePageReq : IExtensible
	{
		private uint? _page;
		/// <summary>
		/// An explicit page 0 is written, while an unset page is omitted yet still reads 0;
		/// pageSpecified is the only way to tell them apart.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public uint page
		{
			get
			{
				uint? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new uint?(value);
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
					this._page = (value ? new uint?(this.page) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same shape as the request: a single optional page under tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentChangePageRes")]
	public class CmdTalentChangePageRes : IExtensible
	{
		private uint? _page;
		[ProtoMember(1, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public uint page
		{
			get
			{
				uint? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new uint?(value);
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
					this._page = (value ? new uint?(this.page) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Another single optional page; its bytes match those of the change-page messages.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentOpenPageReq")]
	public class CmdTalentOpenPageReq : IExtensible
	{
		private uint? _page;
		[ProtoMember(1, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public uint page
		{
			get
			{
				uint? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new uint?(value);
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
					this._page = (value ? new uint?(this.page) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A response with the same lone page field.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentOpenPageRes")]
	public class CmdTalentOpenPageRes : IExtensible
	{
		private uint? _page;
		[ProtoMember(1, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public uint page
		{
			get
			{
				uint? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new uint?(value);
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
					this._page = (value ? new uint?(this.page) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Holds three independent optional uints under tags 1 to 3. Any subset may be present, and
	/// each absent one reads 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentOperateReq")]
	public class CmdTalentOperateReq : IExtensible
	{
		private uint? _type;
		[ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public uint type
		{
			get
			{
				uint? nullable = this._type;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._type = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool typeSpecified
		{
			get
			{
				return this._type.HasValue;
			}
			set
			{
				// With type already 3, typeSpecified = false gives false == false, so _type
				// becomes null and type then reads 0. The 3 is gone: setting typeSpecified back to
				// true stores 0, not 3.
				bool flag = value == !this._type.HasValue;
				if (flag)
				{
					this._type = (value ? new uint?(this.type) : null);
				}
			}
		}
		private bool ShouldSerializetype()
		{
			return this.typeSpecified;
		}
		private void Resettype()
		{
			this.typeSpecified = false;
		}
		/// <summary>
		/// talentid is independent of type. Nothing here checks either value, so any uint,
		/// including 0, is carried as sent.
		/// </summary>
		private uint? _talentid;
		[ProtoMember(2, IsRequired=false, Name="talentid", DataFormat=DataFormat.TwosComplement)]
		public uint talentid
		{
			get
			{
				uint? nullable = this._talentid;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._talentid = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool talentidSpecified
		{
			get
			{
				return this._talentid.HasValue;
			}
			set
			{
				bool flag = value == !this._talentid.HasValue;
				if (flag)
				{
					this._talentid = (value ? new uint?(this.talentid) : null);
				}
			}
		}
		private bool ShouldSerializetalentid()
		{
			return this.talentidSpecified;
		}
		private void Resettalentid()
		{
			this.talentidSpecified = false;
		}
		/// <summary>
		/// page sits at tag 3 in this request. Its Specified property follows the same rule, so
		/// clearing it drops any stored page.
		/// </summary>
		private uint? _page;
		[ProtoMember(3, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public uint page
		{
			get
			{
				uint? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new uint?(value);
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
					this._page = (value ? new uint?(this.page) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Mixes four optional uints with one nested TalentUnit. page sits at tag 5 here but at tag 3
	/// in the request, because field numbers belong to each message and are not shared between
	/// them.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentOperateRes")]
	public class CmdTalentOperateRes : IExtensible
	{
		private uint? _point;
		[ProtoMember(1, IsRequired=false, Name="point", DataFormat=DataFormat.TwosComplement)]
		public uint point
		{
			get
			{
				uint? nullable = this._point;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._point = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pointSpecified
		{
			get
			{
				return this._point.HasValue;
			}
			set
			{
				bool flag = value == !this._point.HasValue;
				if (flag)
				{
					this._point = (value ? new uint?(this.point) : null);
				}
			}
		}
		/// <summary>
		/// Lets the serializer skip tag 1 when point was never set.
		/// </summary>
		private bool ShouldSerializepoint()
		{
			return this.pointSpecified;
		}
		private void Resetpoint()
		{
			this.pointSpecified = false;
		}
		/// <summary>
		/// talentclass and pointclass, at tags 2 and 3, are plain optional uints; an absent one
		/// reads 0 exactly like a sent 0.
		/// </summary>
		private uint? _talentclass;
		[ProtoMember(2, IsRequired=false, Name="talentclass", DataFormat=DataFormat.TwosComplement)]
		public uint talentclass
		{
			get
			{
				uint? nullable = this._talentclass;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._talentclass = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool talentclassSpecified
		{
			get
			{
				return this._talentclass.HasValue;
			}
			set
			{
				bool flag = value == !this._talentclass.HasValue;
				if (flag)
				{
					this._talentclass = (value ? new uint?(this.talentclass) : null);
				}
			}
		}
		private bool ShouldSerializetalentclass()
		{
			return this.talentclassSpecified;
		}
		private void Resettalentclass()
		{
			this.talentclassSpecified = false;
		}
		private uint? _pointclass;
		[ProtoMember(3, IsRequired=false, Name="pointclass", DataFormat=DataFormat.TwosComplement)]
		public uint pointclass
		{
			get
			{
				uint? nullable = this._pointclass;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._pointclass = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool pointclassSpecified
		{
			get
			{
				return this._pointclass.HasValue;
			}
			set
			{
				bool flag = value == !this._pointclass.HasValue;
				if (flag)
				{
					this._pointclass = (value ? new uint?(this.pointclass) : null);
				}
			}
		}
		private bool ShouldSerializepointclass()
		{
			return this.pointclassSpecified;
		}
		private void Resetpointclass()
		{
			this.pointclassSpecified = false;
		}
		/// <summary>
		/// A nested message with no Specified pair: null means absent and is skipped on write, and
		/// DefaultValue(null) marks null as the default.
		/// </summary>
		private TalentUnit _unit;
		[ProtoMember(4, IsRequired=false, Name="unit", DataFormat=DataFormat.Default), DefaultValue(null)]
		public TalentUnit unit
		{
			get
			{
				return this._unit;
			}
			set
			{
				this._unit = value;
			}
		}
		/// <summary>
		/// page is carried at tag 5, after the nested unit at tag 4.
		/// </summary>
		private uint? _page;
		[ProtoMember(5, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public uint page
		{
			get
			{
				uint? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new uint?(value);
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
					// Turning presence on stores the current getter value, which is 0 when nothing
					// was held.
					this._page = (value ? new uint?(this.page) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A request carrying only a page number under tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentResetTalentPointReq")]
	public class CmdTalentResetTalentPointReq : IExtensible
	{
		private uint? _page;
		[ProtoMember(1, IsRequired=false, Name="page", DataFormat=DataFormat.TwosComplement)]
		public uint page
		{
			get
			{
				uint? nullable = this._page;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._page = new uint?(value);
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
				// Follows the same toggle rule: only a change of presence does anything, and
				// turning presence on stores 0.
				bool flag = value == !this._page.HasValue;
				if (flag)
				{
					this._page = (value ? new uint?(this.page) : null);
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields, so an instance with no extension data serializes to zero bytes. It
	/// carries meaning only through which type is used.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentResetTalentPointRes")]
	public class CmdTalentResetTalentPointRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Both fields are signed 64-bit values encoded with TwosComplement, which is a plain varint
	/// rather than zigzag. A positive exp such as 300 takes two bytes, while any negative value,
	/// such as -1, takes ten.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentRoleExpUpdateNtf")]
	public class CmdTalentRoleExpUpdateNtf : IExtensible
	{
		/// <summary>
		/// Nullable long, so an explicit 0 stays distinct from absent.
		/// </summary>
		private long? _exp;
		[ProtoMember(1, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public long exp
		{
			get
			{
				long? nullable = this._exp;
				if (!nullable.HasValue)
				{
					return 0L;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._exp = new long?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool expSpecified
		{
			get
			{
				return this._exp.HasValue;
			}
			set
			{
				// Follows the same toggle rule as the uint fields; turning presence on with
				// nothing stored sets 0L.
				bool flag = value == !this._exp.HasValue;
				if (flag)
				{
					this._exp = (value ? new long?(this.exp) : null);
				}
			}
		}
		private bool ShouldSerializeexp()
		{
			return this.expSpecified;
		}
		private void Resetexp()
		{
			this.expSpecified = false;
		}
		/// <summary>
		/// sealexp uses the same varint encoding as exp, so its size depends on magnitude and sign:
		/// an explicitly set 0 takes one byte, while any negative value takes ten.
		/// </summary>
		private long? _sealexp;
		[ProtoMember(2, IsRequired=false, Name="sealexp", DataFormat=DataFormat.TwosComplement)]
		public long sealexp
		{
			get
			{
				long? nullable = this._sealexp;
				if (!nullable.HasValue)
				{
					return 0L;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._sealexp = new long?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool sealexpSpecified
		{
			get
			{
				return this._sealexp.HasValue;
			}
			set
			{
				bool flag = value == !this._sealexp.HasValue;
				if (flag)
				{
					this._sealexp = (value ? new long?(this.sealexp) : null);
				}
			}
		}
		private bool ShouldSerializesealexp()
		{
			return this.sealexpSpecified;
		}
		private void Resetsealexp()
		{
			this.sealexpSpecified = false;
		}
		private IExtension extensionObject;
		/// <summary>
		/// The extension store is per instance, so unknown fields read into one notification do not
		/// appear in another.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Uses the same two fields under the same tags 1 and 2 as totalpoint and buypoint in
	/// CmdTalentInfoNtf, so each payload parses as the other's first two fields. CmdTalentInfoNtf
	/// adds occtalent at tag 3.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdTalentTalentPointNtf")]
	public class CmdTalentTalentPointNtf : IExtensible
	{
		/// <summary>
		/// Check totalpointSpecified before reading totalpoint if an absent value must be treated
		/// differently from zero.
		/// </summary>
		private uint? _totalpoint;
		[ProtoMember(1, IsRequired=false, Name="totalpoint", DataFormat=DataFormat.TwosComplement)]
		public uint totalpoint
		{
			get
			{
				uint? nullable = this._totalpoint;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._totalpoint = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool totalpointSpecified
		{
			get
			{
				return this._totalpoint.HasValue;
			}
			set
			{
				bool flag = value == !this._totalpoint.HasValue;
				if (flag)
				{
					this._totalpoint = (value ? new uint?(this.totalpoint) : null);
				}
			}
		}
		private bool ShouldSerializetotalpoint()
		{
			return this.totalpointSpecified;
		}
		private void Resettotalpoint()
		{
			this.totalpointSpecified = false;
		}
		private uint? _buypoint;
		[ProtoMember(2, IsRequired=false, Name="buypoint", DataFormat=DataFormat.TwosComplement)]
		public uint buypoint
		{
			get
			{
				uint? nullable = this._buypoint;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._buypoint = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool buypointSpecified
		{
			get
			{
				return this._buypoint.HasValue;
			}
			set
			{
				bool flag = value == !this._buypoint.HasValue;
				if (flag)
				{
					this._buypoint = (value ? new uint?(this.buypoint) : null);
				}
			}
		}
		private bool ShouldSerializebuypoint()
		{
			return this.buypointSpecified;
		}
		private void Resetbuypoint()
		{
			this.buypointSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Pairs a talent id with a level, both optional uints. As a nested message inside
	/// CmdTalentOperateRes, it is written length-prefixed under that message's tag 4.
	/// </summary>
	[Serializable, ProtoContract(Name="TalentUnit")]
	public class TalentUnit : IExtensible
	{
		private uint? _talentid;
		[ProtoMember(1, IsRequired=false, Name="talentid", DataFormat=DataFormat.TwosComplement)]
		public uint talentid
		{
			get
			{
				uint? nullable = this._talentid;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._talentid = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool talentidSpecified
		{
			get
			{
				return this._talentid.HasValue;
			}
			set
			{
				// Setting talentidSpecified to true on an empty unit stores 0, so the id is then
				// written as an explicit zero.
				bool flag = value == !this._talentid.HasValue;
				if (flag)
				{
					this._talentid = (value ? new uint?(this.talentid) : null);
				}
			}
		}
		private bool ShouldSerializetalentid()
		{
			return this.talentidSpecified;
		}
		private void Resettalentid()
		{
			this.talentidSpecified = false;
		}
		/// <summary>
		/// The level reads 0 when absent; check talentlvlSpecified to know whether a level was
		/// sent.
		/// </summary>
		private uint? _talentlvl;
		[ProtoMember(2, IsRequired=false, Name="talentlvl", DataFormat=DataFormat.TwosComplement)]
		public uint talentlvl
		{
			get
			{
				uint? nullable = this._talentlvl;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._talentlvl = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool talentlvlSpecified
		{
			get
			{
				return this._talentlvl.HasValue;
			}
			set
			{
				bool flag = value == !this._talentlvl.HasValue;
				if (flag)
				{
					this._talentlvl = (value ? new uint?(this.talentlvl) : null);
				}
			}
		}
		private bool ShouldSerializetalentlvl()
		{
			return this.talentlvlSpecified;
		}
		private void Resettalentlvl()
		{
			this.talentlvlSpecified = false;
		}
		/// <summary>
		/// Unknown tags read into a TalentUnit are kept here, separately from the enclosing
		/// message's own extension store.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
