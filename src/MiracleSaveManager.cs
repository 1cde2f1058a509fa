using System;
using System.Collections.Generic;
using System.IO;
using Proto;
using Logic;

/// <summary>
/// Each role's data is kept in savepath + prefix + roleID + ".bin". Saving an empty collection
/// deletes the file instead of writing an empty one.
/// </summary>
public class MiracleSaveManager : Singleton<MiracleSaveManager>
{
	/// <summary>
	/// Adds the flag the first time a type is seen and overwrites it after that.
	/// </summary>
	public void SetDirty(DirtyChangeType type, bool dirty = true)
	{
		if (this.m_Dirty.ContainsKey(type))
		{
			this.m_Dirty[type] = dirty;
		}
		else
		{
			this.m_Dirty.Add(type, dirty);
		}
	}

	public void ClearDirty(DirtyChangeType type)
	{
		if (this.m_Dirty.ContainsKey(type))
		{
			this.m_Dirty[type] = false;
		}
	}

	/// <summary>
	/// Writes only when the mail flag is set. When no role is online the flag stays set, so a later
	/// call still saves.
	/// </summary>
	public void SaveMails()
	{
		if (this.m_Dirty.ContainsKey(DirtyChangeType.DirtyChangeType_Mail))
		{
			if (this.m_Dirty[DirtyChangeType.DirtyChangeType_Mail])
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
				{
					List<MyMailData> list = new List<MyMailData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Values);
					if (list.Count == 0)
					{
						FileHelper.Instance.Delete(FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
					}
					else
					{
						if (!Directory.Exists(FileHelper.Instance.savepath))
						{
							Directory.CreateDirectory(FileHelper.Instance.savepath);
						}
						FileHelper.Instance.Serialize<List<MyMailData>>(list, FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
					}
					this.ClearDirty(DirtyChangeType.DirtyChangeType_Mail);
				}
			}
		}
	}

	public void ReadMails()
	{
		try
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			{
				return;
			}
			Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Clear();
			List<MyMailData> list = FileHelper.Instance.DeSerialize<List<MyMailData>>(FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					// 604800 s is 7 days (7 × 24 × 3600). Older mails are dropped on load, and the
					// flag is set so the next SaveMails rewrites the file without them.
					if (Singleton<MiracleTime>.Instance.CurServerTime - list[i].createTime > 604800u)
					{
						this.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);
					}
					else
					{
						Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas[list[i].mailId] = list[i];
					}
				}
			}
		}
		catch (Exception)
		{
			if (File.Exists(FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin"))
			{
				File.Delete(FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
		}
	}

	public void SaveTradeStore()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
		{
			List<MarketEntry> storeSalingItem = Singleton<MiracleTradeData>.Instance.StoreSalingItem;
			if (storeSalingItem.Count == 0)
			{
				FileHelper.Instance.Delete(FileHelper.Instance.savepath + "tradeil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
			else
			{
				FileHelper.Instance.Serialize<List<MarketEntry>>(storeSalingItem, FileHelper.Instance.savepath + "tradeil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
		}
	}

	public void ReadTradeStore()
	{
		try
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			{
				return;
			}
			Singleton<MiracleTradeData>.Instance.StoreSalingItem.Clear();
			List<MarketEntry> list = FileHelper.Instance.DeSerialize<List<MarketEntry>>(FileHelper.Instance.savepath + "tradeil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					Singleton<MiracleTradeData>.Instance.StoreSalingItem.Add(list[i]);
				}
			}
		}
		catch (Exception)
		{
			if (File.Exists(FileHelper.Instance.savepath + "tradeil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin"))
			{
				File.Delete(FileHelper.Instance.savepath + "tradeil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
		}
	}

	public void SaveHangerSetting()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
		{
			List<MiracleHangTask> hangDataList = MiracleHangerControl.Instance.HangDataList;
			if (hangDataList.Count == 0)
			{
				FileHelper.Instance.Delete(FileHelper.Instance.savepath + "hangil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
			else
			{
				FileHelper.Instance.Serialize<List<MiracleHangTask>>(hangDataList, FileHelper.Instance.savepath + "hangil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
		}
	}

	public void ReadHangerSetting()
	{
		try
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			{
				return;
			}
			MiracleHangerControl.Instance.SavingHangDataList.Clear();
			List<MiracleHangTask> list = FileHelper.Instance.DeSerialize<List<MiracleHangTask>>(FileHelper.Instance.savepath + "hangil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (list != null)
			{
				// Loads into SavingHangDataList, not HangDataList, which is the list
				// SaveHangerSetting writes.
				MiracleHangerControl.Instance.SavingHangDataList = list;
			}
		}
		catch (Exception)
		{
			if (File.Exists(FileHelper.Instance.savepath + "hangil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin"))
			{
				File.Delete(FileHelper.Instance.savepath + "hangil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
		}
	}

	public void SaveAssistantChats()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
		{
			// Works on a copy, so sorting and trimming leave assistantChats itself unchanged.
			List<FriendChat> list = new List<FriendChat>(Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats);
			if (list.Count > this.assistantCount)
			{
				List<FriendChat> list2 = list;
				// Sorts ascending by time, so the oldest entries come first and are the ones
				// trimmed. For example, 53 chats with a limit of 50 lose the 3 oldest.
				list2.Sort((FriendChat temp1, FriendChat temp2) => temp1.time > temp2.time ? 1 : (temp1.time < temp2.time ? -1 : 0));
				for (int i = 0; i < list.Count - this.assistantCount; i++)
				{
					// A charType 1 entry has a file at savepath + voiceName. It is deleted before
					// RemoveRange, because afterwards the entry is gone.
					if (list[i].charType == 1)
					{
						string text = string.Format("{0}{1}", FileHelper.Instance.savepath, list[i].voiceName);
						if (File.Exists(text))
						{
							File.Delete(text);
						}
					}
				}
				list.RemoveRange(0, list.Count - this.assistantCount);
			}
			if (list.Count == 0)
			{
				FileHelper.Instance.Delete(FileHelper.Instance.savepath + "AssistandChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
			else
			{
				if (!Directory.Exists(FileHelper.Instance.savepath))
				{
					Directory.CreateDirectory(FileHelper.Instance.savepath);
				}
				FileHelper.Instance.Serialize<List<FriendChat>>(list, FileHelper.Instance.savepath + "AssistandChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
		}
	}

	public void SaveFriendChats()
	{
		if (this.m_Dirty.ContainsKey(DirtyChangeType.DirtyChangeType_Chat))
		{
			if (this.m_Dirty[DirtyChangeType.DirtyChangeType_Chat])
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
				{
					// All conversations are merged into one list, so count caps the total across
					// every sender, not each conversation.
					List<List<FriendChat>> list = new List<List<FriendChat>>(Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Values);
					List<FriendChat> list2 = new List<FriendChat>();
					for (int i = 0; i < list.Count; i++)
					{
						list2.AddRange(list[i]);
					}
					if (list2.Count > this.count)
					{
						List<FriendChat> list3 = list2;
						// Oldest first: the first Count - count entries are removed, and their
						// voice files are deleted before the removal.
						list3.Sort((FriendChat temp1, FriendChat temp2) => temp1.time > temp2.time ? 1 : (temp1.time < temp2.time ? -1 : 0));
						for (int j = 0; j < list2.Count - this.count; j++)
						{
							if (list2[j].charType == 1)
							{
								string text = string.Format("{0}{1}", FileHelper.Instance.savepath, list2[j].voiceName);
								if (File.Exists(text))
								{
									File.Delete(text);
								}
							}
						}
						list2.RemoveRange(0, list2.Count - this.count);
					}
					if (list2.Count == 0)
					{
						FileHelper.Instance.Delete(FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
					}
					else
					{
						if (!Directory.Exists(FileHelper.Instance.savepath))
						{
							Directory.CreateDirectory(FileHelper.Instance.savepath);
						}
						FileHelper.Instance.Serialize<List<FriendChat>>(list2, FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
					}
					// Cleared only after a save or delete. With no role online the flag stays set.
					this.ClearDirty(DirtyChangeType.DirtyChangeType_Chat);
				}
			}
		}
	}

	public void ReadAssistantChats()
	{
		try
		{
			// The counter is reset together with the list, so it starts from zero for the loaded
			// history.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats.Clear();
			Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount = 0;
			List<FriendChat> list = FileHelper.Instance.DeSerialize<List<FriendChat>>(FileHelper.Instance.savepath + "AssistandChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats.Add(list[i]);
				}
			}
		}
		catch (Exception)
		{
			if (File.Exists(FileHelper.Instance.savepath + "AssistandChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin"))
			{
				File.Delete(string.Concat(new object[]
				{
					FileHelper.Instance.savepath,
					"AssistandChatil_",
					Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID,
					".bin"
				}));
			}
		}
	}

	public void ReadFriendChats()
	{
		try
		{
			Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Clear();
			List<FriendChat> list = FileHelper.Instance.DeSerialize<List<FriendChat>>(FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					// Regroups the flat saved list into one list per sender, keyed by from.
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.ContainsKey(list[i].from))
					{
						Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[list[i].from].Add(list[i]);
					}
					else
					{
						List<FriendChat> list2 = new List<FriendChat>();
						list2.Add(list[i]);
						Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Add(list[i].from, list2);
					}
				}
				// An oversized file is trimmed right away by forcing a save. The save works on
				// copies, so OnLineChats in memory still holds every loaded entry.
				if (list.Count > this.count)
				{
					this.m_Dirty[DirtyChangeType.DirtyChangeType_Chat] = true;
					this.SaveFriendChats();
				}
			}
		}
		catch (Exception)
		{
			if (File.Exists(FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin"))
			{
				File.Delete(FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
		}
	}

	/// <summary>
	/// Removes every conversation whose key is not the role itself, not in FriendList and not in
	/// SessionList, along with its voice files. Returns true if at least one was removed.
	/// </summary>
	public bool IsDeleteFriendChatMsg()
	{
		bool result = false;
		// Loops over a copy of the keys, because entries are removed from OnLineChats inside the
		// loop.
		List<ulong> keys = new List<ulong>(Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Keys);
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i] != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
			{
				if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(keys[i]))
				{
					List<FriendData> sessionList = Singleton<MiracleHero>.Instance.OnLineHeroRole.SessionList;
					ulong key = keys[i];
					if (sessionList.Find((FriendData data) => data.roleId == key) == null)
					{
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.ContainsKey(keys[i]))
						{
							List<FriendChat> list = Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[keys[i]];
							for (int j = 0; j < list.Count; j++)
							{
								if (list[j].charType == 1)
								{
									string text = string.Format("{0}{1}", FileHelper.Instance.savepath, Singleton<ToolHelper>.Instance.ConvertByteToString(list[j].voiceName));
									if (File.Exists(text))
									{
										File.Delete(text);
									}
								}
							}
							Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Remove(keys[i]);
							if (!result)
							{
								result = true;
							}
						}
					}
				}
			}
		}
		return result;
	}

	public void SaveNewSeesionId()
	{
	}

	public void ReadNewSeesionId()
	{
	}

	/// <summary>
	/// Caps the combined number of friend chat entries written to disk.
	/// </summary>
	private int count = 50;

	/// <summary>
	/// Caps the number of assistant chat entries written to disk.
	/// </summary>
	private int assistantCount = 50;

	private Dictionary<DirtyChangeType, bool> m_Dirty = new Dictionary<DirtyChangeType, bool>(default(FastEnumIntEqualityComparer<DirtyChangeType>));
}
