/*
 * Answers with a list of MercenaryData entries, each written as a length-delimited nested message
 * under field 1.
 */
using Proto;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdTeamInstanceMercenaryDataRes")]
    public class CmdTeamInstanceMercenaryDataRes : IExtensible
    {
        public CmdTeamInstanceMercenaryDataRes() { }
        
        /// <summary>
        /// Fixed list with no setter, never null: reading appends decoded entries to it, and an
        /// empty list writes nothing to the wire.
        /// </summary>
        private readonly List<MercenaryData> _mercenary = new List<MercenaryData>();
        [ProtoMember(1, Name = @"mercenary", DataFormat = DataFormat.Default)]
        public List<MercenaryData> mercenary
        {
          get { return _mercenary; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
