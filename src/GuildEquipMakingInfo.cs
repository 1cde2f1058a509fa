/// <summary>
/// Reads one guild equipment-making entry keyed by id. Load reads nine ints, then three 4-element
/// int arrays, then maxbless.
/// </summary>
[System.Serializable]
public class GuildEquipMakingInfo : IInfo
{
	public int id;
	public int buildingId;
	public int openBuildingLevel;
	public int consumMoney;
	public int consumContri;
	public int consumMagCyanite;
	public int occ;
	public int stage;
	public int canbuildLv;
	public int []itemid;
	public int []sucess;
	public int []cansell;
	public int maxbless;

	public void Load (System.IO.BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		buildingId = reader.ReadInt32 ();
		openBuildingLevel = reader.ReadInt32 ();
		consumMoney = reader.ReadInt32 ();
		consumContri = reader.ReadInt32 ();
		consumMagCyanite = reader.ReadInt32 ();
		occ = reader.ReadInt32 ();
		stage = reader.ReadInt32 ();
		canbuildLv = reader.ReadInt32 ();
		// The arrays are read one after another, not interleaved: four itemid values, then four
		// sucess values, then four cansell values, 48 bytes in all. Entries at the same index i in
		// the three arrays are paired by position only.
		itemid = new int[4];
		for (int i=0; i<4; ++i) {
			itemid[i] = reader.ReadInt32 ();
		}
		sucess = new int[4];
		for (int i=0; i<4; ++i) {
			sucess[i] = reader.ReadInt32 ();
		}
		cansell = new int[4];
		for (int i=0; i<4; ++i) {
			cansell[i] = reader.ReadInt32 ();
		}
		maxbless = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return id;
	}

}
