/*
 * Holds a string key and its list of strings for protobuf-net, under member tags 1 and 2.
 */
using System;
using System.Collections.Generic;

[Serializable]
[ProtoBuf.ProtoContract]
public class DependenceInfo
{
    [ProtoBuf.ProtoMember(1)]
    public string key;
    [ProtoBuf.ProtoMember(2)]
    public List<string> val = new List<string>();
}
