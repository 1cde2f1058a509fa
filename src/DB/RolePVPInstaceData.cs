/*
 * Groups PVP instance records and per-day count entries into one protobuf-net message with two
 * repeated fields. Both lists are created with the object and have no setters, so callers fill
 * them in place. An empty list writes nothing.
 */
using System;
using System . Collections . Generic ;
using ProtoBuf ;
using System . ComponentModel ;
using System . IO ;
using System . Text ;

namespace DB
{
    /// <summary>
    /// 副本副本信息
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RolePVPInstaceData")]
    public  class RolePVPInstaceData : global::ProtoBuf.IExtensible
    {
        public RolePVPInstaceData() {}
        
        /// <summary>
        /// Each element is written as a tag-1 nested message. The list keeps insertion order and
        /// does not stop two entries from sharing the same insInfoId.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RolePVPInstance> _pvpInsList = new global::System.Collections.Generic.List<RolePVPInstance>();
        /// <summary>
        /// pvp副本记录
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"pvpInsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RolePVPInstance> pvpInsList
        {
            get { return _pvpInsList; }
        }
        
        /// <summary>
        /// pvp副本每日次数
        /// </summary>
        private readonly global::System.Collections.Generic.List<RolePVPInstanceDayTimes> _dayTimes = new global::System.Collections.Generic.List<RolePVPInstanceDayTimes>();
        [global::ProtoBuf.ProtoMember(2, Name=@"dayTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RolePVPInstanceDayTimes> dayTimes
        {
            get { return _dayTimes; }
        }
        
        /// <summary>
        /// Keeps fields with undeclared tag numbers across a read-then-write. The store is created
        /// only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
