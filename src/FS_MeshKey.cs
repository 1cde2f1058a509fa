/*
 * Serves as a key that pairs a material with a static flag, and two keys are equal only when both
 * match.
 */
using UnityEngine;

public class FS_MeshKey
{
    public bool isStatic;
    public Material mat;
    private int hashCode;

    public FS_MeshKey(Material m, bool s)
    {
        this.isStatic = s;
        this.mat = m;
        // The hash is fixed at construction, and a null material throws here.
        this.hashCode = isStatic.GetHashCode() ^ this.mat.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        var p = obj as FS_MeshKey;
        if (p == null)
        {
            return false;
        }
        return isStatic == p.isStatic && mat == p.mat;
    }

    public bool Equals(FS_MeshKey p)
    {
        if (p == null)
        {
            return false;
        }

        return isStatic == p.isStatic && mat == p.mat;
    }

    public override int GetHashCode()
    {
        return hashCode;
    }
}
