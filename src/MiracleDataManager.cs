using UnityEngine;

/// <summary>
/// Loads the player model parts by asset path: a new instance of the asset each call.
/// </summary>
public class MiracleDataManager : Singleton<MiracleDataManager>
{
	/// <summary>
	/// 加载装备部件
	/// </summary>
	public GameObject LoadEquipment(string path)
	{
		return Object.Instantiate(Resources.Load<GameObject>(path)) as GameObject;
	}

	/// <summary>
	/// 加载武器拖尾
	/// </summary>
	public GameObject LoadTrail(string path)
	{
		return Object.Instantiate(Resources.Load<GameObject>(path)) as GameObject;
	}
}
