using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdInstanceCutSceneNtf")]
	public class CmdInstanceCutSceneNtf : IExtensible
	{
		/// <summary>
		/// Null means cutSceneId was never assigned or received. This is the only place that
		/// distinguishes an absent field from an explicit 0.
		/// </summary>
		private int? _cutSceneId;
		[ProtoMember(1, IsRequired=false, Name="cutSceneId", DataFormat=DataFormat.TwosComplement)]
		public int cutSceneId
		{
			// The getter reads 0 when the field is absent, so through this property an absent
			// field and a sent 0 look the same; use cutSceneIdSpecified to tell them apart.
			get
			{
				int? nullable = this._cutSceneId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			// Any assignment, including 0, marks the field present, so it will be written as tag
			// 1.
			set
			{
				this._cutSceneId = new int?(value);
			}
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) hide this flag from XML serialization and property grids.
		/// protobuf-net still uses the *Specified convention to read and set presence.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool cutSceneIdSpecified
		{
			get
			{
				return this._cutSceneId.HasValue;
			}
			set
			{
				// Setting the flag to its current state does nothing. Otherwise: setting true on
				// an absent field stores the getter's 0, making it present with value 0; setting
				// false on a present field, say 7, drops 7 and leaves the field null.
				bool flag = value == !this._cutSceneId.HasValue;
				if (flag)
				{
					this._cutSceneId = (value ? new int?(this.cutSceneId) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net looks up ShouldSerialize{member} by name, even though it is private, and
		/// emits field 1 only when this returns true.
		/// </summary>
		private bool ShouldSerializecutSceneId()
		{
			return this.cutSceneIdSpecified;
		}
		/// <summary>
		/// This clears the value through the Specified setter, so a later read of cutSceneId
		/// returns 0 and nothing is written until it is assigned again.
		/// </summary>
		private void ResetcutSceneId()
		{
			this.cutSceneIdSpecified = false;
		}
		/// <summary>
		/// Same optional pattern for a bool on tag 2. Absent reads false, while an explicit false
		/// is still present and gets written.
		/// </summary>
		private bool? _bQuitInstance;
		[ProtoMember(2, IsRequired=false, Name="bQuitInstance", DataFormat=DataFormat.Default)]
		public bool bQuitInstance
		{
			get
			{
				bool? nullable = this._bQuitInstance;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bQuitInstance = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bQuitInstanceSpecified
		{
			get
			{
				return this._bQuitInstance.HasValue;
			}
			set
			{
				bool flag = value == !this._bQuitInstance.HasValue;
				if (flag)
				{
					// Turning presence on stores the getter's false, so the field then goes out as
					// an explicit false.
					this._bQuitInstance = (value ? new bool?(this.bQuitInstance) : null);
				}
			}
		}
		private bool ShouldSerializebQuitInstance()
		{
			return this.bQuitInstanceSpecified;
		}
		private void ResetbQuitInstance()
		{
			this.bQuitInstanceSpecified = false;
		}
		/// <summary>
		/// Holds wire fields that this contract does not declare, so they are written back out on
		/// re-serialization. Extensible.GetExtensionObject creates it only when createIfMissing is
		/// true and otherwise returns whatever is already stored.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A request with a single optional signed value, showType, on tag 1. When it is not specified,
	/// no bytes are written and a reader sees 0.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceDamageListReq")]
	public class CmdInstanceDamageListReq : IExtensible
	{
		private int? _showType;
		[ProtoMember(1, IsRequired=false, Name="showType", DataFormat=DataFormat.TwosComplement)]
		public int showType
		{
			get
			{
				int? nullable = this._showType;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._showType = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool showTypeSpecified
		{
			get
			{
				return this._showType.HasValue;
			}
			set
			{
				// Asking for the state the field is already in leaves any stored showType
				// untouched.
				bool flag = value == !this._showType.HasValue;
				if (flag)
				{
					this._showType = (value ? new int?(this.showType) : null);
				}
			}
		}
		private bool ShouldSerializeshowType()
		{
			return this.showTypeSpecified;
		}
		private void ResetshowType()
		{
			this.showTypeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same single-field layout as CmdInstanceDamageListReq, but under a separate contract name, so
	/// the two are not interchangeable by name.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceDamageShowTypeNtf")]
	public class CmdInstanceDamageShowTypeNtf : IExtensible
	{
		private int? _showType;
		[ProtoMember(1, IsRequired=false, Name="showType", DataFormat=DataFormat.TwosComplement)]
		public int showType
		{
			get
			{
				int? nullable = this._showType;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._showType = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool showTypeSpecified
		{
			get
			{
				return this._showType.HasValue;
			}
			set
			{
				bool flag = value == !this._showType.HasValue;
				if (flag)
				{
					// Enabling presence here stores 0; it does not restore any earlier value that
					// was cleared.
					this._showType = (value ? new int?(this.showType) : null);
				}
			}
		}
		private bool ShouldSerializeshowType()
		{
			return this.showTypeSpecified;
		}
		private void ResetshowType()
		{
			this.showTypeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two independent optional ints on tags 1 and 2. Each has its own presence flag, so either can
	/// be sent without the other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceDirectlyEndNtf")]
	public class CmdInstanceDirectlyEndNtf : IExtensible
	{
		private int? _insType;
		[ProtoMember(1, IsRequired=false, Name="insType", DataFormat=DataFormat.TwosComplement)]
		public int insType
		{
			get
			{
				int? nullable = this._insType;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._insType = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool insTypeSpecified
		{
			get
			{
				return this._insType.HasValue;
			}
			set
			{
				bool flag = value == !this._insType.HasValue;
				if (flag)
				{
					this._insType = (value ? new int?(this.insType) : null);
				}
			}
		}
		private bool ShouldSerializeinsType()
		{
			return this.insTypeSpecified;
		}
		private void ResetinsType()
		{
			this.insTypeSpecified = false;
		}
		/// <summary>
		/// Unlike insType, this is carried on tag 2; its presence is tracked in its own nullable
		/// and does not depend on insType.
		/// </summary>
		private int? _infoId;
		[ProtoMember(2, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no fields. It serializes to an empty payload unless extension data was captured
	/// from an earlier read.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceDrawInstanceStarReq")]
	public class CmdInstanceDrawInstanceStarReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A uint declared with TwosComplement is written as a plain varint; when absent it reads 0u.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceDrawInstanceStarRes")]
	public class CmdInstanceDrawInstanceStarRes : IExtensible
	{
		private uint? _targetstarid;
		[ProtoMember(1, IsRequired=false, Name="targetstarid", DataFormat=DataFormat.TwosComplement)]
		public uint targetstarid
		{
			get
			{
				uint? nullable = this._targetstarid;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._targetstarid = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetstaridSpecified
		{
			get
			{
				return this._targetstarid.HasValue;
			}
			set
			{
				bool flag = value == !this._targetstarid.HasValue;
				if (flag)
				{
					this._targetstarid = (value ? new uint?(this.targetstarid) : null);
				}
			}
		}
		private bool ShouldSerializetargetstarid()
		{
			return this.targetstaridSpecified;
		}
		private void Resettargetstarid()
		{
			this.targetstaridSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries one optional insInfoId on tag 1 with the same encoding the response below uses for
	/// its tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceEnterStoryReq")]
	public class CmdInstanceEnterStoryReq : IExtensible
	{
		private int? _insInfoId;
		[ProtoMember(1, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId
		{
			get
			{
				int? nullable = this._insInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._insInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
			get
			{
				return this._insInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._insInfoId.HasValue;
				if (flag)
				{
					this._insInfoId = (value ? new int?(this.insInfoId) : null);
				}
			}
		}
		private bool ShouldSerializeinsInfoId()
		{
			return this.insInfoIdSpecified;
		}
		private void ResetinsInfoId()
		{
			this.insInfoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Echoes insInfoId on tag 1 and adds insCreateTime on tag 2. Either may be present without the
	/// other.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceEnterStoryRes")]
	public class CmdInstanceEnterStoryRes : IExtensible
	{
		private int? _insInfoId;
		[ProtoMember(1, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId
		{
			get
			{
				int? nullable = this._insInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._insInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
			get
			{
				return this._insInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._insInfoId.HasValue;
				if (flag)
				{
					this._insInfoId = (value ? new int?(this.insInfoId) : null);
				}
			}
		}
		private bool ShouldSerializeinsInfoId()
		{
			return this.insInfoIdSpecified;
		}
		private void ResetinsInfoId()
		{
			this.insInfoIdSpecified = false;
		}
		/// <summary>
		/// A signed int written as a standard varint, so a negative value takes ten bytes on the
		/// wire while small positive values take one or two.
		/// </summary>
		private int? _insCreateTime;
		[ProtoMember(2, IsRequired=false, Name="insCreateTime", DataFormat=DataFormat.TwosComplement)]
		public int insCreateTime
		{
			get
			{
				int? nullable = this._insCreateTime;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._insCreateTime = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool insCreateTimeSpecified
		{
			get
			{
				return this._insCreateTime.HasValue;
			}
			set
			{
				bool flag = value == !this._insCreateTime.HasValue;
				if (flag)
				{
					this._insCreateTime = (value ? new int?(this.insCreateTime) : null);
				}
			}
		}
		private bool ShouldSerializeinsCreateTime()
		{
			return this.insCreateTimeSpecified;
		}
		private void ResetinsCreateTime()
		{
			this.insCreateTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A single optional eventId. A 0 from the getter can mean either an explicit 0 or no field at
	/// all; eventIdSpecified separates the two.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceEventNtf")]
	public class CmdInstanceEventNtf : IExtensible
	{
		private int? _eventId;
		[ProtoMember(1, IsRequired=false, Name="eventId", DataFormat=DataFormat.TwosComplement)]
		public int eventId
		{
			get
			{
				int? nullable = this._eventId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._eventId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool eventIdSpecified
		{
			get
			{
				return this._eventId.HasValue;
			}
			set
			{
				bool flag = value == !this._eventId.HasValue;
				if (flag)
				{
					this._eventId = (value ? new int?(this.eventId) : null);
				}
			}
		}
		private bool ShouldSerializeeventId()
		{
			return this.eventIdSpecified;
		}
		private void ReseteventId()
		{
			this.eventIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// An empty request body: apart from any captured extension data, the contract type itself is
	/// the whole content.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceForceStartReq")]
	public class CmdInstanceForceStartReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields; the matching response, CmdInstanceOneButtonSweepRes, carries the resulting
	/// items.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceOneButtonSweepReq")]
	public class CmdInstanceOneButtonSweepReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two optional unsigned values on tags 1 and 2, tracked independently. A message that sets
	/// only one leaves the other absent, and it reads 0u.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstancePropertyNtf")]
	public class CmdInstancePropertyNtf : IExtensible
	{
		private uint? _killNum;
		[ProtoMember(1, IsRequired=false, Name="killNum", DataFormat=DataFormat.TwosComplement)]
		public uint killNum
		{
			get
			{
				uint? nullable = this._killNum;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._killNum = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool killNumSpecified
		{
			get
			{
				return this._killNum.HasValue;
			}
			set
			{
				bool flag = value == !this._killNum.HasValue;
				if (flag)
				{
					this._killNum = (value ? new uint?(this.killNum) : null);
				}
			}
		}
		private bool ShouldSerializekillNum()
		{
			return this.killNumSpecified;
		}
		private void ResetkillNum()
		{
			this.killNumSpecified = false;
		}
		private uint? _waveDesTime;
		[ProtoMember(2, IsRequired=false, Name="waveDesTime", DataFormat=DataFormat.TwosComplement)]
		public uint waveDesTime
		{
			get
			{
				uint? nullable = this._waveDesTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._waveDesTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool waveDesTimeSpecified
		{
			get
			{
				return this._waveDesTime.HasValue;
			}
			set
			{
				// Setting waveDesTimeSpecified false discards the stored value entirely, so it
				// cannot be recovered by setting it true again.
				bool flag = value == !this._waveDesTime.HasValue;
				if (flag)
				{
					this._waveDesTime = (value ? new uint?(this.waveDesTime) : null);
				}
			}
		}
		private bool ShouldSerializewaveDesTime()
		{
			return this.waveDesTimeSpecified;
		}
		private void ResetwaveDesTime()
		{
			this.waveDesTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Like the other field-less contracts here, only extension data can make its payload
	/// non-empty.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceQuickEndNtf")]
	public class CmdInstanceQuickEndNtf : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdInstanceQuickEndReq")]
	public class CmdInstanceQuickEndReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdInstanceResumeHpReq")]
	public class CmdInstanceResumeHpReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields, just like CmdInstanceResumeHpReq.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceResumeHpRes")]
	public class CmdInstanceResumeHpRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdInstanceSearchPointNtf")]
	public class CmdInstanceSearchPointNtf : IExtensible
	{
		/// <summary>
		/// A repeated message field. Each InstanceSearchPoint is written as its own
		/// length-delimited entry under tag 1. The list is never null, and an empty list produces
		/// no bytes.
		/// </summary>
		private readonly List<InstanceSearchPoint> _point = new List<InstanceSearchPoint>();
		[ProtoMember(1, Name="point", DataFormat=DataFormat.Default)]
		public List<InstanceSearchPoint> point
		{
			get
			{
				return this._point;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields; CmdInstanceSearchPointNtf holds the point list.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceSearchPointReq")]
	public class CmdInstanceSearchPointReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdInstanceStartNtf")]
	public class CmdInstanceStartNtf : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Combines an optional scalar on tag 1 with a repeated int list on tag 2. The two are
	/// independent, so the list may be filled while itemId is absent.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceStoryRandRewardRes")]
	public class CmdInstanceStoryRandRewardRes : IExtensible
	{
		private int? _itemId;
		[ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public int itemId
		{
			get
			{
				int? nullable = this._itemId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._itemId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool itemIdSpecified
		{
			get
			{
				return this._itemId.HasValue;
			}
			set
			{
				bool flag = value == !this._itemId.HasValue;
				if (flag)
				{
					this._itemId = (value ? new int?(this.itemId) : null);
				}
			}
		}
		private bool ShouldSerializeitemId()
		{
			return this.itemIdSpecified;
		}
		private void ResetitemId()
		{
			this.itemIdSpecified = false;
		}
		/// <summary>
		/// Not marked IsPacked, so each element is written as its own tag-and-varint pair. For
		/// example, three ids produce three separate tag 2 entries.
		/// </summary>
		private readonly List<int> _otherItemId = new List<int>();
		[ProtoMember(2, Name="otherItemId", DataFormat=DataFormat.TwosComplement)]
		public List<int> otherItemId
		{
			get
			{
				return this._otherItemId;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// An optional unsigned count on tag 1; unset reads 0u.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceStroyInstanceDeadNtf")]
	public class CmdInstanceStroyInstanceDeadNtf : IExtensible
	{
		private uint? _deadtimes;
		[ProtoMember(1, IsRequired=false, Name="deadtimes", DataFormat=DataFormat.TwosComplement)]
		public uint deadtimes
		{
			get
			{
				uint? nullable = this._deadtimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._deadtimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool deadtimesSpecified
		{
			get
			{
				return this._deadtimes.HasValue;
			}
			set
			{
				bool flag = value == !this._deadtimes.HasValue;
				if (flag)
				{
					this._deadtimes = (value ? new uint?(this.deadtimes) : null);
				}
			}
		}
		private bool ShouldSerializedeadtimes()
		{
			return this.deadtimesSpecified;
		}
		private void Resetdeadtimes()
		{
			this.deadtimesSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Three optional ints on tags 1 to 3, each with its own presence flag. A sender can set only
	/// target or process and leave the others off the wire.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceTargetNtf")]
	public class CmdInstanceTargetNtf : IExtensible
	{
		private int? _insInfoId;
		[ProtoMember(1, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId
		{
			get
			{
				int? nullable = this._insInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._insInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
			get
			{
				return this._insInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._insInfoId.HasValue;
				if (flag)
				{
					this._insInfoId = (value ? new int?(this.insInfoId) : null);
				}
			}
		}
		private bool ShouldSerializeinsInfoId()
		{
			return this.insInfoIdSpecified;
		}
		private void ResetinsInfoId()
		{
			this.insInfoIdSpecified = false;
		}
		private int? _target;
		[ProtoMember(2, IsRequired=false, Name="target", DataFormat=DataFormat.TwosComplement)]
		public int target
		{
			get
			{
				int? nullable = this._target;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._target = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool targetSpecified
		{
			get
			{
				return this._target.HasValue;
			}
			set
			{
				// An unset target with targetSpecified set true becomes an explicit 0 on tag 2.
				bool flag = value == !this._target.HasValue;
				if (flag)
				{
					this._target = (value ? new int?(this.target) : null);
				}
			}
		}
		private bool ShouldSerializetarget()
		{
			return this.targetSpecified;
		}
		private void Resettarget()
		{
			this.targetSpecified = false;
		}
		private int? _process;
		[ProtoMember(3, IsRequired=false, Name="process", DataFormat=DataFormat.TwosComplement)]
		public int process
		{
			get
			{
				int? nullable = this._process;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._process = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool processSpecified
		{
			get
			{
				return this._process.HasValue;
			}
			set
			{
				// process follows the same rule: only a change of presence alters the backing
				// field.
				bool flag = value == !this._process.HasValue;
				if (flag)
				{
					this._process = (value ? new int?(this.process) : null);
				}
			}
		}
		private bool ShouldSerializeprocess()
		{
			return this.processSpecified;
		}
		private void Resetprocess()
		{
			this.processSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// An optional state on tag 1 plus a repeated uiGuideId list, written unpacked on tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdInstanceUIGuideStateNtf")]
	public class CmdInstanceUIGuideStateNtf : IExtensible
	{
		private int? _state;
		[ProtoMember(1, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
		public int state
		{
			get
			{
				int? nullable = this._state;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._state = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool stateSpecified
		{
			get
			{
				return this._state.HasValue;
			}
			set
			{
				bool flag = value == !this._state.HasValue;
				if (flag)
				{
					this._state = (value ? new int?(this.state) : null);
				}
			}
		}
		private bool ShouldSerializestate()
		{
			return this.stateSpecified;
		}
		private void Resetstate()
		{
			this.stateSpecified = false;
		}
		/// <summary>
		/// Readonly and never null; decoded ids are appended in wire order, and duplicates are kept
		/// as they arrive.
		/// </summary>
		private readonly List<int> _uiGuideId = new List<int>();
		[ProtoMember(2, Name="uiGuideId", DataFormat=DataFormat.TwosComplement)]
		public List<int> uiGuideId
		{
			get
			{
				return this._uiGuideId;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A coordinate pair used as the element type of CmdInstanceSearchPointNtf.point. Both axes are
	/// optional and read 0f when absent.
	/// </summary>
	[Serializable, ProtoContract(Name="InstanceSearchPoint")]
	public class InstanceSearchPoint : IExtensible
	{
		private float? _x;
		/// <summary>
		/// FixedSize writes each float as a 4-byte fixed32 value rather than a varint.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="x", DataFormat=DataFormat.FixedSize)]
		public float x
		{
			get
			{
				float? nullable = this._x;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._x = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool xSpecified
		{
			get
			{
				return this._x.HasValue;
			}
			set
			{
				// Setting xSpecified true on an unset point stores 0f, so the point is written
				// with an explicit x of 0 rather than leaving x out. Setting it false discards any
				// stored x.
				bool flag = value == !this._x.HasValue;
				if (flag)
				{
					this._x = (value ? new float?(this.x) : null);
				}
			}
		}
		private bool ShouldSerializex()
		{
			return this.xSpecified;
		}
		private void Resetx()
		{
			this.xSpecified = false;
		}
		private float? _y;
		[ProtoMember(2, IsRequired=false, Name="y", DataFormat=DataFormat.FixedSize)]
		public float y
		{
			get
			{
				float? nullable = this._y;
				if (!nullable.HasValue)
				{
					return 0f;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._y = new float?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool ySpecified
		{
			get
			{
				return this._y.HasValue;
			}
			set
			{
				// y keeps its own presence, so a point may carry x without y; a reader then gets
				// 0f for y.
				bool flag = value == !this._y.HasValue;
				if (flag)
				{
					this._y = (value ? new float?(this.y) : null);
				}
			}
		}
		private bool ShouldSerializey()
		{
			return this.ySpecified;
		}
		private void Resety()
		{
			this.ySpecified = false;
		}
		/// <summary>
		/// As with every contract in this namespace, this keeps unknown fields for round-tripping.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
