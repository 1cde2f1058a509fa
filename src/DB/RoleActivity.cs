/*
 * Groups a role's activity state into one protobuf-net message: a repeated ActivityInstance list
 * under tag 1 and a repeated ActivityInstanceDayTimes list under tag 2. Both lists are readonly
 * and created up front, so they are never null and deserialization appends into them. Undeclared
 * tags go to the extension object.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name="RoleActivity")]
    public class RoleActivity : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<ActivityInstance> _activity = new List<ActivityInstance>();
        private readonly List<ActivityInstanceDayTimes> _dayTimes = new List<ActivityInstanceDayTimes>();

        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="activity", DataFormat=DataFormat.Default)]
        public List<ActivityInstance> activity
        {
            get
            {
                return this._activity;
            }
        }

        [ProtoMember(2, Name="dayTimes", DataFormat=DataFormat.Default)]
        public List<ActivityInstanceDayTimes> dayTimes
        {
            get
            {
                return this._dayTimes;
            }
        }
    }
}
