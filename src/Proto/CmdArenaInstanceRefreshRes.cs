/*
 * Reply contract whose one field is a repeated list of ArenaRole messages at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceRefreshRes")]
    public class CmdArenaInstanceRefreshRes : IExtensible
    {
        /// <summary>
        /// Created with the object and never replaced, so roleList is never null. Decoding appends
        /// each tag 1 entry to this list, and an empty list writes nothing for that tag.
        /// </summary>
        private readonly List<ArenaRole> _roleList = new List<ArenaRole>();

        [ProtoMember(1, Name="roleList", DataFormat=DataFormat.Default)]
        public List<ArenaRole> roleList
        {
            get
            {
                return this._roleList;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
