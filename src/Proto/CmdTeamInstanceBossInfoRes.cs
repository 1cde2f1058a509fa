/*
 * Answers with a list of TeamInstanceBossInfo entries, each written as a length-delimited nested
 * message under field 1.
 */
using Proto;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdTeamInstanceBossInfoRes")]
    public class CmdTeamInstanceBossInfoRes : IExtensible
    {
        public CmdTeamInstanceBossInfoRes() { }
        
        /// <summary>
        /// Never null and has no setter: the deserializer appends decoded entries to this list, and
        /// an empty list writes nothing.
        /// </summary>
        private readonly List<TeamInstanceBossInfo> _infos = new List<TeamInstanceBossInfo>();
        [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
        public List<TeamInstanceBossInfo> infos
        {
          get { return _infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
