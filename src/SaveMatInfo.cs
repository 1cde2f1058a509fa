/*
 * Protobuf-serializable material record holding a name, a shader name and properties keyed by
 * string; each kv has a required type byte and optional vector list, float or texture-name values.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class SaveMatInfo
{
    [ProtoMember(1)]
    public string name;
    [ProtoMember(2)]
    public string shaderName;
    [ProtoMember(3)]
    public Dictionary<string, kv> provalue = new Dictionary<string, kv>();

    [ProtoContract]
    public class kv
    {
        [ProtoMember(1, IsRequired = true)]
        public byte valueType;
        [ProtoMember(2, IsRequired = false)]
        public List<float> valueVector4;
        [ProtoMember(3, IsRequired = false)]
        public float valueFloat;
        [ProtoMember(4, IsRequired = false)]
        public string valueTexture;
    }

}
