using System;
using UnityEngine;

/// <summary>
/// Counts the equipment models MiracleCharacterCustomization.LoadEquip waits for, and runs its
/// action once, when the last one has loaded.
/// </summary>
public class NetHandler
{
	/// <summary>
	/// 全部加载完后执行一次
	/// </summary>
	public Action action;
	public MiracleCharacterCustomization customization;
	/// <summary>
	/// 要加载的个数
	/// </summary>
	public int needLoad;
	/// <summary>
	/// 已加载的个数
	/// </summary>
	public int load;

	/// <summary>
	/// 一件加载完成
	/// </summary>
	public void OnLoaded()
	{
		this.load++;
		// The customization may have been destroyed while the models were loading.
		if (this.customization == null)
		{
			return;
		}
		if (this.load >= this.needLoad && this.action != null)
		{
			Action temp = this.action;
			this.action = null;
			temp();
		}
	}
}

/// <summary>
/// The load callback of one equipment model of LoadEquip: tells its NetHandler that it is in.
/// </summary>
public class NetLoadMeshHandler
{
	public NetHandler netHandler;
	public EquipBaseInfo equip;

	public void loadCallBack(GameObject model)
	{
		this.netHandler.OnLoaded();
	}
}
