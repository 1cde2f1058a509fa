/*
 * Reads one row of ten 32-bit integer settings, 40 bytes, in declaration order and keys it by id;
 * no unit conversion or scaling is applied to the values here.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ConfigData : IInfo
{
	public int id;
	public int detectarea;
	public int detecttimeinterval;
	public int picktimeinterval;
	public int minDis;
	public int targetDis;
	public int corDis;
	public int deadDisappearDelay;
	public int disappearTime;
	public int skillStrongBtnTime;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		detectarea = reader.ReadInt32();
		detecttimeinterval = reader.ReadInt32();
		picktimeinterval = reader.ReadInt32();
		minDis = reader.ReadInt32();
		targetDis = reader.ReadInt32();
		corDis = reader.ReadInt32();
		deadDisappearDelay = reader.ReadInt32();
		disappearTime = reader.ReadInt32();
		skillStrongBtnTime = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
