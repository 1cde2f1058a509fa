/*
 * Reads one retrieve row keyed by id. It starts with six Int32 header values, then three cost
 * groups for coin, ticket and cyanite, each an Int32 cost, an Int32 exp and a length-prefixed
 * UTF-8 item string. A final icon string closes the row.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RetrieveInfo : IInfo
{
	public int id;
	public int nameID;
	public int type;
	public int param;
	public int minLevel;
	public int maxLevel;
	public int costCoin;
	public int expByCoin;
	public string itemByCoin;
	public int lockByCoin;
	public int costTicket;
	public int expByTicket;
	public string itemByTicket;
	public int costCyanite;
	public int expByCyanite;
	public string itemByCyanite;
	public int lockByCyanite;
	public string icon;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		nameID = reader.ReadInt32();
		type = reader.ReadInt32();
		param = reader.ReadInt32();
		minLevel = reader.ReadInt32();
		maxLevel = reader.ReadInt32();
		costCoin = reader.ReadInt32();
		expByCoin = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			itemByCoin = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		// The coin and cyanite groups each end with a lock integer after their item string, but
		// the ticket group has none. So costTicket follows lockByCoin, and costCyanite follows
		// itemByTicket directly.
		lockByCoin = reader.ReadInt32();
		costTicket = reader.ReadInt32();
		expByTicket = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			itemByTicket = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		costCyanite = reader.ReadInt32();
		expByCyanite = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			itemByCyanite = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		lockByCyanite = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
	}

	public int GetKey()
	{
		return id;
	}
}
