/*
 * Defines protobuf-net message contracts for joining, leaving and querying a match instance, for
 * the match result, and for medicine data with an empty first-aid request and response. Every
 * field is optional and sits in a nullable backing field. The public property reads 0 or false
 * when nothing is stored, the paired Specified property reports and toggles presence, and the
 * ShouldSerialize and Reset methods let protobuf-net leave absent fields out. Each class also
 * implements IExtensible, so fields it does not declare are held in a lazily created extension
 * object. Classes share no state and need no call order: an instance is filled through its
 * properties and read or written by protobuf-net.
 */
namespace Proto
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    /// <summary>
    /// Request carrying insType as field 1 and insInfoId as field 2. The numbers, not the property
    /// names, identify fields on the wire, so renumbering breaks any peer built against the current
    /// layout.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceJoinMatchReq")]
    public class CmdMatchInstanceJoinMatchReq : IExtensible
    {
        /// <summary>
        /// Null means the field was absent when read or was never set. A stored 0 is kept apart
        /// from null here even though the getter returns 0 for both.
        /// </summary>
        private int? _insType;
        private int? _insInfoId;
        
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative value such as -1 costs ten bytes
		/// while small positive values take one or two.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="insType", DataFormat=DataFormat.TwosComplement)]
		public int insType {
		  // Absent reads as 0; check insTypeSpecified to tell an unsent field from an explicit 0.
		  get { return this._insType 	?? 0; }
		  // Assigning any value, 0 included, marks the field present.
		  set { this._insType = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insTypeSpecified
		{
		  get { return this._insType != null; }
		  // Acts only when the requested state differs from the current one. With _insType null,
		  // setting true stores insType, which reads 0, so the field becomes a present 0. With
		  // _insType 7, setting true changes nothing and 7 is kept. Setting false clears it to
		  // null whatever it held.
		  set { if (value == (this._insType == null)) this._insType = value ? this.insType : (int?)null; }
		}
		/// <summary>
		/// protobuf-net finds this by its name before writing; returning false leaves field 1 out
		/// of the output.
		/// </summary>
		private bool ShouldSerializeinsType() { return insTypeSpecified; }
		/// <summary>
		/// Found by naming convention; it clears the field back to absent rather than setting it to
		/// 0.
		/// </summary>
		private void ResetinsType() { insTypeSpecified = false; }
		
		[ProtoMember(2, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId {
		  get { return this._insInfoId 	?? 0; }
		  set { this._insInfoId = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
		  get { return this._insInfoId != null; }
		  set { if (value == (this._insInfoId == null)) this._insInfoId = value ? this.insInfoId : (int?)null; }
		}
		private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
		private void ResetinsInfoId() { insInfoIdSpecified = false; }
    
        #region Implementation of IExtensible
         /// <summary>
         /// Explicit implementation keeps this off the class's public surface. The helper fills
         /// extensionObject through the ref when it is empty and createIfMissing is true.
         /// </summary>
         IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
             => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        /// <summary>
        /// Holds fields read from the wire that this class does not declare, so they can be written
        /// back out on the next serialize instead of being dropped.
        /// </summary>
        private IExtension extensionObject;
        #endregion
    }

    
    /// <summary>
    /// Response reuses the request's numbers 1 and 2 for insType and insInfoId and adds createTime
    /// as 3. A reader built for the request can therefore parse this message, and it keeps field 3
    /// in its extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceJoinMatchRes")]
    public class CmdMatchInstanceJoinMatchRes : IExtensible
    {
        private int? _insType;
        private int? _insInfoId;
        private uint? _createTime;
        
		[ProtoMember(1, IsRequired=false, Name="insType", DataFormat=DataFormat.TwosComplement)]
		public int insType {
		  get { return this._insType 	?? 0; }
		  set { this._insType = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insTypeSpecified
		{
		  get { return this._insType != null; }
		  set { if (value == (this._insType == null)) this._insType = value ? this.insType : (int?)null; }
		}
		private bool ShouldSerializeinsType() { return insTypeSpecified; }
		private void ResetinsType() { insTypeSpecified = false; }
		
		[ProtoMember(2, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId {
		  get { return this._insInfoId 	?? 0; }
		  set { this._insInfoId = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
		  get { return this._insInfoId != null; }
		  set { if (value == (this._insInfoId == null)) this._insInfoId = value ? this.insInfoId : (int?)null; }
		}
		private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
		private void ResetinsInfoId() { insInfoIdSpecified = false; }
		
		/// <summary>
		/// A uint with TwosComplement is a plain varint, so unlike the int fields no value needs
		/// ten bytes; 4294967295 takes five.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="createTime", DataFormat=DataFormat.TwosComplement)]
		public uint createTime {
		  // default(uint) is 0, so an unset createTime and a sent 0 read alike.
		  get { return this._createTime 	?? default(uint); }
		  set { this._createTime = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool createTimeSpecified
		{
		  get { return this._createTime != null; }
		  // Same presence toggle as the int fields; the uint? cast gives both branches of the
		  // conditional one type.
		  set { if (value == (this._createTime == null)) this._createTime = value ? this.createTime : (uint?)null; }
		}
		private bool ShouldSerializecreateTime() { return createTimeSpecified; }
		private void ResetcreateTime() { createTimeSpecified = false; }
    
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        private IExtension extensionObject;
        #endregion
    }

    
    /// <summary>
    /// Notification with only curRoleNum at field 1. An empty payload decodes to an instance whose
    /// curRoleNumSpecified is false and whose curRoleNum reads 0.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceAwaitInfoNtf")]
    public class CmdMatchInstanceAwaitInfoNtf : IExtensible
    {
        private uint? _curRoleNum;
        
		[ProtoMember(1, IsRequired=false, Name="curRoleNum", DataFormat=DataFormat.TwosComplement)]
		public uint curRoleNum {
		  get { return this._curRoleNum 	?? default(uint); }
		  set { this._curRoleNum = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool curRoleNumSpecified
		{
		  get { return this._curRoleNum != null; }
		  set { if (value == (this._curRoleNum == null)) this._curRoleNum = value ? this.curRoleNum : (uint?)null; }
		}
		private bool ShouldSerializecurRoleNum() { return curRoleNumSpecified; }
		private void ResetcurRoleNum() { curRoleNumSpecified = false; }
    
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        private IExtension extensionObject;
        #endregion
    }

    
    /// <summary>
    /// No declared fields. With no extension data held, an instance serializes to zero bytes, and
    /// any fields received end up only in extensionObject.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceLeaveMatchReq")]
    public class CmdMatchInstanceLeaveMatchReq : IExtensible
    {
        #region Implementation of IExtensible
         IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
             => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        private IExtension extensionObject;
        #endregion
    }

    
    /// <summary>
    /// Same empty shape as the leave request, so nothing in the bytes tells the two apart.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceLeaveMatchRes")]
    public class CmdMatchInstanceLeaveMatchRes : IExtensible
    {
        #region Implementation of IExtensible
         IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
             => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        private IExtension extensionObject;
        #endregion
    }

    
    /// <summary>
    /// Same fields and numbers as the join request, so bytes written from one deserialize cleanly
    /// into the other.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceMatchInfoReq")]
    public class CmdMatchInstanceMatchInfoReq : IExtensible
    {
        private int? _insType;
        private int? _insInfoId;
        
		[ProtoMember(1, IsRequired=false, Name="insType", DataFormat=DataFormat.TwosComplement)]
		public int insType {
		  get { return this._insType 	?? 0; }
		  set { this._insType = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insTypeSpecified
		{
		  get { return this._insType != null; }
		  set { if (value == (this._insType == null)) this._insType = value ? this.insType : (int?)null; }
		}
		private bool ShouldSerializeinsType() { return insTypeSpecified; }
		private void ResetinsType() { insTypeSpecified = false; }
		
		[ProtoMember(2, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId {
		  get { return this._insInfoId 	?? 0; }
		  set { this._insInfoId = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
		  get { return this._insInfoId != null; }
		  set { if (value == (this._insInfoId == null)) this._insInfoId = value ? this.insInfoId : (int?)null; }
		}
		private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
		private void ResetinsInfoId() { insInfoIdSpecified = false; }
    
        #region Implementation of IExtensible
         IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
             => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        private IExtension extensionObject;
        #endregion
    }

    
    /// <summary>
    /// Info response adds curRoleNum at 3 on top of the shared fields 1 and 2.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceMatchInfoRes")]
    public class CmdMatchInstanceMatchInfoRes : IExtensible
    {
        private int? _insType;
        private int? _insInfoId;
        private uint? _curRoleNum;
        
		[ProtoMember(1, IsRequired=false, Name="insType", DataFormat=DataFormat.TwosComplement)]
		public int insType {
		  get { return this._insType 	?? 0; }
		  set { this._insType = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insTypeSpecified
		{
		  get { return this._insType != null; }
		  set { if (value == (this._insType == null)) this._insType = value ? this.insType : (int?)null; }
		}
		private bool ShouldSerializeinsType() { return insTypeSpecified; }
		private void ResetinsType() { insTypeSpecified = false; }
		
		[ProtoMember(2, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId {
		  get { return this._insInfoId 	?? 0; }
		  set { this._insInfoId = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
		  get { return this._insInfoId != null; }
		  set { if (value == (this._insInfoId == null)) this._insInfoId = value ? this.insInfoId : (int?)null; }
		}
		private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
		private void ResetinsInfoId() { insInfoIdSpecified = false; }
		
		[ProtoMember(3, IsRequired=false, Name="curRoleNum", DataFormat=DataFormat.TwosComplement)]
		public uint curRoleNum {
		  get { return this._curRoleNum 	?? default(uint); }
		  set { this._curRoleNum = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool curRoleNumSpecified
		{
		  get { return this._curRoleNum != null; }
		  set { if (value == (this._curRoleNum == null)) this._curRoleNum = value ? this.curRoleNum : (uint?)null; }
		}
		private bool ShouldSerializecurRoleNum() { return curRoleNumSpecified; }
		private void ResetcurRoleNum() { curRoleNumSpecified = false; }
    
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        private IExtension extensionObject;
        #endregion
    }

    
    /// <summary>
    /// Result notification uses 1 for result and 2 for lastMatch and moves insType and insInfoId to
    /// 3 and 4. Its bytes must not be read with the request or response types: a result at field 1
    /// would land in their insType.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMatchInstanceMatchResultNtf")]
    public class CmdMatchInstanceMatchResultNtf : IExtensible
    {
        private int? _result;
        /// <summary>
        /// bool? gives lastMatch the same three states as the int fields: absent, false or true.
        /// </summary>
        private bool? _lastMatch;
        private int? _insType;
        private int? _insInfoId;
        
		[ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
		public int result {
		  // Absent reads as 0, so a receiver cannot tell a missing result from a sent 0 without
		  // resultSpecified.
		  get { return this._result 	?? 0; }
		  set { this._result = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool resultSpecified
		{
		  get { return this._result != null; }
		  set { if (value == (this._result == null)) this._result = value ? this.result : (int?)null; }
		}
		private bool ShouldSerializeresult() { return resultSpecified; }
		private void Resetresult() { resultSpecified = false; }
		
		/// <summary>
		/// DataFormat.Default for a bool writes a varint 0 or 1.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="lastMatch", DataFormat=DataFormat.Default)]
		public bool lastMatch {
		  // Absent reads as false; lastMatchSpecified separates an unsent flag from an explicit
		  // false.
		  get { return this._lastMatch 	?? false; }
		  set { this._lastMatch = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool lastMatchSpecified
		{
		  get { return this._lastMatch != null; }
		  set { if (value == (this._lastMatch == null)) this._lastMatch = value ? this.lastMatch : (bool?)null; }
		}
		private bool ShouldSerializelastMatch() { return lastMatchSpecified; }
		private void ResetlastMatch() { lastMatchSpecified = false; }
		
		[ProtoMember(3, IsRequired=false, Name="insType", DataFormat=DataFormat.TwosComplement)]
		public int insType {
		  get { return this._insType 	?? 0; }
		  set { this._insType = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insTypeSpecified
		{
		  get { return this._insType != null; }
		  set { if (value == (this._insType == null)) this._insType = value ? this.insType : (int?)null; }
		}
		private bool ShouldSerializeinsType() { return insTypeSpecified; }
		private void ResetinsType() { insTypeSpecified = false; }
		
		[ProtoMember(4, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId {
		  get { return this._insInfoId 	?? 0; }
		  set { this._insInfoId = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
		  get { return this._insInfoId != null; }
		  set { if (value == (this._insInfoId == null)) this._insInfoId = value ? this.insInfoId : (int?)null; }
		}
		private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
		private void ResetinsInfoId() { insInfoIdSpecified = false; }
    
        #region Implementation of IExtensible
         IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
             => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        private IExtension extensionObject;
        #endregion
    }

    /// <summary>
    /// Medicine notification with five optional int fields numbered 1 to 5. It is written in
    /// expanded block form but follows the same nullable, Specified and ShouldSerialize pattern as
    /// the match messages.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMedicineDataNtf")]
    public class CmdMedicineDataNtf : IExtensible
    {
        private int? _hpPool;
        private int? _mpPool;
        private int? _firstAid;
        private int? _hpPer;
        private int? _mpPer;

		/// <summary>
		/// Field 1. A negative hpPool is legal for int and is written as a ten-byte varint.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "hpPool", DataFormat = DataFormat.TwosComplement)]
        public int hpPool
        {
            get
            {
                return this._hpPool ?? 0;
            }

            set
            {
                this._hpPool = value;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool hpPoolSpecified
        {
            get
            {
                return this._hpPool != null;
            }
            set
            {
                // Compares the wanted presence with the current absence. True while null stores
                // the read value 0, false while set clears the field, and any other call does
                // nothing.
                if (value == (this._hpPool == null))
                    this._hpPool = value ? this.hpPool : (int?)null;
            }
        }
        /// <summary>
        /// Private, so only reflection-based callers such as the serializer reach it by name.
        /// Renaming hpPool without renaming this method detaches the presence check from the
        /// property.
        /// </summary>
        private bool ShouldSerializehpPool()
        {
            return this.hpPoolSpecified;
        }

        /// <summary>
        /// Clears through the Specified setter rather than assigning null directly, so the presence
        /// rule lives in one place.
        /// </summary>
        private void ResethpPool()
        {
            this.hpPoolSpecified = false;
        }

		[ProtoMember(2, IsRequired = false, Name = "mpPool", DataFormat = DataFormat.TwosComplement)]
        public int mpPool
        {
            get
            {
                return this._mpPool ?? 0;
            }

            set
            {
                this._mpPool = value;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool mpPoolSpecified
        {
            get
            {
                return this._mpPool != null;
            }
            set
            {
                if (value == (this._mpPool == null))
                    this._mpPool = value ? this.mpPool : (int?)null;
            }
        }
        private bool ShouldSerializempPool()
        {
            return this.mpPoolSpecified;
        }

        private void ResetmpPool()
        {
            this.mpPoolSpecified = false;
        }

		/// <summary>
		/// Field 3. It is separate from the empty first-aid request and response below, which carry
		/// no value of their own.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "firstAid", DataFormat = DataFormat.TwosComplement)]
        public int firstAid
        {
            get
            {
                return this._firstAid ?? 0;
            }

            set
            {
                this._firstAid = value;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool firstAidSpecified
        {
            get
            {
                return this._firstAid != null;
            }
            set
            {
                if (value == (this._firstAid == null))
                    this._firstAid = value ? this.firstAid : (int?)null;
            }
        }
        private bool ShouldSerializefirstAid()
        {
            return this.firstAidSpecified;
        }

        private void ResetfirstAid()
        {
            this.firstAidSpecified = false;
        }

		/// <summary>
		/// Fields 4 and 5 follow the same pattern. Each can be present or absent on its own, so a
		/// message may carry any subset of the five.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "hpPer", DataFormat = DataFormat.TwosComplement)]
        public int hpPer
        {
            get
            {
                return this._hpPer ?? 0;
            }

            set
            {
                this._hpPer = value;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool hpPerSpecified
        {
            get
            {
                return this._hpPer != null;
            }
            set
            {
                if (value == (this._hpPer == null))
                    this._hpPer = value ? this.hpPer : (int?)null;
            }
        }
        private bool ShouldSerializehpPer()
        {
            return this.hpPerSpecified;
        }

        private void ResethpPer()
        {
            this.hpPerSpecified = false;
        }

		[ProtoMember(5, IsRequired = false, Name = "mpPer", DataFormat = DataFormat.TwosComplement)]
        public int mpPer
        {
            get
            {
                return this._mpPer ?? 0;
            }

            set
            {
                this._mpPer = value;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool mpPerSpecified
        {
            get
            {
                return this._mpPer != null;
            }
            set
            {
                if (value == (this._mpPer == null))
                    this._mpPer = value ? this.mpPer : (int?)null;
            }
        }
        private bool ShouldSerializempPer()
        {
            return this.mpPerSpecified;
        }

        private void ResetmpPer()
        {
            this.mpPerSpecified = false;
        }
        
        #region Implementation of IExtensible
        /// <summary>
        /// Block-bodied form of the same lazy extension lookup used by the match messages.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
        #endregion
    }

    /// <summary>
    /// Empty request whose payload is empty unless extension data was retained from an earlier
    /// read.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMedicineFirstAidReq")]
    public class CmdMedicineFirstAidReq : IExtensible
    {
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
        #endregion
    }

    /// <summary>
    /// Empty response to the request above. It carries no result value, only extension data when
    /// some was received.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdMedicineFirstAidRes")]
    public class CmdMedicineFirstAidRes : IExtensible
    {
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
        #endregion
    }
}
