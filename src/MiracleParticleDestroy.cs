/*
 * Hands its GameObject back to an assigned MiracleParticleController whenever the object is
 * disabled, so the controller can reclaim it.
 */
using UnityEngine;

/// <summary>
//------------------------------------------
///
/// 销毁后返还到粒子管理池
///
//------------------------------------------
/// </summary>
public class MiracleParticleDestroy : MonoBehaviour
{

    public MiracleParticleController particleController = null;

    public void SetParticleController(MiracleParticleController controller)
    {
        particleController = controller;
    }

	/// <summary>
	/// Runs on every disable, including the one before destruction; with no controller set, nothing
	/// happens.
	/// </summary>
	void OnDisable() {

        if (particleController != null)
        {
            particleController.RemoveParticleGameObj(gameObject);  
        }

    }
}
