/*
 * Destroys renderer materials when this object is destroyed. With no child named model, every
 * material of every MeshRenderer and SkinnedMeshRenderer below it is destroyed, including inactive
 * ones. With a model child, only one MeshRenderer material under it goes: the first active one, or
 * failing that the first found with inactive ones included. Skinned renderers under model are left
 * alone.
 */
using UnityEngine;

public class MiracleUIEquipRemoveMat : MonoBehaviour
{
    public void OnDestroy()
    {
        Transform model = transform.FindChild("model");
        if (null == model)
        {
            MeshRenderer[] meshRender = gameObject.GetComponentsInChildren<MeshRenderer>(true);
            for (int i = 0; i < meshRender.Length; i++)
            {
                if (meshRender[i] != null && meshRender[i].materials.Length > 0)
                    for (int j = 0; j < meshRender[i].materials.Length; j++)
                        GameObject.Destroy(meshRender[i].materials[j]);
            }

            SkinnedMeshRenderer[] skinMeshRender = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < skinMeshRender.Length; i++)
            {
                if (skinMeshRender[i] != null && skinMeshRender[i].materials.Length > 0)
                    for (int j = 0; j < skinMeshRender[i].materials.Length; j++)
                        GameObject.Destroy(skinMeshRender[i].materials[j]);
            }
        }
        else
        {
            // GetComponentInChildren without an argument skips inactive objects, hence the
            // fallback search with true.
            MeshRenderer meshRender = model.GetComponentInChildren<MeshRenderer>();
            Material mat = null;
            if (null == meshRender)
            {
                MeshRenderer[] meshrenderer = model.GetComponentsInChildren<MeshRenderer>(true);
                if (meshrenderer.Length > 0)
                {
                    mat = meshrenderer[0].material;
                    Destroy(mat);
                    return;
                }
            }
            else
            {
                mat = meshRender.material;
                Destroy(mat);
            }
        }
    }

}
