/*
 * Destroys the effect object after destroyTime seconds, when it is disabled, or when a level
 * loads. On destruction it fires the move controller's hit callback with its ntf and removes the
 * object from the particle controller's particleObjs list.
 */
using UnityEngine;

public class MiracleEffectDestroyTime : MonoBehaviour {
	public float destroyTime;
	private MiracleParticleMoveController moveController;
	private MiracleParticleController particleController;

	void Start () 
	{
		moveController = gameObject.GetComponent<MiracleParticleMoveController>();

		// Scheduled in Start, so the timer counts from the first frame the component is enabled.
		UnityEngine.Object.Destroy(gameObject, destroyTime);
	}
	
	void OnDisable()
	{
		Object.Destroy (gameObject);
	}

	public void SetParticleController(MiracleParticleController controller)
	{
		particleController = controller;
	}

	void OnDestroy()
	{
		if(moveController != null && moveController.effectHitCallBack != null)
		{
			moveController.effectHitCallBack(moveController.ntf);
			// The callback is cleared after firing, so it cannot run a second time.
			moveController.effectHitCallBack =null;
		}
		if(particleController != null)
		{
			particleController.particleObjs.Remove(gameObject);
		}
	}

	void OnLevelWasLoaded()
	{
		Object.Destroy (gameObject);
	}
}
