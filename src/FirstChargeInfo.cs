/// <summary>
/// Reads one first-charge record from a binary stream as a fixed sequence of ints and
/// length-prefixed UTF-8 strings, keyed by id. modelScale and modelSpeed come straight from whole
/// 32-bit ints. rotate and rotateAxis stay as raw text, because Load does not parse them.
/// </summary>
[System.Serializable]
public class FirstChargeInfo:IInfo
{
	public int id;
	//ID
	public int firstCharge;
	//首冲金额
	public string rewardItem;
	//首冲奖励
	public string profession;
	//模型选择职业
	public string model;
	//展示模型
	public string fxEffect;
	//模型特效
	public int modelScale;
	//模型放大比例
	public string rotate;
	//模型旋转轴
	public int  modelSpeed;
	//旋转速度
	public string rotateAxis;
	//旋转中心点

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		firstCharge = reader.ReadInt32 ();
		// Each string is a 4-byte count followed by that many bytes, so even an empty string takes
		// 4 bytes of the stream.
		int rewardItemLen = reader.ReadInt32 ();
		rewardItem = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (rewardItemLen));
		int professionLen = reader.ReadInt32 ();
		profession = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (professionLen));
		int modelLen = reader.ReadInt32 ();
		model = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (modelLen));
		int fxEffectLen = reader.ReadInt32 ();
		fxEffect = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (fxEffectLen));
		modelScale = reader.ReadInt32 ();
		int rotateLen = reader.ReadInt32 ();
		rotate = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (rotateLen));
		modelSpeed = reader.ReadInt32 ();
		int rotateAxisLen = reader.ReadInt32 ();
		rotateAxis = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (rotateAxisLen));
	}

	public int GetKey()
	{
		return id;
	}
}
