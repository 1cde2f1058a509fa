/*
 * On destruction, unloads the asset bundle tied to this object through RemoveLoadAssetBundle. It
 * uses the explicit path when one is set; otherwise it uses the name of the SystemEffectInfo whose
 * id is this GameObject's name.
 */
using UnityEngine;

public class MiracleDestroyUnLoadBundle : MonoBehaviour {

	public string path;
	public MiracleEnumType.TargetType type;
	
	void OnDestroy()
	{
		if(string.IsNullOrEmpty(path))
		{
			// int.Parse throws FormatException when the object's name is not an integer; an
			// unknown id returns without unloading.
			SystemEffectInfo info=InfoMgr<SystemEffectInfo>.Instance.GetInfo(int.Parse(gameObject.name));
			if(info==null){
				return;
			}
			if(type == MiracleEnumType.TargetType.FX)
			{
				MiracleResourceManager.Instance.RemoveLoadAssetBundle(info.name, MiracleEnumType.TargetType.FX, true);
			}
			else
			{
				MiracleResourceManager.Instance.RemoveLoadAssetBundle(info.name, type, true);
			}
			
		}
		else
		{
			if(type == MiracleEnumType.TargetType.FX)
			{
				MiracleResourceManager.Instance.RemoveLoadAssetBundle(path , MiracleEnumType.TargetType.FX, true);
			}
			else
			{
				MiracleResourceManager.Instance.RemoveLoadAssetBundle(path, type, true);
			}
		}
	}
	
}
