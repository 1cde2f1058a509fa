/*
 * Reads an equipment base row from a binary stream and keys it by id. Load takes a long fixed
 * sequence of Int32s and length-prefixed UTF-8 strings that must match the writer's order exactly.
 * ReadData then builds modelList from id, modelpos and heroModel, so it depends on Load having run
 * first.
 */
using System;
using System.IO;

[Serializable]
public class EquipBaseInfo : IInfo
{
	public int	id;
	public string	heroModel;
	public string	equipModel;
    public string equipIcon;
	public int	type;
	public int	position;
	public int	modelpos;
	public int	powerNed;
	public int	aligNed;
	public int	intelNed;
	public int	physNed;
	public int	equplev;
	public string	occpu;
	public int	appedAttr;
	public int	appedAttrGrow;
	public int	maxHp;
	public int	minAtk;
	public int	maxAtk;
	public int	phyDef;
	public int	magDef;
    public int shootPer;  
	public int avoidPer;
	public string excellentStr;
	public string luckyAttrStr;
	public string specialAttrs;
	public int colorUpCostId;
	public int colorUpId;
	public int stepUpId;
	public string extRefineCostId;
	public string stepUpCostId;
	public int canRefine;
	public int gemNum;
	public string canGetSuitAttr;
	public string identityMaterial;
    public int score;
    public int reValueId;
    public string lockReValueCost;
    public string[] reNeeds;
    public int isAngleEquip;
    public int bonePos;
    // The model parts of the row, filled by ReadData: the hero model at the row's model position.
    public System.Collections.Generic.List<EquipModelInfo> modelList = new System.Collections.Generic.List<EquipModelInfo>();

	/// <summary>
	/// Each string is an Int32 byte count followed by that many bytes decoded as UTF-8, and a count
	/// of 0 gives an empty string. At end of stream, ReadBytes returns fewer bytes, and the next
	/// ReadInt32 throws.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		// len is reused for every string, so it must be read right before that string's bytes.
		int len;
		len = reader.ReadInt32();
		heroModel = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		len = reader.ReadInt32();
		equipModel = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));

        len = reader.ReadInt32();
        equipIcon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));

        // Eight Int32s, type through equplev, follow the three leading strings.
        type = reader.ReadInt32();
		position = reader.ReadInt32();
		modelpos = reader.ReadInt32();
		powerNed = reader.ReadInt32();
		aligNed = reader.ReadInt32();
		intelNed = reader.ReadInt32();
		physNed = reader.ReadInt32();
		equplev = reader.ReadInt32();
		len = reader.ReadInt32();
		occpu = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		// Nine Int32s, appedAttr through avoidPer, sit between occpu and excellentStr.
		appedAttr = reader.ReadInt32();
		appedAttrGrow = reader.ReadInt32();
		maxHp = reader.ReadInt32();
		minAtk = reader.ReadInt32();
		maxAtk = reader.ReadInt32();
		phyDef = reader.ReadInt32();
		magDef = reader.ReadInt32();
		shootPer = reader.ReadInt32();
        avoidPer  = reader.ReadInt32();
		len = reader.ReadInt32();
		excellentStr = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		len = reader.ReadInt32();
		luckyAttrStr = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        len = reader.ReadInt32();
        specialAttrs = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        // Three Int32s, colorUpCostId, colorUpId and stepUpId, come before the strings
        // extRefineCostId and stepUpCostId.
        colorUpCostId = reader.ReadInt32();
		colorUpId = reader.ReadInt32();
		stepUpId = reader.ReadInt32();
		len = reader.ReadInt32();
		extRefineCostId = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		len = reader.ReadInt32();
		stepUpCostId = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		// canRefine and gemNum are followed by two more strings, canGetSuitAttr and
		// identityMaterial.
		canRefine = reader.ReadInt32();
		gemNum = reader.ReadInt32();
		len = reader.ReadInt32();
        canGetSuitAttr = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        len = reader.ReadInt32();
		identityMaterial = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        // score and reValueId come before lockReValueCost.
        score = reader.ReadInt32();
        reValueId = reader.ReadInt32();
        len = reader.ReadInt32();
        lockReValueCost = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        // reNeeds always holds two strings. isAngleEquip and bonePos are the final Int32s of the row.
        reNeeds = new string[2];
        for(int i = 0; i < 2; ++i)
        {
            len = reader.ReadInt32();
            reNeeds[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        }
        isAngleEquip = reader.ReadInt32();
        bonePos = reader.ReadInt32();
	}

	/// <summary>
	/// Adds the hero model entry only when modelList is empty, so repeated calls still leave a
	/// single entry, and a list already filled is left as it is. The casts keep the numeric value:
	/// an id of 12 becomes 12u, and modelpos becomes the Proto.BodyPosition with that number,
	/// whether or not it is a named member.
	/// </summary>
	public void ReadData()
	{
		if (modelList.Count == 0)
		{
			modelList.Add(new EquipModelInfo { id = (uint)id, pos = (Proto.BodyPosition)modelpos, path = heroModel });
		}
	}

	/// <summary>
	/// Returns the id read first in Load.
	/// </summary>
	public int GetKey()
	{
		return id;
	}
}
