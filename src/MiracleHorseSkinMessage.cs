/*
 * Tracks the hero's horse skins on the client. Activation works by sending a use request for a
 * matching backpack item, and equipping sends request 5032. Server results arrive through the Set,
 * Remove, Active and Equip methods, which keep a per-skin deadline map and the earliest expiring
 * skin, then publish a refresh event. A per-role, per-skin PlayerPrefs flag (absent/0, 1, 2) is
 * mirrored in a cache that ClearHorseSkins rebuilds; SaveFirstHorseSkinPrefs does nothing for
 * skins missing from that cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

/// <summary>
/// Client record of an owned skin; a DeadLine of 0 is ignored by the earliest-expiry scans.
/// </summary>
public class HorseSkinLocalInfo
{
	public int Id;
	public uint DeadLine;
}

public class MiracleHorseSkinMessage : Singleton<MiracleHorseSkinMessage>
{
	/// <summary>
	/// Earliest nonzero deadline among owned skins; UInt32.MaxValue means none is pending.
	/// </summary>
	private uint _nextOverTime;

	public int NextOverId;

	/// <summary>
	/// Set by SaveFirstHorseSkinPrefs when a skin's flag first becomes 1, and reset to 0 by
	/// ActivedFirstHorseSkinPrefs.
	/// </summary>
	public int PushSkinId;

	private Dictionary<int, HorseSkinLocalInfo> _horseSkinInfoDic = new Dictionary<int, HorseSkinLocalInfo>();

	/// <summary>
	/// Mirrors the PlayerPrefs flag per skin id: 0 when no key exists, 1 once first gained, 2 after
	/// ActivedFirstHorseSkinPrefs.
	/// </summary>
	private Dictionary<int, int> _horsePrefsCache = new Dictionary<int, int>();

	public void SendCmdHorseSkinActivateReq(HorseSkinInfo skinInfo)
	{
		if (skinInfo == null) 
		{
			return;
		}
		
		int[] itemIds = GetItemsBySkinInfo(skinInfo);
		if (itemIds == null) 
		{
			return;
		}
		
		int tempId = 0;
		// Walks the ids in activeParms order and sends a single use request for the first one
		// found in the backpack, then returns; if none is held, nothing is sent.
		for (int i = 0; i < itemIds.Length; i++) 
		{
			tempId = itemIds[i];
			if (tempId > 0) 
			{
				MiracleItemInfo itemInfo = null;
				List<MiracleItemInfo> items = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemsListByID(tempId);
				if (items != null && items.Count > 0) 
				{
					itemInfo = items[0];
					if (itemInfo == null)
					{
						return;
					}
					SendItemUseReq(itemInfo);
					return;
				}
			}
		}

	}

	public void SendItemUseReq(MiracleItemInfo info)
	{
		CmdItemUseReq req = new CmdItemUseReq();
		req.pos = info.pos;
		req.itemId = info.itemId;
		req.count = 1;

		byte[] res = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(req);
		NetClient.Instance.SendData(res, true);
	}

	public void SendCmdHorseSkinEquipReq(int skinId)
	{
		CmdHorseSkinEquipReq req = new CmdHorseSkinEquipReq();
		req.skinId = skinId;
		byte[] res = BaseMessage.Instance.GetData<CmdHorseSkinEquipReq>(req, 5032);
		NetClient.Instance.SendData(res, true);
	}

	public void ClearHorseSkins()
	{
		if (_horseSkinInfoDic.Count > 0) 
		{
			_horseSkinInfoDic.Clear();
		}
		// Resets the sentinel so SetHorseSkinLocalInfo calls that follow rebuild the minimum from
		// scratch.
		_nextOverTime = UInt32.MaxValue;
		NextOverId = 0;

		// Reloads the flag cache for the current role, which SaveFirstHorseSkinPrefs needs in
		// order to write anything.
		CacheHorseSkinPrefs();
	}

	public void SetHorseSkinLocalInfo(int id, uint deadLine, bool isAdd = false)
	{
		HorseSkinLocalInfo horseSkinLocalInfo = null;
		// Handles both a missing key and a key mapped to null, so the deadline assignment below
		// always has an entry.
		if (!_horseSkinInfoDic.TryGetValue(id, out horseSkinLocalInfo)) 
		{
			horseSkinLocalInfo = new HorseSkinLocalInfo();
			horseSkinLocalInfo.Id = id;
			_horseSkinInfoDic.Add(id, horseSkinLocalInfo);
		}
		else if (horseSkinLocalInfo == null)
		{
			horseSkinLocalInfo = new HorseSkinLocalInfo();
			horseSkinLocalInfo.Id = id;
			_horseSkinInfoDic[id] = horseSkinLocalInfo;
		}

		horseSkinLocalInfo.DeadLine = deadLine;

		HorseSkinInfo skinInfo = InfoMgr<HorseSkinInfo>.Instance.InfoDic[id];
		if (skinInfo != null)
		{
			// Skins with an activeType other than 1 get their first-gain flag set; with isAdd, a
			// tip built from text 6856 and the skin name is shown.
			if (skinInfo.activeType != 1)
			{
				SaveFirstHorseSkinPrefs(id);
			}
			if (isAdd)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6856, Singleton<MiracleLanguageManager>.Instance.GetText(skinInfo.horseNameId)), true, false);
			}
		}

		// Only ever lowers the minimum: if the current value is 500 and deadLine is 300, it
		// becomes 300 with this id. A later, larger deadline for the same skin leaves it at 300
		// until SetNextOverTime rescans.
		if (deadLine > 0 && deadLine < _nextOverTime) 
		{
			_nextOverTime = deadLine;
			NextOverId = id;
		}
	}

	public void AddHorseSkinOver()
	{
		MiracleEventCenter.Instance.Publish<MiracleRefreshHorseSkinEvent>(null, new MiracleRefreshHorseSkinEvent());
	}

	public void RemoveHorseSkinLocalInfo(int id)
	{
		// Leaves _nextOverTime and NextOverId as they are; SetNextOverTime recomputes them from
		// the remaining entries.
		if (_horseSkinInfoDic.ContainsKey(id)) 
		{
			_horseSkinInfoDic.Remove(id);
		}
	}

	public void RemoveHorseSkinOver()
	{
		MiracleEventCenter.Instance.Publish<MiracleRefreshHorseSkinEvent>(null, new MiracleRefreshHorseSkinEvent());
	}

	public void ActiveHorseSkin(int id)
	{
		MiracleEventCenter.Instance.Publish<MiracleRefreshHorseSkinEvent>(null, new MiracleRefreshHorseSkinEvent());
	}

	public void EquipHorseSkin(int id)
	{
		Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId = id;
		MiracleEventCenter.Instance.Publish<MiracleRefreshHorseSkinEvent>(null, new MiracleRefreshHorseSkinEvent());
	}

	public HorseSkinLocalInfo GetHorseSkinLocalInfo(int id)
	{
		HorseSkinLocalInfo horseSkinLocalInfo = null;
		_horseSkinInfoDic.TryGetValue(id, out horseSkinLocalInfo);
		return horseSkinLocalInfo;
	}

	public bool UseHorseSkinTimeOver()
	{
		// True only when a deadline is pending and the server clock has reached it.
		return _nextOverTime < UInt32.MaxValue && _nextOverTime <= Singleton<MiracleTime>.Instance.CurServerTime;
	}

	/// <summary>
	/// Full rescan over all local entries, skipping DeadLine 0; returns to MaxValue and id 0 when
	/// the map is empty.
	/// </summary>
	public void SetNextOverTime()
	{
		_nextOverTime = UInt32.MaxValue;
		NextOverId = 0;
		foreach (HorseSkinLocalInfo info in _horseSkinInfoDic.Values) 
		{
			if (info.DeadLine > 0 && info.DeadLine < _nextOverTime) 
			{
				_nextOverTime = info.DeadLine;
				NextOverId = info.Id;
			}
		}
	}

	/// <summary>
	/// Type 0 matches every skin type. A skin counts if it is flagged 1, or if it has activeType 1,
	/// is not held locally and the hero holds any of its positive '#'-separated item ids.
	/// </summary>
	public bool IsHaveCanActiveHorseSkin(int type = 0)
	{
		Dictionary<int, HorseSkinInfo> dic = InfoMgr<HorseSkinInfo>.Instance.InfoDic;
		foreach (HorseSkinInfo info in dic.Values) 
		{
			if (info.channelId <= 0 || info.channelId == SDKController.Instance.ChannelID) 
			{
				if (type == 0 || type == info.skinType)
				{
					if (GetFirstHorseSkinPrefsCache(info.id) == 1)
					{
						return true;
					}
					
					if (Singleton<MiracleHorseSkinMessage>.Instance.GetHorseSkinLocalInfo(info.id) == null && info.activeType == 1)
					{
						string[] itemIds = info.activeParms.Split('#');
						if (itemIds.Length > 0)
						{
							for (int i = 0; i < itemIds.Length; i++)
							{
								int tempId = 0;
								if (Int32.TryParse(itemIds[i], out tempId) && tempId > 0)
								{
									if (Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(tempId) > 0)
									{
										return true;
									}
								}
							}
						}
					}
				}
			}
		}

		return false;
	}

	public void CacheHorseSkinPrefs()
	{
		if (_horsePrefsCache.Count > 0)
		{
			_horsePrefsCache.Clear();
		}

		Dictionary<int, HorseSkinInfo> dic = InfoMgr<HorseSkinInfo>.Instance.InfoDic;
		foreach (HorseSkinInfo info in dic.Values) 
		{
			// Skins without a PlayerPrefs key are cached as 0.
			if (!_horsePrefsCache.ContainsKey(info.id))
			{
				_horsePrefsCache.Add(info.id, GetFirstHorseSkinPrefs(info.id));
			}
		}
	}

	public int GetFirstHorseSkinPrefsCache(int skinId)
	{
		if (!_horsePrefsCache.ContainsKey(skinId))
		{
			return 0;
		}
		return _horsePrefsCache[skinId];
	}

	public void SaveFirstHorseSkinPrefs(int skinId)
	{
		// An existing key means the flag is already 1 or 2, so it is never lowered back to 1.
		if (!_horsePrefsCache.ContainsKey(skinId))
		{
			return;
		}
		
		// The key joins role id, a literal and skin id; for example, role 1001 and skin 7 give
		// "1001FirstHorseSkin7".
		string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "FirstHorseSkin" + skinId.ToString();
		if (PlayerPrefs.HasKey(key))
		{
			return;
		}
		PlayerPrefs.SetInt(key, 1);
		_horsePrefsCache[skinId] = 1;
		PushSkinId = skinId;
	}

	public int GetFirstHorseSkinPrefs(int skinId)
	{
		string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "FirstHorseSkin" + skinId.ToString();
		if (!PlayerPrefs.HasKey(key))
		{
			return 0;
		}
		return PlayerPrefs.GetInt(key);
	}

	public void ActivedFirstHorseSkinPrefs(int type)
	{
		Dictionary<int, HorseSkinInfo> dic = InfoMgr<HorseSkinInfo>.Instance.InfoDic;
		foreach (HorseSkinInfo info in dic.Values) 
		{
			if (info.channelId <= 0 || info.channelId == SDKController.Instance.ChannelID) 
			{
				if (type == 0 || type == info.skinType)
				{
					if (info.activeType != 1)
					{
						string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "FirstHorseSkin" + info.id.ToString();
						// Only skins that already have a key move to 2; skins never flagged stay
						// keyless.
						if (PlayerPrefs.HasKey(key))
						{
							PlayerPrefs.SetInt(key, 2);
							_horsePrefsCache[info.id] = 2;
							PushSkinId = 0;
						}
					}
				}
			}
		}
	}

	public int[] GetItemsBySkinInfo(HorseSkinInfo skinInfo)
	{
		int[] itemIds = null;
		// Splits on '#'; entries that fail to parse or are not positive stay 0 at their index, so
		// "101#abc#0" gives {101, 0, 0}.
		string[] strIds = skinInfo.activeParms.Split('#');
		if (strIds.Length > 0)
		{
			itemIds = new int[strIds.Length];
			for (int i = 0; i < strIds.Length; i++)
			{
				int tempId = 0;
				if (Int32.TryParse(strIds[i], out tempId) && tempId > 0)
				{
					itemIds[i] = tempId;
				}
			}
		}

		return itemIds;
	}

	public int GetItemTableValidTime(HorseSkinInfo skinInfo)
	{
		// Stays -1 when no item yields a value. A failed TryParse writes 0, because the out
		// parameter is always assigned.
		int validTime = -1;
		if (skinInfo.activeType == 1)
		{
			int[] itemIds = GetItemsBySkinInfo(skinInfo);
			if (itemIds != null)
			{
				int tempvalid = 0;
				for (int i = 0; i < itemIds.Length; i++) 
				{
					int tempId = itemIds[i];
					if (tempId > 0 && InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(tempId))
					{
						// The second '#' field of the first held item wins, so "3#86400" gives
						// 86400. Before that, the first listed item that is not held supplies a
						// fallback, which tempvalid limits to that one item.
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(tempId) > 0)
						{
							ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(tempId);
							string itemStr = itemInfo.useParamStr;
							string[] strParams = itemStr.Split('#');
							if (strParams.Length <= 1) 
							{
								// A held item with fewer than two fields ends the scan and keeps
								// any fallback already read.
								break;
							}
							Int32.TryParse(strParams[1], out validTime);
							break;
						}
						else
						{
							if (tempvalid == 0)
							{
								ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(tempId);
								string itemStr = itemInfo.useParamStr;
								string[] strParams = itemStr.Split('#');
								if (strParams.Length > 1) 
								{
									Int32.TryParse(strParams[1], out validTime);
								}
							}
							tempvalid++;
						}
					}
				}
			}
		}
		else
		{
			validTime = skinInfo.validTime;
		}

		return validTime;
	}
}
