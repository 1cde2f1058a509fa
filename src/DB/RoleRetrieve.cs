/*
 * Combines an optional refresh time, a list of RetrieveData entries and an optional role level
 * into one protobuf-net message. The two scalars use the nullable-plus-Specified pattern, so an
 * absent value and 0 differ on the wire. The retrieves list is fixed at construction and changed
 * in place.
 */
using System;
using System . Collections . Generic ;
using ProtoBuf ;
using System . ComponentModel ;
using System . IO ;
using System . Text ;

namespace DB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleRetrieve")]
    public  class RoleRetrieve : global::ProtoBuf.IExtensible
    {
        public RoleRetrieve() {}
        
        /// <summary>
        /// Null until assigned. A read without tag 1 leaves it null, and the getter then returns 0.
        /// </summary>
        private uint? _lastRefreshTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastRefreshTime
        {
            get { return _lastRefreshTime ?? default(uint); }
            set { _lastRefreshTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastRefreshTimeSpecified
        {
            get { return _lastRefreshTime != null; }
            // Example: unset, setting true stores 0 and marks it for writing. Setting false nulls
            // it again. Repeating the current state does nothing.
            set { if (value == (_lastRefreshTime == null)) _lastRefreshTime = value ? this.lastRefreshTime : (uint?)null; }
        }
        private bool ShouldSerializelastRefreshTime() { return lastRefreshTimeSpecified; }
        private void ResetlastRefreshTime() { lastRefreshTimeSpecified = false; }
        
        /// <summary>
        /// The list is never replaced. Reading into an existing instance appends entries, and
        /// nothing stops two entries from sharing an infoId.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RetrieveData> _retrieves = new global::System.Collections.Generic.List<RetrieveData>();
        [global::ProtoBuf.ProtoMember(2, Name=@"retrieves", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RetrieveData> retrieves
        {
            get { return _retrieves; }
        }
        
        private uint? _rolelevel;
        /// <summary>
        /// Tag 3 comes after the list's tag 2. Numbers, not declaration order, decide how stored
        /// data is matched to fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rolelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rolelevel
        {
            get { return _rolelevel ?? default(uint); }
            set { _rolelevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rolelevelSpecified
        {
            get { return _rolelevel != null; }
            set { if (value == (_rolelevel == null)) _rolelevel = value ? this.rolelevel : (uint?)null; }
        }
        private bool ShouldSerializerolelevel() { return rolelevelSpecified; }
        private void Resetrolelevel() { rolelevelSpecified = false; }
        
        /// <summary>
        /// Keeps fields with undeclared tags so they are written back out. The store is created
        /// only on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
