/*
 * Destroys the materials of the renderers under this object, inactive ones included, when the
 * object is destroyed.
 */
using System;
using UnityEngine;

public class MiracleRemoveMat : MonoBehaviour
{
    private void OnDestroy()
    {
        SkinnedMeshRenderer[] skinnedRenderers = base.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        MeshRenderer[] meshRenderers = base.GetComponentsInChildren<MeshRenderer>(true);
        // Every non-null material on a skinned renderer is destroyed.
        for (int i = 0; i < skinnedRenderers.Length; i++)
        {
            if (skinnedRenderers[i] != null)
            {
                for (int k = 0; k < skinnedRenderers[i].materials.Length; k++)
                {
                    Material material = skinnedRenderers[i].materials[k];
                    if (material != null)
                    {
                        UnityEngine.Object.Destroy(material);
                    }
                }
            }
        }
        for (int j = 0; j < meshRenderers.Length; j++)
        {
            if (meshRenderers[j] != null)
            {
                for (int m = 0; m < meshRenderers[j].materials.Length; m++)
                {
                    // A mesh renderer's material is destroyed only if it has a _Color or
                    // _TintColor property. The continue keeps a material that has both from being
                    // destroyed twice.
                    if (meshRenderers[j].materials[m] != null && meshRenderers[j].materials[m].HasProperty("_Color"))
                    {
                        UnityEngine.Object.Destroy(meshRenderers[j].materials[m]);
                        continue;
                    }
                    if (meshRenderers[j].materials[m] != null && meshRenderers[j].materials[m].HasProperty("_TintColor"))
                    {
                        UnityEngine.Object.Destroy(meshRenderers[j].materials[m]);
                    }
                }
            }
        }
    }
}
