/*
 * Reads one row of per-profession animation names in a fixed order, then keys the row by id. The
 * row holds three Int32 fields (id, type and Safe_Walk_Speed) and thirty-three length-prefixed
 * UTF-8 strings. The strings are stored unparsed. Because most fields vary in length, the row has
 * no fixed size, and each read depends on every earlier string having consumed exactly its counted
 * bytes.
 */
using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public class ProfessionAnimStateInfo : IInfo 
{
	public int id;
	public string note;
	public int type;
	public string Login;
	public string Login_Idel;
	public string Safe_Idle;
	public string Safe_Walk;
	public int Safe_Walk_Speed;
	public string Safe_Show1;
	public string Safe_Show2;
	public string No_Wing_Idle;
	public string No_Wing_Walk;
	/// <summary>
	/// Wing_Idle and Wing_Walk are distinct fields from WingIdle and WingFly declared further down.
	/// Each is filled by its own read at a different position in the stream.
	/// </summary>
	public string Wing_Idle;
	public string Wing_Walk;
	public string Swim;
	public string ShowIdel;
	public string GetHit;
	public string HitBack;
	public string HitDownPre;
	public string HitDownLoop;
	public string HitDownEnd;
	public string Dizzy;
	public string Death_Stand;
	public string Death_Down;
	public string Relive;
	public string WingIdle;
	public string WingFly;
	public string UnChooseIdel;
	public string ChooseWingShow;
	public string ChooseShow;
	public string ChooseWingIdel;
	public string ChooseIdel;
	public string MountIdel;
	public string MountWalk;
	public string Collect;
	public string Born;

	public void Load (BinaryReader reader)
	{
		// With every string empty the row is 36 Int32 values, or 144 bytes. Each non-empty string
		// adds its byte count on top of that.
		id = reader.ReadInt32 ();
		{
			// Every string block reads a 4-byte count and then exactly that many bytes, decoded as
			// UTF-8. A count of 0 gives an empty string, and a negative count makes ReadBytes
			// throw.
			int count = reader.ReadInt32 ();
			note = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		// type is read between note and Login, so it is the second integer of the row and starts
		// right after note's bytes.
		type = reader.ReadInt32 ();
		{
			int count = reader.ReadInt32 ();
			Login = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Login_Idel = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Safe_Idle = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Safe_Walk = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		// Safe_Walk_Speed is the only integer among the animation fields and comes right after
		// Safe_Walk. Reading it as a string would treat its value as a byte count and misalign
		// every field after it.
		Safe_Walk_Speed = reader.ReadInt32 ();
		{
			int count = reader.ReadInt32 ();
			Safe_Show1 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Safe_Show2 = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			No_Wing_Idle = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			No_Wing_Walk = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Wing_Idle = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Wing_Walk = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Swim = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			ShowIdel = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			GetHit = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			HitBack = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			HitDownPre = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			HitDownLoop = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			HitDownEnd = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Dizzy = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Death_Stand = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Death_Down = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Relive = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			// WingIdle is read here, after Relive, and not next to Wing_Idle. Because both are
			// strings, swapping the two reads would swap their values without any error.
			WingIdle = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			WingFly = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			// The five choose-screen names are read in the order UnChooseIdel, ChooseWingShow,
			// ChooseShow, ChooseWingIdel, ChooseIdel, so wing and non-wing entries alternate
			// rather than being grouped.
			UnChooseIdel = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			ChooseWingShow = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			ChooseShow = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			ChooseWingIdel = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			ChooseIdel = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			MountIdel = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			MountWalk = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			Collect = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			// Nothing is read after Born, so the row ends with Born's bytes and the stream is left
			// positioned at whatever follows.
			Born = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
	}

	public int GetKey ()
	{
		return id;
	}
}
