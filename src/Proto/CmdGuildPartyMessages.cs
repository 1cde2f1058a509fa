/*
 * Defines protobuf-net message contracts for guild party traffic: an enter notification with quiz
 * counters, timing values, a GuildPartyData object and a GuildPartyMember list; a single-member
 * update; a quiz answer request and its result; and two quiz notifications. Every scalar field
 * follows one pattern: a nullable backing field where null means absent, a getter that reads
 * absent as zero or false, an XSpecified property that reports or toggles presence, and private
 * ShouldSerializeX/ResetX hooks that protobuf-net uses to decide whether to write the field. The
 * types never call each other, and each keeps unknown wire fields in its own extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	/// <summary>
	/// Wire identity is the ProtoMember tag number, not the C# or Name text, so renaming a property
	/// keeps compatibility but changing or reusing a tag number breaks decoding against the other
	/// side.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildPartyEnterNtf")]
	public class CmdGuildPartyEnterNtf : IExtensible
	{
		/// <summary>
		/// Null here means the field was not received and will not be sent; a stored 0 is still
		/// sent, so presence and value are tracked separately.
		/// </summary>
		private int? _myQuizOkNum;
		[ProtoMember(1, IsRequired=false, Name="myQuizOkNum", DataFormat=DataFormat.TwosComplement)]
		public int myQuizOkNum
		{
			// Reading an absent field yields 0, the same as an explicit 0, so callers that must
			// tell the two apart have to check myQuizOkNumSpecified instead of the value.
			get
			{
				int? nullable = this._myQuizOkNum;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			// Any assignment, even of 0, marks the field as present.
			set
			{
				this._myQuizOkNum = new int?(value);
			}
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) keep this presence flag out of XML output and property
		/// grids, while serializers that follow the XSpecified convention still read it.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool myQuizOkNumSpecified
		{
			get
			{
				return this._myQuizOkNum.HasValue;
			}
			set
			{
				// The flag is true only when the requested presence differs from the current one,
				// so setting the same state twice leaves the stored value untouched.
				bool flag = value == !this._myQuizOkNum.HasValue;
				if (flag)
				{
					// Turning presence on stores what the getter returns, which on an absent field
					// is 0: on a fresh object, setting this to true makes the field present with
					// value 0; setting it to false drops any value back to null.
					this._myQuizOkNum = (value ? new int?(this.myQuizOkNum) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this private method by its name and writes tag 1 only when it returns
		/// true, so removing or renaming it changes what is written.
		/// </summary>
		private bool ShouldSerializemyQuizOkNum()
		{
			return this.myQuizOkNumSpecified;
		}
		/// <summary>
		/// Clearing goes through the Specified setter, which nulls the backing field; the getter
		/// then returns 0 again.
		/// </summary>
		private void ResetmyQuizOkNum()
		{
			this.myQuizOkNumSpecified = false;
		}
		/// <summary>
		/// Same presence pattern as tag 1; a negative value is legal for this int and, with the
		/// plain varint format, takes ten bytes on the wire.
		/// </summary>
		private int? _myToastCount;
		[ProtoMember(2, IsRequired=false, Name="myToastCount", DataFormat=DataFormat.TwosComplement)]
		public int myToastCount
		{
			get
			{
				int? nullable = this._myToastCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myToastCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myToastCountSpecified
		{
			get
			{
				return this._myToastCount.HasValue;
			}
			set
			{
				bool flag = value == !this._myToastCount.HasValue;
				if (flag)
				{
					this._myToastCount = (value ? new int?(this.myToastCount) : null);
				}
			}
		}
		private bool ShouldSerializemyToastCount()
		{
			return this.myToastCountSpecified;
		}
		private void ResetmyToastCount()
		{
			this.myToastCountSpecified = false;
		}
		/// <summary>
		/// Unsigned fields use the same pattern with 0u as the absent value; TwosComplement on a
		/// uint is the plain unsigned varint, so small values stay short.
		/// </summary>
		private uint? _myQuizTotalExp;
		[ProtoMember(3, IsRequired=false, Name="myQuizTotalExp", DataFormat=DataFormat.TwosComplement)]
		public uint myQuizTotalExp
		{
			get
			{
				uint? nullable = this._myQuizTotalExp;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myQuizTotalExp = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myQuizTotalExpSpecified
		{
			get
			{
				return this._myQuizTotalExp.HasValue;
			}
			set
			{
				bool flag = value == !this._myQuizTotalExp.HasValue;
				if (flag)
				{
					this._myQuizTotalExp = (value ? new uint?(this.myQuizTotalExp) : null);
				}
			}
		}
		private bool ShouldSerializemyQuizTotalExp()
		{
			return this.myQuizTotalExpSpecified;
		}
		private void ResetmyQuizTotalExp()
		{
			this.myQuizTotalExpSpecified = false;
		}
		private uint? _quizCount;
		[ProtoMember(4, IsRequired=false, Name="quizCount", DataFormat=DataFormat.TwosComplement)]
		public uint quizCount
		{
			get
			{
				uint? nullable = this._quizCount;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._quizCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool quizCountSpecified
		{
			get
			{
				return this._quizCount.HasValue;
			}
			set
			{
				bool flag = value == !this._quizCount.HasValue;
				if (flag)
				{
					this._quizCount = (value ? new uint?(this.quizCount) : null);
				}
			}
		}
		private bool ShouldSerializequizCount()
		{
			return this.quizCountSpecified;
		}
		private void ResetquizCount()
		{
			this.quizCountSpecified = false;
		}
		/// <summary>
		/// Tag 5 is a uint here, while CmdGuildPartyQuizNtf sends its quizId as an int under tag 1;
		/// copying between them needs an explicit conversion.
		/// </summary>
		private uint? _quizeId;
		[ProtoMember(5, IsRequired=false, Name="quizeId", DataFormat=DataFormat.TwosComplement)]
		public uint quizeId
		{
			get
			{
				uint? nullable = this._quizeId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._quizeId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool quizeIdSpecified
		{
			get
			{
				return this._quizeId.HasValue;
			}
			set
			{
				bool flag = value == !this._quizeId.HasValue;
				if (flag)
				{
					this._quizeId = (value ? new uint?(this.quizeId) : null);
				}
			}
		}
		private bool ShouldSerializequizeId()
		{
			return this.quizeIdSpecified;
		}
		private void ResetquizeId()
		{
			this.quizeIdSpecified = false;
		}
		private uint? _myQuizProgress;
		[ProtoMember(6, IsRequired=false, Name="myQuizProgress", DataFormat=DataFormat.TwosComplement)]
		public uint myQuizProgress
		{
			get
			{
				uint? nullable = this._myQuizProgress;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myQuizProgress = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myQuizProgressSpecified
		{
			get
			{
				return this._myQuizProgress.HasValue;
			}
			set
			{
				bool flag = value == !this._myQuizProgress.HasValue;
				if (flag)
				{
					this._myQuizProgress = (value ? new uint?(this.myQuizProgress) : null);
				}
			}
		}
		private bool ShouldSerializemyQuizProgress()
		{
			return this.myQuizProgressSpecified;
		}
		private void ResetmyQuizProgress()
		{
			this.myQuizProgressSpecified = false;
		}
		/// <summary>
		/// Unlike most fields here this one is signed, so negative answers round-trip but read as 0
		/// when absent.
		/// </summary>
		private int? _myLastQuizAnswer;
		[ProtoMember(7, IsRequired=false, Name="myLastQuizAnswer", DataFormat=DataFormat.TwosComplement)]
		public int myLastQuizAnswer
		{
			get
			{
				int? nullable = this._myLastQuizAnswer;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myLastQuizAnswer = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myLastQuizAnswerSpecified
		{
			get
			{
				return this._myLastQuizAnswer.HasValue;
			}
			set
			{
				bool flag = value == !this._myLastQuizAnswer.HasValue;
				if (flag)
				{
					this._myLastQuizAnswer = (value ? new int?(this.myLastQuizAnswer) : null);
				}
			}
		}
		private bool ShouldSerializemyLastQuizAnswer()
		{
			return this.myLastQuizAnswerSpecified;
		}
		private void ResetmyLastQuizAnswer()
		{
			this.myLastQuizAnswerSpecified = false;
		}
		/// <summary>
		/// Absent reads as false, so a false getter result alone does not show that the field was
		/// sent; check myLastQuizOkSpecified.
		/// </summary>
		private bool? _myLastQuizOk;
		[ProtoMember(8, IsRequired=false, Name="myLastQuizOk", DataFormat=DataFormat.Default)]
		public bool myLastQuizOk
		{
			get
			{
				bool? nullable = this._myLastQuizOk;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myLastQuizOk = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myLastQuizOkSpecified
		{
			get
			{
				return this._myLastQuizOk.HasValue;
			}
			set
			{
				bool flag = value == !this._myLastQuizOk.HasValue;
				if (flag)
				{
					this._myLastQuizOk = (value ? new bool?(this.myLastQuizOk) : null);
				}
			}
		}
		private bool ShouldSerializemyLastQuizOk()
		{
			return this.myLastQuizOkSpecified;
		}
		private void ResetmyLastQuizOk()
		{
			this.myLastQuizOkSpecified = false;
		}
		/// <summary>
		/// lastQuizeTime and remainQuizeTime carry raw uint values with no unit or conversion
		/// applied in this class.
		/// </summary>
		private uint? _lastQuizeTime;
		[ProtoMember(9, IsRequired=false, Name="lastQuizeTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastQuizeTime
		{
			get
			{
				uint? nullable = this._lastQuizeTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastQuizeTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastQuizeTimeSpecified
		{
			get
			{
				return this._lastQuizeTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastQuizeTime.HasValue;
				if (flag)
				{
					this._lastQuizeTime = (value ? new uint?(this.lastQuizeTime) : null);
				}
			}
		}
		private bool ShouldSerializelastQuizeTime()
		{
			return this.lastQuizeTimeSpecified;
		}
		private void ResetlastQuizeTime()
		{
			this.lastQuizeTimeSpecified = false;
		}
		private uint? _remainQuizeTime;
		[ProtoMember(10, IsRequired=false, Name="remainQuizeTime", DataFormat=DataFormat.TwosComplement)]
		public uint remainQuizeTime
		{
			get
			{
				uint? nullable = this._remainQuizeTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._remainQuizeTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool remainQuizeTimeSpecified
		{
			get
			{
				return this._remainQuizeTime.HasValue;
			}
			set
			{
				bool flag = value == !this._remainQuizeTime.HasValue;
				if (flag)
				{
					this._remainQuizeTime = (value ? new uint?(this.remainQuizeTime) : null);
				}
			}
		}
		private bool ShouldSerializeremainQuizeTime()
		{
			return this.remainQuizeTimeSpecified;
		}
		private void ResetremainQuizeTime()
		{
			this.remainQuizeTimeSpecified = false;
		}
		/// <summary>
		/// Reference field without a Specified flag: null is the absent state, so no
		/// ShouldSerialize/Reset pair is needed.
		/// </summary>
		private GuildPartyData _data;
		/// <summary>
		/// DefaultValue(null) lets protobuf-net skip the field when it is null; callers must check
		/// data for null after decoding a message that omitted it.
		/// </summary>
		[ProtoMember(11, IsRequired=false, Name="data", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GuildPartyData data
		{
			get
			{
				return this._data;
			}
			set
			{
				this._data = value;
			}
		}
		/// <summary>
		/// The list is created with the object and never replaced, so it is never null; decoding
		/// appends into this same instance.
		/// </summary>
		private readonly List<GuildPartyMember> _members = new List<GuildPartyMember>();
		/// <summary>
		/// As a repeated field, each element is written under tag 12 and an empty list writes
		/// nothing, so an empty list and an omitted field decode the same way.
		/// </summary>
		[ProtoMember(12, Name="members", DataFormat=DataFormat.Default)]
		public List<GuildPartyMember> members
		{
			get
			{
				return this._members;
			}
		}
		/// <summary>
		/// Lazily created holder for fields whose tags this class does not declare, so they survive
		/// decode and re-encode.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation for protobuf-net; with createIfMissing false it can
		/// return null when no unknown fields were seen.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries one GuildPartyMember under tag 1; a null member means nothing is written and the
	/// decoded message has a null member.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildPartyMemUpdateNtf")]
	public class CmdGuildPartyMemUpdateNtf : IExtensible
	{
		private GuildPartyMember _member;
		[ProtoMember(1, IsRequired=false, Name="member", DataFormat=DataFormat.Default), DefaultValue(null)]
		public GuildPartyMember member
		{
			get
			{
				return this._member;
			}
			set
			{
				this._member = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Single optional signed field; an unsent result reads as 0, so a request whose meaningful
	/// answer is 0 must still set it to be sent.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildPartyQuizAnswerReq")]
	public class CmdGuildPartyQuizAnswerReq : IExtensible
	{
		private int? _result;
		[ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
		public int result
		{
			get
			{
				int? nullable = this._result;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._result = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool resultSpecified
		{
			get
			{
				return this._result.HasValue;
			}
			set
			{
				// Presence toggle as in the other messages: true on an absent field stores 0,
				// false clears it.
				bool flag = value == !this._result.HasValue;
				if (flag)
				{
					this._result = (value ? new int?(this.result) : null);
				}
			}
		}
		private bool ShouldSerializeresult()
		{
			return this.resultSpecified;
		}
		private void Resetresult()
		{
			this.resultSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Shares several field names with CmdGuildPartyEnterNtf but numbers them differently
	/// (myQuizOkNum is tag 2 here, tag 1 there), so the two are not wire-compatible.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildPartyQuizAnswerRes")]
	public class CmdGuildPartyQuizAnswerRes : IExtensible
	{
		/// <summary>
		/// Absent and false are indistinguishable through isOk alone; isOkSpecified tells them
		/// apart.
		/// </summary>
		private bool? _isOk;
		[ProtoMember(1, IsRequired=false, Name="isOk", DataFormat=DataFormat.Default)]
		public bool isOk
		{
			get
			{
				bool? nullable = this._isOk;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._isOk = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool isOkSpecified
		{
			get
			{
				return this._isOk.HasValue;
			}
			set
			{
				bool flag = value == !this._isOk.HasValue;
				if (flag)
				{
					this._isOk = (value ? new bool?(this.isOk) : null);
				}
			}
		}
		private bool ShouldSerializeisOk()
		{
			return this.isOkSpecified;
		}
		private void ResetisOk()
		{
			this.isOkSpecified = false;
		}
		/// <summary>
		/// Each field here is independent: setting one never changes the presence or value of
		/// another.
		/// </summary>
		private int? _myQuizOkNum;
		[ProtoMember(2, IsRequired=false, Name="myQuizOkNum", DataFormat=DataFormat.TwosComplement)]
		public int myQuizOkNum
		{
			get
			{
				int? nullable = this._myQuizOkNum;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myQuizOkNum = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myQuizOkNumSpecified
		{
			get
			{
				return this._myQuizOkNum.HasValue;
			}
			set
			{
				bool flag = value == !this._myQuizOkNum.HasValue;
				if (flag)
				{
					this._myQuizOkNum = (value ? new int?(this.myQuizOkNum) : null);
				}
			}
		}
		private bool ShouldSerializemyQuizOkNum()
		{
			return this.myQuizOkNumSpecified;
		}
		private void ResetmyQuizOkNum()
		{
			this.myQuizOkNumSpecified = false;
		}
		private uint? _myQuizTotalExp;
		[ProtoMember(3, IsRequired=false, Name="myQuizTotalExp", DataFormat=DataFormat.TwosComplement)]
		public uint myQuizTotalExp
		{
			get
			{
				uint? nullable = this._myQuizTotalExp;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myQuizTotalExp = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myQuizTotalExpSpecified
		{
			get
			{
				return this._myQuizTotalExp.HasValue;
			}
			set
			{
				bool flag = value == !this._myQuizTotalExp.HasValue;
				if (flag)
				{
					this._myQuizTotalExp = (value ? new uint?(this.myQuizTotalExp) : null);
				}
			}
		}
		private bool ShouldSerializemyQuizTotalExp()
		{
			return this.myQuizTotalExpSpecified;
		}
		private void ResetmyQuizTotalExp()
		{
			this.myQuizTotalExpSpecified = false;
		}
		private uint? _myQuizProgress;
		[ProtoMember(4, IsRequired=false, Name="myQuizProgress", DataFormat=DataFormat.TwosComplement)]
		public uint myQuizProgress
		{
			get
			{
				uint? nullable = this._myQuizProgress;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myQuizProgress = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myQuizProgressSpecified
		{
			get
			{
				return this._myQuizProgress.HasValue;
			}
			set
			{
				bool flag = value == !this._myQuizProgress.HasValue;
				if (flag)
				{
					this._myQuizProgress = (value ? new uint?(this.myQuizProgress) : null);
				}
			}
		}
		private bool ShouldSerializemyQuizProgress()
		{
			return this.myQuizProgressSpecified;
		}
		private void ResetmyQuizProgress()
		{
			this.myQuizProgressSpecified = false;
		}
		/// <summary>
		/// Tag 5 here holds myLastQuizAnswer, whereas in CmdGuildPartyEnterNtf tag 5 is quizeId.
		/// </summary>
		private int? _myLastQuizAnswer;
		[ProtoMember(5, IsRequired=false, Name="myLastQuizAnswer", DataFormat=DataFormat.TwosComplement)]
		public int myLastQuizAnswer
		{
			get
			{
				int? nullable = this._myLastQuizAnswer;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._myLastQuizAnswer = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool myLastQuizAnswerSpecified
		{
			get
			{
				return this._myLastQuizAnswer.HasValue;
			}
			set
			{
				bool flag = value == !this._myLastQuizAnswer.HasValue;
				if (flag)
				{
					this._myLastQuizAnswer = (value ? new int?(this.myLastQuizAnswer) : null);
				}
			}
		}
		private bool ShouldSerializemyLastQuizAnswer()
		{
			return this.myLastQuizAnswerSpecified;
		}
		private void ResetmyLastQuizAnswer()
		{
			this.myLastQuizAnswerSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// One optional signed quizId; when absent the getter returns 0, which callers cannot tell from
	/// quiz 0 without quizIdSpecified.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildPartyQuizNtf")]
	public class CmdGuildPartyQuizNtf : IExtensible
	{
		private int? _quizId;
		[ProtoMember(1, IsRequired=false, Name="quizId", DataFormat=DataFormat.TwosComplement)]
		public int quizId
		{
			get
			{
				int? nullable = this._quizId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._quizId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool quizIdSpecified
		{
			get
			{
				return this._quizId.HasValue;
			}
			set
			{
				bool flag = value == !this._quizId.HasValue;
				if (flag)
				{
					this._quizId = (value ? new int?(this.quizId) : null);
				}
			}
		}
		private bool ShouldSerializequizId()
		{
			return this.quizIdSpecified;
		}
		private void ResetquizId()
		{
			this.quizIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// quizeCount here is a signed int, while CmdGuildPartyEnterNtf sends quizCount as a uint;
	/// values above int.MaxValue do not fit in this field.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdGuildPartyQuizeUpdateNtf")]
	public class CmdGuildPartyQuizeUpdateNtf : IExtensible
	{
		private int? _quizeCount;
		[ProtoMember(1, IsRequired=false, Name="quizeCount", DataFormat=DataFormat.TwosComplement)]
		public int quizeCount
		{
			get
			{
				int? nullable = this._quizeCount;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._quizeCount = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool quizeCountSpecified
		{
			get
			{
				return this._quizeCount.HasValue;
			}
			set
			{
				bool flag = value == !this._quizeCount.HasValue;
				if (flag)
				{
					this._quizeCount = (value ? new int?(this.quizeCount) : null);
				}
			}
		}
		private bool ShouldSerializequizeCount()
		{
			return this.quizeCountSpecified;
		}
		private void ResetquizeCount()
		{
			this.quizeCountSpecified = false;
		}
		/// <summary>
		/// Same raw uint time fields as the enter notification, but under tags 2 and 3 instead of 9
		/// and 10.
		/// </summary>
		private uint? _lastQuizeTime;
		[ProtoMember(2, IsRequired=false, Name="lastQuizeTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastQuizeTime
		{
			get
			{
				uint? nullable = this._lastQuizeTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastQuizeTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastQuizeTimeSpecified
		{
			get
			{
				return this._lastQuizeTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastQuizeTime.HasValue;
				if (flag)
				{
					this._lastQuizeTime = (value ? new uint?(this.lastQuizeTime) : null);
				}
			}
		}
		private bool ShouldSerializelastQuizeTime()
		{
			return this.lastQuizeTimeSpecified;
		}
		private void ResetlastQuizeTime()
		{
			this.lastQuizeTimeSpecified = false;
		}
		private uint? _remainQuizeTime;
		[ProtoMember(3, IsRequired=false, Name="remainQuizeTime", DataFormat=DataFormat.TwosComplement)]
		public uint remainQuizeTime
		{
			get
			{
				uint? nullable = this._remainQuizeTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._remainQuizeTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool remainQuizeTimeSpecified
		{
			get
			{
				return this._remainQuizeTime.HasValue;
			}
			set
			{
				bool flag = value == !this._remainQuizeTime.HasValue;
				if (flag)
				{
					this._remainQuizeTime = (value ? new uint?(this.remainQuizeTime) : null);
				}
			}
		}
		private bool ShouldSerializeremainQuizeTime()
		{
			return this.remainQuizeTimeSpecified;
		}
		private void ResetremainQuizeTime()
		{
			this.remainQuizeTimeSpecified = false;
		}
		/// <summary>
		/// As in the other messages, unknown tags are kept here rather than dropped.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
