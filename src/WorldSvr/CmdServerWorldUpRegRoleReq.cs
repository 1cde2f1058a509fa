/*
 * Request made entirely of repeated fields: lists of chanelId, userId byte arrays, time values,
 * embedded RegRoleData and signed svrids. Each list is created once and has no setter, so callers
 * fill it with Add and deserialization appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldUpRegRoleReq")]
    public class CmdServerWorldUpRegRoleReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly List<uint> _chanelId = new List<uint>();
        [global::ProtoBuf.ProtoMember(1, Name = @"chanelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> chanelId
        {
            get { return _chanelId; }
        }

        /// <summary>
        /// Each byte array becomes its own field 2 entry. Nothing here ties the lengths of the five
        /// lists together, so code reading them side by side must check each count.
        /// </summary>
        private readonly List<byte[]> _userId = new List<byte[]>();
        [global::ProtoBuf.ProtoMember(2, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> userId
        {
            get { return _userId; }
        }

        private readonly List<uint> _time = new List<uint>();
        [global::ProtoBuf.ProtoMember(3, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> time
        {
            get { return _time; }
        }

        private readonly List<RegRoleData> _roles = new List<RegRoleData>();
        [global::ProtoBuf.ProtoMember(4, Name = @"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RegRoleData> roles
        {
            get { return _roles; }
        }

        /// <summary>
        /// svrids are signed with TwosComplement, so a negative id costs ten bytes on the wire,
        /// unlike the unsigned lists beside it.
        /// </summary>
        private readonly List<int> _svrids = new List<int>();
        [global::ProtoBuf.ProtoMember(5, Name = @"svrids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> svrids
        {
            get { return _svrids; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
