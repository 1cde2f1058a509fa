/*
 * Persists per-role client data (mail, trade-store listings, hang tasks, assistant chats and
 * friend chats) as binary files named prefix + roleID + ".bin" under FileHelper's save path, and
 * reads them back into the live singletons. Each Save writes the current collection, or deletes
 * the file when that collection is empty. Each Read clears the in-memory collection, fills it from
 * the file, and deletes the file if reading throws. Mail and friend-chat saves run only while
 * their flag in m_Dirty is set and clear it afterwards, so changes must be marked with SetDirty
 * before saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Proto;
using Logic;

public class MiracleSaveManager : Singleton<MiracleSaveManager>
{
	/// <summary>
	/// Adds the flag if the type is missing; passing false works the same as ClearDirty.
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

	/// <summary>
	/// A type that was never set stays absent, which the save methods treat like a clean flag.
	/// </summary>
	public void ClearDirty(DirtyChangeType type)
	{
		if (this.m_Dirty.ContainsKey(type))
		{
			this.m_Dirty[type] = false;
		}
	}

	public void SaveMails()
	{
		// Writes only when the mail flag exists and is true and a role is online; with no role the
		// flag stays set for a later call.
		if (this.m_Dirty.ContainsKey(DirtyChangeType.DirtyChangeType_Mail))
		{
			if (this.m_Dirty[DirtyChangeType.DirtyChangeType_Mail])
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
				{
					List<MyMailData> mails = new List<MyMailData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Values);
					// An empty mailbox removes the file rather than writing an empty list.
					if (mails.Count == 0)
					{
						FileHelper.Instance.Delete(FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
					}
					else
					{
						if (!Directory.Exists(FileHelper.Instance.savepath))
						{
							Directory.CreateDirectory(FileHelper.Instance.savepath);
						}
						FileHelper.Instance.Serialize<List<MyMailData>>(mails, FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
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
			// Clearing first means a file that cannot be read leaves the role with no mail instead
			// of stale entries.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Clear();
			List<MyMailData> mails = FileHelper.Instance.DeSerialize<List<MyMailData>>(FileHelper.Instance.savepath + "mailil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (mails != null)
			{
				for (int i = 0; i < mails.Count; i++)
				{
					// 604800 s is 7 × 24 × 3600, one week. An older mail is skipped and the mail
					// flag set, so the next SaveMails rewrites the file without it; e.g. server
					// time 1,000,000 and createTime 300,000 give 700,000 > 604800, so that mail is
					// dropped.
					if (Singleton<MiracleTime>.Instance.CurServerTime - mails[i].createTime > 604800u)
					{
						this.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);
					}
					else
					{
						// Indexing by mailId means a duplicate id in the file keeps the later
						// entry.
						Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas[mails[i].mailId] = mails[i];
					}
				}
			}
		}
		catch (Exception)
		{
			// Any exception, including a failed deserialize, deletes the file so the next read
			// starts without it.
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
			// The live store list is written as is; no dirty flag gates this save.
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
			List<MarketEntry> storeItems = FileHelper.Instance.DeSerialize<List<MarketEntry>>(FileHelper.Instance.savepath + "tradeil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (storeItems != null)
			{
				for (int i = 0; i < storeItems.Count; i++)
				{
					Singleton<MiracleTradeData>.Instance.StoreSalingItem.Add(storeItems[i]);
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
			// The file is read into SavingHangDataList, while SaveHangerSetting writes
			// HangDataList; when the file yields a list, that object replaces the cleared one.
			MiracleHangerControl.Instance.SavingHangDataList.Clear();
			List<MiracleHangTask> hangTasks = FileHelper.Instance.DeSerialize<List<MiracleHangTask>>(FileHelper.Instance.savepath + "hangil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (hangTasks != null)
			{
				MiracleHangerControl.Instance.SavingHangDataList = hangTasks;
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
			// Works on a copy, so trimming changes only what is written, not the role's
			// assistantChats.
			List<FriendChat> chats = new List<FriendChat>(Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats);
			if (chats.Count > this.assistantCount)
			{
				// Sorting ascending by time puts the oldest messages first so RemoveRange drops
				// them. Example: 53 chats with assistantCount 50 delete voice files for the voice
				// entries at indices 0 to 2, then remove those 3.
				chats.Sort((FriendChat temp1, FriendChat temp2) => temp1.time > temp2.time ? 1 : (temp1.time < temp2.time ? -1 : 0));
				for (int i = 0; i < chats.Count - this.assistantCount; i++)
				{
					// For a dropped entry with charType 1, the file savepath + voiceName is
					// deleted along with the message.
					if (chats[i].charType == 1)
					{
						string voicePath = string.Format("{0}{1}", FileHelper.Instance.savepath, chats[i].voiceName);
						if (File.Exists(voicePath))
						{
							File.Delete(voicePath);
						}
					}
				}
				chats.RemoveRange(0, chats.Count - this.assistantCount);
			}
			if (chats.Count == 0)
			{
				FileHelper.Instance.Delete(FileHelper.Instance.savepath + "AssistandChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			}
			else
			{
				if (!Directory.Exists(FileHelper.Instance.savepath))
				{
					Directory.CreateDirectory(FileHelper.Instance.savepath);
				}
				FileHelper.Instance.Serialize<List<FriendChat>>(chats, FileHelper.Instance.savepath + "AssistandChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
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
					// All conversations are flattened into one list, so the cap of count applies
					// across every sender together, not per conversation.
					List<List<FriendChat>> conversations = new List<List<FriendChat>>(Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Values);
					List<FriendChat> chats = new List<FriendChat>();
					for (int i = 0; i < conversations.Count; i++)
					{
						chats.AddRange(conversations[i]);
					}
					if (chats.Count > this.count)
					{
						chats.Sort((FriendChat temp1, FriendChat temp2) => temp1.time > temp2.time ? 1 : (temp1.time < temp2.time ? -1 : 0));
						for (int j = 0; j < chats.Count - this.count; j++)
						{
							if (chats[j].charType == 1)
							{
								string voicePath = string.Format("{0}{1}", FileHelper.Instance.savepath, chats[j].voiceName);
								if (File.Exists(voicePath))
								{
									File.Delete(voicePath);
								}
							}
						}
						// Only the written file is trimmed; OnLineChats in memory keeps every
						// message.
						chats.RemoveRange(0, chats.Count - this.count);
					}
					if (chats.Count == 0)
					{
						FileHelper.Instance.Delete(FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
					}
					else
					{
						if (!Directory.Exists(FileHelper.Instance.savepath))
						{
							Directory.CreateDirectory(FileHelper.Instance.savepath);
						}
						FileHelper.Instance.Serialize<List<FriendChat>>(chats, FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
					}
					this.ClearDirty(DirtyChangeType.DirtyChangeType_Chat);
				}
			}
		}
	}

	public void ReadAssistantChats()
	{
		try
		{
			Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats.Clear();
			Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount = 0;
			List<FriendChat> chats = FileHelper.Instance.DeSerialize<List<FriendChat>>(FileHelper.Instance.savepath + "AssistandChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (chats != null)
			{
				for (int i = 0; i < chats.Count; i++)
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats.Add(chats[i]);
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
			// Rebuilds the per-sender map keyed by each chat's from field, keeping file order
			// within each sender's list.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Clear();
			List<FriendChat> chats = FileHelper.Instance.DeSerialize<List<FriendChat>>(FileHelper.Instance.savepath + "FriendChatil_" + Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + ".bin");
			if (chats != null)
			{
				for (int i = 0; i < chats.Count; i++)
				{
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.ContainsKey(chats[i].from))
					{
						Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[chats[i].from].Add(chats[i]);
					}
					else
					{
						List<FriendChat> senderChats = new List<FriendChat>();
						senderChats.Add(chats[i]);
						Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Add(chats[i].from, senderChats);
					}
				}
				// A file holding more than count messages is rewritten at once: the indexer sets
				// or adds the chat flag, so SaveFriendChats trims the file to the newest count
				// entries.
				if (chats.Count > this.count)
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
	/// Drops every conversation whose key is not the own roleID, not in FriendList and not in
	/// SessionList, deleting the voice files of its voice entries; returns true if at least one was
	/// removed.
	/// </summary>
	public bool IsDeleteFriendChatMsg()
	{
		bool result = false;
		// Keys are copied first because removing from a Dictionary while enumerating it throws.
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
							List<FriendChat> chats = Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[keys[i]];
							for (int j = 0; j < chats.Count; j++)
							{
								if (chats[j].charType == 1)
								{
									// Here voiceName passes through ToolHelper.ConvertByteToString
									// before being joined to savepath.
									string voicePath = string.Format("{0}{1}", FileHelper.Instance.savepath, Singleton<ToolHelper>.Instance.ConvertByteToString(chats[j].voiceName));
									if (File.Exists(voicePath))
									{
										File.Delete(voicePath);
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
	/// Cap on friend-chat messages kept by SaveFriendChats, and the size above which
	/// ReadFriendChats forces a rewrite.
	/// </summary>
	private int count = 50;

	/// <summary>
	/// Cap on assistant-chat messages kept by SaveAssistantChats.
	/// </summary>
	private int assistantCount = 50;

	/// <summary>
	/// One flag per data category; a missing key counts as clean.
	/// </summary>
	private Dictionary<DirtyChangeType, bool> m_Dirty = new Dictionary<DirtyChangeType, bool>(default(FastEnumIntEqualityComparer<DirtyChangeType>));
}
