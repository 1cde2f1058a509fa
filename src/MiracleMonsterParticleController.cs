/*
 * Loads the death and born effect prefabs named in a monster's MonsterInfo through
 * MiracleResourceManager. Each instance is parented under modelTrans with a zeroed local
 * transform. The death effect waits deadEffectDelayTime in a coroutine, while the born effect
 * spawns as soon as it loads. OnDisable cancels waiting coroutines and destroys the last instance
 * of each effect.
 */
using UnityEngine;
using System.Collections;
public class MiracleMonsterParticleController : MiracleParticleController
{
    GameObject deadEffectObj;
    GameObject bornEffectObj;
    public void PlayDeadEffect(int monsterId)
    {
		MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
		if (info == null) {
			return;
		}
		string assetName = info.deadEffect;
        // 死亡特效资源名 读配置表
		if (string.IsNullOrEmpty(assetName)) {
			return;
		}
		// The delay is configured in milliseconds, so 1500 becomes 1.5 seconds.
		float delayTime = info.deadEffectDelayTime*0.001f;
		Object particle = null;
        
		MiracleResourceManager.Instance.LoadAssetBundle(assetName
			, MiracleEnumType.TargetType.FX
			, typeof(GameObject)
			, (asset) =>
		  {
				particle = asset;
				// Unity cannot start coroutines on an inactive object, so a load that finishes
				// while the object is hidden spawns no death effect.
				if(gameObject.activeSelf){
					StartCoroutine(AddDeadEffect(delayTime, particle));
				}
			}
		);
	}

	IEnumerator AddDeadEffect(float waitTime, Object particle)
    {
		yield return new WaitForSeconds(waitTime);
		GameObject ga = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
		Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(ga);
		deadEffectObj = ga;
		ga.transform.parent = this.modelTrans;
		ga.transform.localPosition = Vector3.zero;
		ga.transform.localEulerAngles = Vector3.zero;
		ga.transform.localScale = Vector3.one;
	}
	public void PlayBornEffect(int monsterId)
	{
		MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterId);
		if (info == null) {
			return;
		}
		string assetName = info.bornEffect;
		if (string.IsNullOrEmpty(assetName)) {
			return;
		}
		Object particle = null;
		MiracleResourceManager.Instance.LoadAssetBundle(assetName, MiracleEnumType.TargetType.FX, typeof(GameObject), 
			(asset) => {
				particle = asset;
				GameObject ga = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
				Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(ga);
				// The born effect is kept in its own field, so OnDisable destroys it too.
				bornEffectObj = ga;
				ga.transform.parent = this.modelTrans;
				ga.transform.localPosition = Vector3.zero;
				ga.transform.localEulerAngles = Vector3.zero;
				ga.transform.localScale = Vector3.one;
			}
		);
	}
	/// <summary>
	/// Stopping coroutines first drops death effects that are still waiting, so none of them spawns
	/// after the destroy.
	/// </summary>
	void OnDisable(){
		StopAllCoroutines ();
		if (deadEffectObj != null) {
			Destroy(deadEffectObj);
		}
		if (bornEffectObj != null) {
			Destroy(bornEffectObj);
		}
	}
}
