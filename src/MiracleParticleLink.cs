/*
 * Stretches and aims this effect each frame so it spans from StartTrans to TargetTrans, scaling
 * local z to their world distance and resizing the particle length and a child's noise material to
 * match; disabling clears both ends and restores unit scale.
 */
using UnityEngine;

/// <summary>
//------------------------------------------
///
///	粒子节点连接脚本
///
//------------------------------------------
/// </summary>
public class MiracleParticleLink : MonoBehaviour {

	 public Transform StartTrans;
	 public Transform TargetTrans;

	ParticleSystemRenderer Renderer;
    Transform shandian3Trans;
    Material material;
    float dividend;

	// Use this for initialization
	void Awake () {  
		Renderer = transform.GetComponentInChildren<ParticleSystemRenderer>();
		shandian3Trans = transform.FindChild("shandian3");
        if(shandian3Trans != null)
        {
            // sharedMaterial is the asset shared by every renderer using it, so the _NoiseScale
            // writes here reach all of them.
            material = shandian3Trans.renderer.sharedMaterial;
            dividend = shandian3Trans.localScale.z / material.GetFloat("_NoiseScale");
            material.SetFloat("_NoiseScale", transform.localScale.z / 40);
        }
	}
	

	// Update is called once per frame
	void Update () {
        if (StartTrans !=null && TargetTrans !=null)
        { 
            float distance = Vector3.Distance(StartTrans.position,TargetTrans.position);
            transform.localScale = new Vector3(1,1,distance);
            transform.localPosition = StartTrans.localPosition;
            transform.LookAt(TargetTrans); 

			if(Renderer !=null)
			{
				// Particle length grows with the gap, e.g. a distance of 2 gives lengthScale 24.
				Renderer.lengthScale = 12*distance;
			}
            if (shandian3Trans != null && material != null && distance > 0)
            { 
                
                // Noise scale tracks distance over 40, e.g. 20 units gives 0.5; the distance > 0
                // check skips coincident ends.
                material.SetFloat("_NoiseScale", distance / 40); 
            }
        }
	}

	void OnDisable()
    {
        StartTrans = null;
        TargetTrans = null;
        transform.localScale = new Vector3(1, 1, 1);
        if (material != null)
        {
            // Scale z was just reset to 1, so this writes 0.025.
            material.SetFloat("_NoiseScale", transform.localScale.z / 40); 
        }
	}
}
