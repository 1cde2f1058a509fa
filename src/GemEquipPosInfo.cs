/// <summary>
/// Reads one row of twelve ints: the gem type, one int for each body slot from head through shoot,
/// and then attrType. GetKey returns gemType, so each row is found by its gem type.
/// </summary>
[System.Serializable]
public class GemEquipPosInfo : IInfo
{
	public int gemType;
	public int head;
	public int neck;
	public int armor;
	public int leftHand;
	public int rightHand;
	public int hand;
	public int leftRing;
	public int rightRing;
	public int leg;
	public int shoot;
	public int attrType;

	public void Load (System.IO.BinaryReader reader)
	{
		gemType = reader.ReadInt32 ();
		head = reader.ReadInt32 ();
		neck = reader.ReadInt32 ();
		armor = reader.ReadInt32 ();
		leftHand = reader.ReadInt32 ();
		rightHand = reader.ReadInt32 ();
		hand = reader.ReadInt32 ();
		leftRing = reader.ReadInt32 ();
		rightRing = reader.ReadInt32 ();
		leg = reader.ReadInt32 ();
		shoot = reader.ReadInt32 ();
		attrType = reader.ReadInt32 ();
	}
	
	public int  GetKey ()
	{
		return gemType;
	}
}
