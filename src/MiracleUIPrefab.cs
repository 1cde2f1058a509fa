/*
 * Protobuf contract holding a string-keyed dictionary of string lists as member 1.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;
using UnityEngine;


[ProtoBuf.ProtoContract]
public class MiracleUIPrefab
{
    [ProtoBuf.ProtoMember(1)]
    public Dictionary<string, List<string>> subScripts = new Dictionary<string, List<string>>();
}
