/*
 * Overrides the render queue of every material under this GameObject's particle systems, mesh
 * renderers and skinned mesh renderers, and can put the old values back. SetQueue records each
 * original queue, keyed by the component's position in the GetComponentsInChildren result, before
 * overwriting it. ResetQueue walks the same lists in the same order to restore them, then drops
 * the records. Restoring relies on the child hierarchy keeping the same components in the same
 * order between the two calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetRenderQueue : MonoBehaviour
{
	public bool isParticle = true;

	/// <summary>
	/// This queue is applied on every enable, and SetQueue also stores its argument here.
	/// </summary>
	public int queue;

	/// <summary>
	/// Holds the original particle material queues, indexed like the ParticleSystem array.
	/// </summary>
	int[] parRenderQueues;

    /// <summary>
    /// The key is the MeshRenderer's index, and the value holds one original queue per material
    /// slot.
    /// </summary>
    Dictionary<int, int[]> meshRenderQueues;

    Dictionary<int, int[]> skinMeshRenderQueues;

	/// <summary>
	/// Reapplies the override each time the object is enabled, recording fresh originals.
	/// </summary>
	void OnEnable()
	{
			SetQueue(queue);
	}

	public void SetQueue(int queue)
	{
		this.queue = queue;
		var meshs = gameObject.GetComponentsInChildren<ParticleSystem>();
		if (meshs != null && meshs.Length > 0)
		{
			parRenderQueues = new int[meshs.Length];
			for (int i = 0; i < meshs.Length; i++)
			{
				var mesh = meshs[i];
				// Particles change sharedMaterial, so the new queue lands on the material asset
				// and reaches every renderer sharing it.
				if (mesh != null && mesh.renderer != null && mesh.renderer.sharedMaterial != null)
				{
					parRenderQueues[i] = mesh.renderer.sharedMaterial.renderQueue;
					mesh.renderer.sharedMaterial.renderQueue = queue;
				}
			}
		}

        var meshRendereds = gameObject.GetComponentsInChildren<MeshRenderer>();
        // Any earlier record is discarded, so a later ResetQueue restores the values seen at the
        // latest SetQueue, not the first.
        if (meshRenderQueues != null)
        {
            meshRenderQueues.Clear();
        }
        if (meshRendereds != null && meshRendereds.Length > 0)
        {
            meshRenderQueues = new Dictionary<int, int[]>();
            for (int i = 0; i < meshRendereds.Length; i++)
            {
                // Renderer.materials yields per-renderer material instances, so only this renderer
                // is affected; for example, two materials at 2000 and 3000 store {2000, 3000}
                // under index i, then both get queue.
                if (meshRendereds[i] != null && meshRendereds[i].materials.Length > 0)
                {
                    int[] rs = new int[meshRendereds[i].materials.Length];
                    meshRenderQueues.Add(i, rs);

                    for (int j = 0; j < meshRendereds[i].materials.Length; j++)
                    {
                        if (meshRendereds[i].materials[j] != null)
                        {
                            rs[j] = meshRendereds[i].materials[j].renderQueue;
                            meshRendereds[i].materials[j].renderQueue = queue;
                        }
                    }
                }
            }
        }

        var skinMeshs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();

        if (skinMeshRenderQueues != null)
        {
            skinMeshRenderQueues.Clear();
        }
        if (skinMeshs != null && skinMeshs.Length > 0)
        {
            skinMeshRenderQueues = new Dictionary<int, int[]>();
            for (int i = 0; i < skinMeshs.Length; i++)
            {
                if (skinMeshs[i] != null && skinMeshs[i].materials.Length > 0)
                {
                    int[] rs = new int[skinMeshs[i].materials.Length];
                    skinMeshRenderQueues.Add(i, rs);

                    for (int j = 0; j < skinMeshs[i].materials.Length; j++)
                    {
                        if (skinMeshs[i].materials[j] != null)
                        {
                            rs[j] = skinMeshs[i].materials[j].renderQueue;
                            skinMeshs[i].materials[j].renderQueue = queue;
                        }
                    }
                }
            }
        }
	}

	public void ResetQueue()
	{
		// Each section runs only if SetQueue recorded it.
		if (parRenderQueues != null)
		{
			var meshs = gameObject.GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < meshs.Length; i++)
			{
				var mesh = meshs[i];
				if (mesh != null && mesh.renderer != null && mesh.renderer.sharedMaterial != null)
				{
					mesh.renderer.sharedMaterial.renderQueue = parRenderQueues[i];
				}
			}
		}

		if (meshRenderQueues != null)
		{
			var meshs = gameObject.GetComponentsInChildren<MeshRenderer>();
			for (int i = 0; i < meshs.Length; i++)
			{
				if (meshs[i] != null && meshs[i].materials.Length > 0)
				{
					for (int j = 0; j < meshs[i].materials.Length; j++)
					{
						if (meshs[i].materials[j] != null)
						{
                            meshs[i].materials[j].renderQueue = meshRenderQueues[i][j];
						}
					}
				}
			}
		}


        if (skinMeshRenderQueues != null)
        {
            var meshs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < meshs.Length; i++)
            {
                if (meshs[i] != null && meshs[i].materials.Length > 0)
                {
                    for (int j = 0; j < meshs[i].materials.Length; j++)
                    {
                        if (meshs[i].materials[j] != null)
                        {
                            meshs[i].materials[j].renderQueue = skinMeshRenderQueues[i][j];
                        }
                    }
                }
            }
        }


		// Clearing the records makes a repeated ResetQueue a no-op until SetQueue runs again.
		if (parRenderQueues != null)
		{
			parRenderQueues = null;
		}
 
        if (meshRenderQueues != null)
        {
            meshRenderQueues = null;
        }

        if (skinMeshRenderQueues != null)
        {
            skinMeshRenderQueues = null;
        }
	}
}
