/*
 * Names a material and shader and maps int keys to byte-tagged untyped property values.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatInfo 
{
    public string name;
    public string shaderName;
    public Dictionary<int, kv> provalue = new Dictionary<int, kv>();

    public class kv
    {
        public byte k;
        public object v;
    }
}
