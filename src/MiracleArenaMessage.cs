/*
 * Shared store for the arena screens: the current ArenaListMessage and the arena record list,
 * which is sorted newest first by time whenever it is assigned or added to.
 */
using Proto;
using System;
using System.Collections.Generic;
using ArenaRecord = DB.ArenaRecord;

public class MiracleArenaMessage : Singleton<MiracleArenaMessage>
{
	private ArenaListMessage arenaMessage;
	public ArenaListMessage ArenaMessage
	{
		get
		{
			return this.arenaMessage;
		}
		set
		{
			this.arenaMessage = value;
		}
	}
	private List<ArenaRecord> arenaRecordList;
	public List<ArenaRecord> ArenaRecordList
	{
		get
		{
			if (this.arenaRecordList == null)
			{
				this.arenaRecordList = new List<ArenaRecord>();
			}
			return this.arenaRecordList;
		}
		set
		{
			this.arenaRecordList = value;
			// Sorts the assigned list in place, descending by time: times 5, 9, 7 become 9, 7, 5.
			this.arenaRecordList.Sort((ArenaRecord x, ArenaRecord y) => 
			{
				if (x.time > y.time)
				{
					return -1;
				}
				if (x.time == y.time)
				{
					return 0;
				}
				return 1;
			});
		}
	}
	public void AddArenaRecord(ArenaRecord arenaRecord)
	{
		// Going through the property creates the list if needed, so the field is set before the
		// sort below uses it.
		this.ArenaRecordList.Add(arenaRecord);
		this.arenaRecordList.Sort((ArenaRecord x, ArenaRecord y) => 
		{
			if (x.time > y.time)
			{
				return -1;
			}
			if (x.time == y.time)
			{
				return 0;
			}
			return 1;
		});
	}
}
